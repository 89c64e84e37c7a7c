using Lansazo.Dominio.Entidades;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;
using MelreDor.Termicas.Generica;

namespace MelreDor.Termicas
{
    /// <summary>
    /// Funções comuns das impressoras térmicas.
    /// </summary>
    public static class ImpressoraTermicaFacede
    {
        /// <summary>
        /// Descrição do meio de pagamento da NFC-e / CF-e (código tPag: 1 dinheiro, 3 cartão de crédito...).
        /// </summary>
        public static string RetornaDescricaoFormaPagamento(int formaPagamento)
        {
            // The code is cast without a range check, so codes outside MeioPagamento depend on
            // EnumHelper's handling.
            return EnumHelper.RetornaDescricaoEnum((Enumerados.MeioPagamento)formaPagamento);
        }

        /// <summary>
        /// Site de consulta da NFC-e pela chave de acesso, por UF e ambiente.
        /// </summary>
        public static string RetornaSiteConsultaNFCe(int codUfEmitente, int ambiente)
        {
            // Delegates to ImpessoraPdfGenerica, which holds the per-UF and per-environment
            // lookup.
            return ImpessoraPdfGenerica.RetornaSiteConsultaNFCe(codUfEmitente, ambiente);
        }
    }
}
