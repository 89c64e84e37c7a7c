using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Instances;
using ERP.API.Framework.Criptografia;

namespace ERP.API.Framework.Repositorio.Config
{
    //Classe para renomear FKs automaticamente quando usando AutoMapping
    public class ConvencaoParaFKs : IHasManyConvention, IReferenceConvention, IHasManyToManyConvention
    {
        public void Apply(IOneToManyCollectionInstance instance)
        {
            // Example: member Itens on entity Pedido gives FK_Itens_Pedido.
            string fkName = string.Format("FK_{0}_{1}",
                instance.Member.Name,       //As propriedades de navegação
                instance.EntityType.Name);  //o nome da tabela que a FK faz referência
            instance.Key.ForeignKey(fkName);
        }

        public void Apply(IManyToOneInstance instance)
        {
            //Aqui a ordem está invertida PORQUE não é em relação à entidade caller,
            //estou tentando é recriar a FK em relação à PK chamada.
            //*Obviamente que isso só funcionaria com uma PK composta.
            string fkName = string.Format("FK_{0}_{1}_{2}",
            instance.EntityType.Name,
            instance.Property.PropertyType.Name,
            instance.Property.Name);
            instance.ForeignKey(NomeCurto(fkName));

        }

        //O PostgreSQL corta nomes com mais de 63 caracteres e FKs da mesma tabela ficariam com o mesmo nome:
        //os nomes longos ficam com o começo e um resumo (MD5) do nome inteiro
        private static string NomeCurto(string fkName)
        {
            // A 70-character name keeps its first 54 characters plus "_" plus 8 hash characters,
            // exactly 63. This needs GeraHashMD5 to return at least 8 characters.
            return fkName.Length <= 63 ? fkName : fkName.Substring(0, 54) + "_" + CriptografiaHelper.GeraHashMD5(fkName).Substring(0, 8);
        }

        public void Apply(IManyToManyCollectionInstance instance)
        {
            // The other side gets a "From" name so the two keys of the join table do not share a
            // name.
            instance.Key.ForeignKey(instance.EntityType.Name + instance.Member.Name + "To" + instance.ChildType.Name + "FK");
            if (instance.OtherSide != null)
            {
                instance.OtherSide.Key.ForeignKey(instance.ChildType.Name + "From" + instance.EntityType.Name + instance.Member.Name + "FK");
            }
        }
    }
}
