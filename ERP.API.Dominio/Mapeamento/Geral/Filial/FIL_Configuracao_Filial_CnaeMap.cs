/*
 * Maps FIL_Configuracao_Filial_Cnae to configuracao_filial_cnae, where each row ties a
 * Codigo_Cnae, a municipal service code and a description to one branch.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Geral.Filial;

namespace ERP.API.Dominio.Mapeamento.Geral.Filial
{
    public class FIL_Configuracao_Filial_CnaeMap : ClassMap<FIL_Configuracao_Filial_Cnae>
    {
        public FIL_Configuracao_Filial_CnaeMap()
        {            
            Table("configuracao_filial_cnae");

            Id(x => x.Id_Configuracao_Filial_Cnae, "id_configuracao_filial_cnae").GeneratedBy.Native();

            Map(x => x.Codigo_Cnae, "codigo_cnae").Length(100);

            Map(x => x.Codigo_Municipal_Servico, "codigo_municial_servico").Length(100);

            Map(x => x.Descricao_Cnae, "descricao_cnae").Length(255);

            // Not.Nullable requires every row to point at a branch, and many rows may share the
            // same id_filial.
            References(x => x.Filial, "id_filial").Not.Nullable();
        }
    }
}
