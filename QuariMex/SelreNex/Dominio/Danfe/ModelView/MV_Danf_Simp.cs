/*
 * Carries data only, with every member an auto-property and no logic: document identity fields,
 * issuer and recipient fields, three decimal totals, images as byte arrays and a group of
 * Sat-prefixed fields.
 */
using System;

namespace SelreNex.Dominio.Danfe.ModelView
{
    public class MV_Danf_Simp
    {
        public String ChaveDeAcesso { get; set; }

        public String ProtocoloAutorizacao { get; set; }

        public String TipoDeOperacao { get; set; }

        public String Numero { get; set; }

        public String Serie { get; set; }

        /// <summary>
        /// Dates are strings here, so whoever fills the object formats them; nothing in this class
        /// parses or checks them.
        /// </summary>
        public String DataEmissao { get; set; }

        public String Observacoes { get; set; }

        public String DadosNfce { get; set; }

        public String MensagemTributosIbpt { get; set; }

        public String MensagemAmbienteContingencia { get; set; }
        
        /// <summary>
        /// Byte[] and byte[] name the same type, so ImagemQR, CodBarras, LogoDanfe and the two Sat
        /// images are filled the same way, and each is null until set.
        /// </summary>
        public Byte[] ImagemQR { get; set; }

        public String DataHoraAutorizacao { get; set; }

        public String NfceCancelada { get; set; }

        public String Emi_RazaoSocial { get; set; }

        public String Emi_Endereco { get; set; }

        public String Emi_Fone { get; set; }

        public String Emi_CNPJ { get; set; }

        public String Emi_InscricaoEstadual { get; set; }

        public String Emi_NomeFantasia { get; set; }

        public String Dest_RazaoSocial { get; set; }

        public String Dest_Endereco { get; set; }

        public String Dest_CPJ_CNPJ { get; set; }

        /// <summary>
        /// The totals are independent decimals that start at 0; nothing here checks TotalNota
        /// against TotalProdutos and Desconto.
        /// </summary>
        public decimal TotalProdutos { get; set; }

        public decimal Desconto { get; set; }

        public decimal TotalNota { get; set; }

        public byte[] CodBarras { get; set; }

        public byte[] LogoDanfe { get; set; }

        public String SatNumSerie { get; set; }

        public String SatChaveConsulta { get; set; }

        public String SatDataCancelamento { get; set; }

        public String SatChaveConsultaCancelamento { get; set; }

        public byte[] SatCodBarrasCancelamento { get; set; }

        public byte[] SatQRCodeCancelamento { get; set; }
        
    }
}
