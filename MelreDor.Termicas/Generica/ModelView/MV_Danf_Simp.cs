/*
 * Plain data holder for the identifiers, party details, totals and byte-array payloads of one
 * document, with no logic of its own. Dates, numbers and keys are stored as strings, so whoever
 * fills them decides their format. Reference members start as null and decimals as 0 until a
 * caller sets them.
 */
namespace MelreDor.Termicas.Generica.ModelView
{
    public class MV_Danf_Simp
    {
        public string ChaveDeAcesso
        {
            get;
            set;
        }

        public string ProtocoloAutorizacao
        {
            get;
            set;
        }

        public string TipoDeOperacao
        {
            get;
            set;
        }

        public string Numero
        {
            get;
            set;
        }

        public string Serie
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as text rather than DateTime, so no parsing or validation happens here and the
        /// value is used exactly as given.
        /// </summary>
        public string DataEmissao
        {
            get;
            set;
        }

        public string Observacoes
        {
            get;
            set;
        }
        
        public string DadosNfce
        {
            get;
            set;
        }

        public string MensagemTributosIbpt
        {
            get;
            set;
        }

        public string MensagemAmbienteContingencia
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to null, and nothing here requires it to be set, so any consumer must handle a
        /// missing array.
        /// </summary>
        public byte[] ImagemQR
        {
            get;
            set;
        }

        public string DataHoraAutorizacao
        {
            get;
            set;
        }

        public string UrlConsultaChaveAcesso
        {
            get;
            set;
        }
        
        /// <summary>
        /// Held as a string, not a bool, so what its values mean is decided entirely by the code
        /// that reads it.
        /// </summary>
        public string NfceCancelada
        {
            get;
            set;
        }

        public string Emi_RazaoSocial
        {
            get;
            set;
        }

        public string Emi_Endereco
        {
            get;
            set;
        }

        public string Emi_Fone
        {
            get;
            set;
        }

        public string Emi_CNPJ
        {
            get;
            set;
        }

        public string Emi_InscricaoEstadual
        {
            get;
            set;
        }

        public string Dest_RazaoSocial
        {
            get;
            set;
        }

        public string Dest_Endereco
        {
            get;
            set;
        }

        public string Dest_CPJ_CNPJ
        {
            get;
            set;
        }

        /// <summary>
        /// TotalProdutos, Desconto and TotalNota are set independently and never computed from one
        /// another here. For example, TotalProdutos 100 and Desconto 10 leave TotalNota at 0 until
        /// it is assigned.
        /// </summary>
        public decimal TotalProdutos
        {
            get;
            set;
        }

        public decimal Desconto
        {
            get;
            set;
        }

        public decimal TotalNota
        {
            get;
            set;
        }

        public byte[] CodBarras
        {
            get;
            set;
        }

        public byte[] LogoDanfe
        {
            get;
            set;
        }

        public string SatNumSerie
        {
            get;
            set;
        }

        public string SatChaveConsulta
        {
            get;
            set;
        }

        public string SatDataCancelamento
        {
            get;
            set;
        }

        public string SatChaveConsultaCancelamento
        {
            get;
            set;
        }

        /// <summary>
        /// The setter stores the array reference, not a copy, so later changes to the array that
        /// was passed in show through this property.
        /// </summary>
        public byte[] SatCodBarrasCancelamento
        {
            get;
            set;
        }

        public byte[] SatQRCodeCancelamento
        {
            get;
            set;
        }

    }
}
