/*
 * Flat data holder for an NFSe/RPS: emission and identification fields, fields with Prest_ and
 * Tom_ prefixes, descriptive service fields as strings, and service amounts and tax values as
 * decimals. It has no logic; code elsewhere fills and reads its auto-properties.
 */
using System.Xml.Serialization;

namespace QuariMex.NFSe.RS.PassoFundo.RPS.ModelView
{
    public class MV_RPS_PassoFundo
    {
        /// <summary>
        /// Dates, times, numbers and codes are plain strings, so their format is whatever the
        /// filling code writes. Nothing here parses or checks them.
        /// </summary>
        public string DataHoraEmissaoNFSe { get; set; }
        public string CodigoVerificacao { get; set; }
        public string NumeroNFSe { get; set; }
        public string DataEmissaoRPS { get; set; }
        public string NumeroRPS { get; set; }
        public string Observacoes { get; set; }
        public string Prest_RazaoSocial { get; set; }
        public string Prest_Cnpj { get; set; }
        public string Prest_Telefone { get; set; }
        public string Prest_IM { get; set; }
        public string Prest_Endereco { get; set; }
        public string Prest_Cep { get; set; }
        public string Prest_Municipio { get; set; }
        public string Prest_Email { get; set; }
        public string Tom_RazaoSocial { get; set; }
        public string Tom_CpfCnpj { get; set; }
        public string Tom_Telefone { get; set; }
        public string Tom_Endereco { get; set; }
        public string Tom_Cep { get; set; }
        public string Tom_Municipio { get; set; }
        public string Tom_IM { get; set; }
        public string Tom_Email { get; set; }
        public string DescricaoServico { get; set; }
        public string CNAE_Fiscal { get; set; }
        public string ItemListaServico { get; set; }
        public string NaturezaOperacao { get; set; }
        public string MunicipioPrestacaoServico { get; set; }
        /// <summary>
        /// Each amount is an independent settable value. Nothing computes BaseCalculo, ValorIss or
        /// ValorLiquidoNota from the others, so they agree only if the caller sets them
        /// consistently.
        /// </summary>
        public decimal ValorServicos { get; set; }
        public decimal ValorDescontos { get; set; }
        public decimal ValorRetencoes { get; set; }
        public decimal ValorIssRetidoFonte { get; set; }
        public decimal ValorLiquidoNota { get; set; }
        public decimal ValorDeducoes { get; set; }
        public decimal BaseCalculo { get; set; }
        public decimal Aliquota { get; set; }
        public decimal ValorIss { get; set; }
        public decimal ValorPisPasep { get; set; }
        public decimal ValorConfis { get; set; }
        public decimal ValorInss { get; set; }
        public decimal ValorIr { get; set; }
        public decimal ValorCsll { get; set; }
        public decimal ValorOutrasRetencoes { get; set; }
    }
}
