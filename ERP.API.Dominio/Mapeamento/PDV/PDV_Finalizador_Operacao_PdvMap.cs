/*
 * Maps each payment line of a PDV operation to the finalizador_operacao_pdv table. The row's key
 * comes from the database's native generator, and its owning operation is a required many-to-one
 * on id_operacao. Related records such as the finalizador, receivable document, card operator and
 * sale return are kept as raw id columns rather than loaded entities.
 */
using ERP.API.Dominio.Entidades.PDV;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.PDV
{
    public class PDV_Finalizador_Operacao_PdvMap : ClassMap<PDV_Finalizador_Operacao_Pdv>
    {
        public PDV_Finalizador_Operacao_PdvMap()
        {
            Table("finalizador_operacao_pdv");
            Id(x => x.Id_Finalizador_Operacao_Pdv, "id_finalizador_operacao_pdv").GeneratedBy.Native();

            Map(x => x.Id_Finalizador, "id_finalizador").Not.Nullable();
            Map(x => x.Parcela, "parcela").Not.Nullable();
            // Precision 12 with scale 2 allows at most ten digits before the decimal point, so the
            // largest amount is 9999999999.99.
            Map(x => x.Valor, "valor").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Documento, "documento").Length(20).Not.Nullable();
            Map(x => x.Data_Vencimento, "data_vencimento").Not.Nullable();

            Map(x => x.Id_Documento_Receber, "id_documento_receber");
            Map(x => x.Id_Operadora_Cartao, "id_operadora_cartao");
            Map(x => x.Tef_Nsu, "tef_nsu");
            Map(x => x.Tef_Nome_Rede, "tef_nome_rede").Length(20);
            Map(x => x.Tef_Tipo_Transacao, "tef_tipo_transacao");
            Map(x => x.Tef_Autorizacao, "tef_autorizacao");
            Map(x => x.Tef_Tipo_Financiamento, "tef_tipo_financiamento");
            Map(x => x.Id_Devolucao_Venda, "id_devolucao_venda");
            Map(x => x.AgenciaCheque, "agencia").Length(20);
            Map(x => x.ContaCheque, "conta").Length(20);

            References(x => x.Operacao, "id_operacao").Not.Nullable();
        }
    }
}
