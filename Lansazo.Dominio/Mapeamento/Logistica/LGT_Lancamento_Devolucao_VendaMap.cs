/*
 * Maps entries posted against a sales return to the lancamento_devolucao_venda table. Each entry
 * holds its time, operation kind, value, history text and posting user. An optional
 * id_lancamento_referencia_estorno reference can link the entry to another record.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Sistema;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Lancamento_Devolucao_VendaMap :ClassMap<LGT_Lancamento_Devolucao_Venda>
    {

        public LGT_Lancamento_Devolucao_VendaMap()
        {
            Table("lancamento_devolucao_venda");
            Id(x => x.Id_Lancamento_Devolucao_Venda, "id_lancamento_devolucao_venda").GeneratedBy.Native();
            
            Map(x => x.Data_Hora_Lancamento,       "data_hora_lancamento").Not.Nullable();
            // CustomType with the OperacaoDevolucaoVenda enum makes NHibernate store the operation
            // as its numeric value instead of the enum name.
            Map(x => x.Operacao,                   "operacao").CustomType<OperacaoDevolucaoVenda>().Not.Nullable();
            // Value is the only scalar here without Not.Nullable, and precision 12 with scale 2
            // caps it at 9999999999.99.
            Map(x => x.Valor,                      "valor").Precision(12).Scale(2);
            Map(x => x.Historico,                  "historico").Length(100).Not.Nullable();

            References(x => x.Lancamento_Referencia_Estorno, "id_lancamento_referencia_estorno");
            References(x => x.Devolucao_Venda,       "id_devolucao_venda").Not.Nullable();
            References(x => x.Usuario_Lancamento,    "id_usuario_lancamento").Not.Nullable();


        }
    }
}
