/*
 * Maps EMP_Empresa to table empresa with a database-generated key and a required name that has no
 * explicit length.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Geral.Empresa
{
    public class EMP_EmpresaMap : ClassMap<EMP_Empresa>
    {
        public EMP_EmpresaMap()
        {
            Table("empresa");

            Id(x => x.Id_Empresa).Column("id_empresa").GeneratedBy.Native();
            Map(x => x.Nome).Column("nome").Not.Nullable();
        }
    }
}
