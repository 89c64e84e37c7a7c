/*
 * Maps service groups to grupo_servico, keyed by a database-generated id, with one optional
 * description column of at most 150 characters.
 */
using ERP.API.Dominio.Entidades.OrdemServico;
using FluentNHibernate.Mapping;
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Grupo_ServicoMap : ClassMap<ORS_Grupo_Servico>
    {
        public ORS_Grupo_ServicoMap()
        {
            Table("grupo_servico");

            Id(x => x.Id_Grupo_Servico).GeneratedBy.Native().Column("id_grupo_servico");
            Map(x => x.Descricao).Column("descricao").Length(150);
        }
    }
}
