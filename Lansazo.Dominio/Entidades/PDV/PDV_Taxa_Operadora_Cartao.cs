namespace Lansazo.Dominio.Entidades.PDV
{
    /// <summary>
    /// One rate per card operator and installment number. The key is Int16, while Numero_Parcela is
    /// Int32.
    /// </summary>
    public class PDV_Taxa_Operadora_Cartao : Framework.Util.IEntidade
    {
        /// <summary>Propriedade Identificador da taxa da operadora de cartão</summary>      
        public virtual System.Int16 Id_Operadora_Cartao_Taxa { get; set; }

        /// <summary>Propriedade  operadora do cartão </summary>      
        public virtual PDV_Operadora_Cartao Operadora_Cartao { get; set; }

        /// <summary>Propriedade número da parcela </summary>      
        public virtual System.Int32 Numero_Parcela { get; set; }

        /// <summary>Prproedade percentual de taxa da parcela</summary>      
        public virtual decimal Percentual_Taxa_Parcela { get; set; }
    }
}
