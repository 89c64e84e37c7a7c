/*
 * Fluent NHibernate conventions that give foreign keys explicit names. One-to-many keys use the
 * member and entity names, and many-to-one keys use the entity name, property type and property
 * name. Many-to-many keys use the entity, collection and child type names, with one name for each
 * side of the join table.
 */
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Inspections;
using FluentNHibernate.Conventions.Instances;
using Lansazo.Framework.Criptografia;

namespace Lansazo.Framework.Repositorio.Config
{

    public class ConvencaoParaFKs : IHasManyConvention, IReferenceConvention, IHasManyToManyConvention
    {

        public void Apply(IOneToManyCollectionInstance instance)
        {
            // For example, member Itens on entity Pedido gives FK_Itens_Pedido.
            var keyManyToOneName =
                             string.Format("FK_{0}_{1}",
                             instance.Member.Name, instance.EntityType.Name);
            instance.Key.ForeignKey(keyManyToOneName);
        }

        public void Apply(IManyToOneInstance instance)
        {
            var keyManyToOneName =
                            string.Format("FK_{0}_{1}_{2}",
                            instance.EntityType.Name, instance.Property.PropertyType.Name,  instance.Property.Name );
            instance.ForeignKey(NomeCurto(keyManyToOneName));
        }

        //O PostgreSQL corta nomes com mais de 63 caracteres e FKs da mesma tabela ficariam com o mesmo nome:
        //os nomes longos ficam com o começo e um resumo (MD5) do nome inteiro
        private static string NomeCurto(string nomeFk)
        {
            // For example, an 80-character name keeps its first 54 characters, then adds "_" and
            // the first 8 hex digits of its MD5, for exactly 63 characters.
            return nomeFk.Length <= 63 ? nomeFk : nomeFk.Substring(0, 54) + "_" + CriptografiaHelper.GeraHashMD5(nomeFk).Substring(0, 8);
        }

        public void Apply(IManyToManyCollectionInstance instance)
        {
            string sPart1;
            // Owning side: entity, collection name, "To", child type and "FK". The other side,
            // when mapped, reverses the order with "From", so the two keys of the join table get
            // distinct names.
            sPart1 = instance.EntityType.Name + ((ICollectionInspector)instance).Name + "To" + instance.ChildType.Name + "FK";
            instance.Key.ForeignKey(sPart1);

            if (instance.OtherSide != null)
            {
                instance.OtherSide.Key.ForeignKey(instance.ChildType.Name + "From" + instance.EntityType.Name + ((ICollectionInspector)instance).Name + "FK");
            }
        }


    }    
}
