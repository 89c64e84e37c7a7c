/*
 * Maps PDV_Operadora_Cartao to operadora_cartao, where Nome, Nome_Rede and Tipo_Transacao are
 * required and the remaining columns may be null.
 */
using ERP.API.Dominio.Entidades.PDV;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.PDV
{
    public class PDV_Operadora_CartaoMap : ClassMap<PDV_Operadora_Cartao>
    {
        public PDV_Operadora_CartaoMap()
        {
            Table("operadora_cartao");
            Id(x => x.Id_Operadora_Cartao, "id_operadora_cartao").GeneratedBy.Native();
            Map(x => x.Nome, "nome").Length(30).Not.Nullable();
            Map(x => x.Nome_Rede, "nome_rede").Length(20).Not.Nullable();
            Map(x => x.Tipo_Transacao, "tipo_transacao").Not.Nullable();
            Map(x => x.Quantidade_Dias_Primeiro_Venc, "quantidade_dias_primeiro_venc");
            // Scale 2 keeps two decimals, so a rate of 2.5 is stored as 2.50 and a third decimal
            // does not fit.
            Map(x => x.Taxa_Adm_Operadora, "taxa_adm_operadora").Precision(12).Scale(2);
            // Unlike the required columns, this one is explicitly nullable.
            Map(x => x.Tipo_Utilizacao, "tipo_utilizacao").CustomType<Enumerados.TipoUtilizacaoOperadoraCartao>().Nullable();
            Map(x => x.Codigo_Nota_Fiscal, "codigo_nota_fiscal");
        }
    }
}
