/*
 * Records one payment of a fiscal note: the note it belongs to, the form indicator, the payment
 * means and the amount. It also holds card details: a nullable integration type, the acquirer's
 * CNPJ, the card operator and the authorization code.
 */
using ERP.API.Dominio.Entidades.PDV;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    /// <summary>
    /// Entidade de vínculo FIS_Pagamento_Nota_Fiscal
    /// </summary>
    public class FIS_Pagamento_Nota_Fiscal : IEntidade
    {
        public virtual int Id_Pagamento_Nota_Fiscal { get; set; }
        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
        public virtual Enumerados.IndicadorFormaPagamento Indicador_Forma_Pagamento { get; set; }
        public virtual Enumerados.MeioPagamento Meio_Pagamento { get; set; }
        public virtual decimal Valor_Pagamento { get; set; }
        public virtual Enumerados.TipoIntegracaoPagamento? Tipo_Integracao { get; set; }
        public virtual string Cnpj_Credenciadora_Cartao { get; set; }
        public virtual PDV_Operadora_Cartao Operadora_Cartao { get; set; }
        public virtual string Codigo_Autorizacao { get; set; }
    }
}
