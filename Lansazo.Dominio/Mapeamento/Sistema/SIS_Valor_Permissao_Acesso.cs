/*
 * Maps the named values a permission can take to valor_permissao_acesso. Each value is tied to a
 * permission id and gets a key from the database's native generator.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Mapeamento.Sistema
{
    public class SIS_Valor_Permissao_AcessoMap : ClassMap<SIS_Valor_Permissao_Acesso>
    {
        public SIS_Valor_Permissao_AcessoMap()
        {
            Table("valor_permissao_acesso");
            Id(x => x.Id_Valor_Permissao_Acesso, "id_valor_permissao_acesso")
                .GeneratedBy.Native();
            // The permission is stored as a plain required id, not a reference, so no permission
            // object is loaded with the value.
            Map(x => x.Id_Permissao_Acesso, "id_permissao_acesso")
                .Length(10)
                .Not.Nullable();
            Map(x => x.Nome, "nome")
                .Length(40)
                .Not.Nullable();
        }
    }
}
