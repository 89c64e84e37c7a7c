/*
 * Holds one issued boleto as a flat set of values: who issues and who pays, the receivable
 * document, bank, account and configuration it came from, plus numbers, dates, amounts, charges
 * and remittance data. Every member is a plain virtual auto-property, so nothing is computed or
 * checked here, and any consistency between related values, such as amounts and their dates, rests
 * with the code that fills the object. Non-nullable DateTime fields hold DateTime.MinValue until
 * set; only the two Outros dates are nullable and can stay empty.
 */
using System;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    /// <summary>
    /// Entidade: FIN_Boleto
    /// </summary>
    public class FIN_Boleto : IEntidade
    {
        #region Propriedades

        public virtual Int32 Id_Boleto { get; set; }
        public virtual PES_Filial Filial_Cedente { get; set; }
        public virtual PES_Entidade Sacado { get; set; }
        public virtual FIN_Documento_Receber Documento_Receber { get; set; }
        public virtual FIN_Banco Banco { get; set; }
        public virtual FIN_Conta_Bancaria Conta { get; set; }
        /// <summary>
        /// Carteira, Cod_Cedente, Instrucoes, Dias_Para_Protesto and other values below share names
        /// with fields of FIN_Configuracao_Boleto but are separate properties, so changing the
        /// linked configuration does not change them here.
        /// </summary>
        public virtual FIN_Configuracao_Boleto Config_Boleto { get; set; }
        /// <summary>
        /// Nosso_Numero and its check digit are separate strings, so leading zeros survive and
        /// nothing here recomputes the digit when the number changes.
        /// </summary>
        public virtual String Nosso_Numero { get; set; }
        public virtual String Digito_Nosso_Numero { get; set; }
        public virtual Boolean Com_Registro { get; set; }
        public virtual Boolean Quitado { get; set; }
        public virtual String Carteira { get; set; }
        public virtual String Sigla_Carteira { get; set; }
        public virtual String Especie_Doc { get; set; }
        public virtual DateTime Data_Vencimento { get; set; }
        public virtual DateTime Data_Documento { get; set; }
        public virtual DateTime Data_Processamento_Boleto { get; set; }
        public virtual Int16 Numero_Parcela { get; set; }
        public virtual Decimal Valor_Boleto { get; set; }
        public virtual Decimal Valor_Cobrado { get; set; }
        public virtual String Local_Pagamento { get; set; }
        public virtual Int16 Quantidade_Moeda { get; set; }
        public virtual String Valor_Moeda { get; set; }
        public virtual String Especie_Moeda { get; set; }
        public virtual Int16 Moeda { get; set; }
        public virtual String Aceite { get; set; }
        public virtual String Numero_Documento { get; set; }        
        public virtual Decimal Valor_Desconto { get; set; }
        public virtual Decimal Juros_Mora { get; set; }
        public virtual Decimal Taxa_Emissao { get; set; }
        public virtual Decimal Iof { get; set; }
        public virtual Decimal Abatimento { get; set; }
        public virtual Decimal Percentual_Multa { get; set; }
        public virtual Decimal Valor_Multa { get; set; }
        public virtual Decimal Outros_Acrescimos { get; set; }
        public virtual Decimal Outros_Descontos { get; set; }
        public virtual DateTime Data_Juro_Mora { get; set; }
        public virtual DateTime Data_Desconto { get; set; }
        public virtual DateTime? Data_Outros_Acrescimos { get; set; }
        public virtual DateTime? Data_Outros_Descontos { get; set; }
        public virtual String Instrucoes { get; set; }
        public virtual Boolean Tem_Remessa { get; set; }
        public virtual String Cod_Cedente { get; set; }
        public virtual Int16 Dias_Para_Protesto { get; set; }
        /// <summary>
        /// Data_Multa here is a DateTime, whereas the field of the same name in
        /// FIN_Configuracao_Boleto is an Int16, so copying between them needs a conversion.
        /// </summary>
        public virtual DateTime Data_Multa { get; set; }
        public virtual Int32 Ultimo_Num_Arq_Remessa { get; set; }
        public virtual String Num_Convenio { get; set; }
        public virtual String Variacao_Carteira { get; set; }
        public virtual Int32 Codigo_Ocorrencia { get; set; }
        public virtual Int16 Dias_Multa { get; set; }
        public virtual DateTime Data_Emissao { get; set; }
        public virtual Boolean Juros_Fixos { get; set; }
        public virtual String Url_Pdf { get; set; }
        public virtual String Codigo_Integracao { get; set; }
        public virtual Int32 Situacao_Moderbank { get; set; }
        public virtual Int16 Dias_Recebimento { get; set; }
        public virtual String Caminho_Arquivo_Boleto { get; set; }

	    #endregion
    }
}
