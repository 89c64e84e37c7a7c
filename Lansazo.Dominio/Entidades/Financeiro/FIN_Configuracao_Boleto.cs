/*
 * Holds the settings for issuing boletos from a bank account and branch: wallet and assignor
 * codes, instructions, protest, fine and interest defaults, a Nosso_Numero sequence counter,
 * remittance layout versions, and the emission mode and environment. The class has no logic; all
 * members are plain virtual auto-properties, so defaults and validation are left to the code that
 * reads and saves them.
 */
using System;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    /// <summary>
    /// Entidade: FIN_Configuracao_Boleto
    /// </summary>
    public class FIN_Configuracao_Boleto : IEntidade
    {
        #region Propriedades

        public virtual Int16 Id_Config_Boleto { get; set; }
        public virtual String Descricao { get; set; }
        public virtual FIN_Banco Banco { get; set; }
        public virtual FIN_Conta_Bancaria Conta { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual Boolean Com_Registro { get; set; }
        public virtual Int32 Cod_Especie_Doc { get; set; }
        public virtual String Descricao_Esp_Docum { get; set; }
        public virtual String Cod_Carteira { get; set; }
        public virtual String Descricao_Carteira { get; set; }
        public virtual String Cod_Cedente { get; set; }
        public virtual String Local_Pagamento { get; set; }
        public virtual Boolean Tipo_Cnab { get; set; }
        public virtual String Instrucoes { get; set; }
        public virtual Int16 Dias_Para_Protesto { get; set; }
        /// <summary>
        /// Data_Multa is an Int16 here, not a date, unlike the DateTime field of the same name on
        /// FIN_Boleto.
        /// </summary>
        public virtual Int16 Data_Multa { get; set; }
        public virtual Decimal Juros_Por_Dia { get; set; }
        public virtual Decimal Taxa_Emissao { get; set; }
        public virtual String Sigla_Carteira { get; set; }
        public virtual String Num_Convenio { get; set; }
        public virtual String Variacao_Carteira { get; set; }
        /// <summary>
        /// Sequencia_Nosso_Numero is a plain Int32 with no increment logic in this class, so any
        /// code that assigns numbers must read, advance and save it itself.
        /// </summary>
        public virtual Int32 Sequencia_Nosso_Numero { get; set; }
        public virtual Decimal Percentual_Multa { get; set; }
        public virtual Boolean Layout_Carne { get; set; }
        public virtual String Versao_Arquivo_Remessa { get; set; }
        public virtual String Versao_Lote_Remessa { get; set; }
        public virtual Boolean Juros_Fixos { get; set; }
        public virtual Int16 Dias_Recebimento { get; set; }
        public virtual Boolean Ativa { get; set; }
        public virtual Enumerados.TipoEmissaoBoleto Tipo_Emissao_Boleto { get; set; }
        public virtual String Versao_Webservice { get; set; }
        public virtual Enumerados.AmbienteEmissaoBoleto Ambiente { get; set; }
        /// <summary>
        /// Client id and secret, and the certificate paths and password further down, are the
        /// connection settings kept for each configuration.
        /// </summary>
        public virtual String Cliente_Id { get; set; }
        public virtual String Cliente_Secret { get; set; }
        

        public virtual String Url_Arquivo_Crt { get; set; }
        public virtual String Url_Arquivo_Key { get; set; }
        public virtual String Url_Arquivo_Certificado { get; set; }
        public virtual String Senha_Certificado { get; set; }

	    #endregion
    }
}
