/*
 * Maps SIS_Observacao_Dinamica onto the observacao_dinamica table. It holds a description of up to
 * 200 characters, three columns that mark where the observation is used, and whether it is
 * mandatory. No column is declared not-nullable.
 */
using Lansazo.Dominio.Entidades.Sistema;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Sistema
{
    public class SIS_Observacao_DinamicaMap : ClassMap<SIS_Observacao_Dinamica>
    {
        public SIS_Observacao_DinamicaMap()
        {
            Table("observacao_dinamica");
            
            Id(x => x.Id_Config_Obs, "id_config_obs").GeneratedBy.Native();
            Map(x => x.Descricao, "descricao").Length(200);
            Map(x => x.Usar_Em_Objeto, "usar_em_objeto");
            Map(x => x.Usar_Em_Ordem_Servico, "usar_em_ordem_servico");
            Map(x => x.Usar_Em_Pedido_Venda, "usar_em_pedido_venda");
            Map(x => x.Obrigatorio, "obrigatorio");
        }
    }
}
