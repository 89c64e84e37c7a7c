/*
 * Describes a card operator with its network name, transaction type, fee and day counts, and links
 * it to a PES_Pessoa record.
 */
namespace ERP.API.Dominio.Entidades.Financeiro
{
    public class FIN_Operadora_Cartao : IEntidade
    {
        /// <summary>
        /// The key is a short, unlike the int keys of the other financial entities here.
        /// </summary>
        public virtual short Id_Operadora_Cartao { get; set; }
        public virtual string Nome { get; set; }
        public virtual string Nome_Rede { get; set; }
        public virtual Enumerados.TefTipoCartao Tipo_Transacao { get; set; }
        public virtual int Quantidade_Dias_Primeiro_Venc { get; set; }
        /// <summary>
        /// Taxa_Adm_Operadora and Tipo_Utilizacao are nullable, so an operator may have neither
        /// set.
        /// </summary>
        public virtual decimal? Taxa_Adm_Operadora { get; set; }
        public virtual ERP.API.Dominio.Entidades.Pessoas.PES_Pessoa Pessoa { get; set; }
        public virtual Enumerados.TipoUtilizacaoOperadoraCartao? Tipo_Utilizacao { get; set; }
        public virtual string Codigo_Nota_Fiscal { get; set; }
        public virtual bool Ativa { get; set; }
        public virtual bool Padrao { get; set; }
        public virtual bool Antecipar_Credito { get; set; }
        public virtual short Dias_Credito_Valor { get; set; }
    }
}
