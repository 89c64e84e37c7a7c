/*
 * Maps ORS_Grupo_Servico to table grupo_servico, with a key generated by the database's native
 * strategy and an optional description of up to 150 characters.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.OrdemServico;

namespace Lansazo.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Grupo_ServicoMap : ClassMap<ORS_Grupo_Servico>
    {
        public ORS_Grupo_ServicoMap()
        {
            Table("grupo_servico");
            Id(x => x.Id_Grupo_Servico, "id_grupo_servico").GeneratedBy.Native();

            Map(x => x.Descricao, "descricao").Length(150);
        }
    }
}
