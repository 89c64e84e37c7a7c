/*
 * Builds the fixed note used by the thermal printer tests. It starts from NFeBancoTestes.NovaNFe
 * and overwrites the identity, emitter, recipient, authorization and CSC fields. Model "59" also
 * gets the SAT sale fields, and Cancelar adds the cancellation fields to the same object
 * afterwards. The key and QR constants are public so tests can compare printed or decoded values
 * with them.
 */
using System;
using SelreNex.Dominio.Entidades;
using Testes.QuariMex;

namespace Testes.Termicas
{
    /// <summary>
    /// NFC-e autorizada (homologação, RS), ou CF-e SAT (modelo 59) com os dados de venda e de cancelamento, para as impressões.
    /// </summary>
    internal static class NotaTermica
    {
        /// <summary>
        /// NovaNFCe assigns this key for either model, and the CF-e keys reach the note only
        /// through the SAT consultation fields, with a "CFe" prefix.
        /// </summary>
        public const string Chave = "43250111222333000181650010000012341000012345";
        public const string ChaveCFe = "35250111222333000181590009000010000012345678";
        public const string ChaveCancelamento = "35250111222333000181590009000010000022345671";
        // QR Codes do CF-e de venda e do de cancelamento no leiaute do SAT: chave|timestamp|valor|CPF|assinatura
        public const string QrCFe = ChaveCFe + "|20250110093000|150.00|12345678909|ASSINATURA";
        /// <summary>
        /// The timestamp and signature parts must match what NovaNFCe and Cancelar store, because
        /// tests compare printed QR text with these constants.
        /// </summary>
        public const string QrCancelamento = ChaveCancelamento + "|20250110100000|150.00|12345678909|ASSINATURA-CANC";

        public static NFe NovaNFCe(string modelo = "65")
        {
            var nfe = NFeBancoTestes.NovaNFe();
            nfe.Ide_ModeloDocumento = modelo;
            nfe.Ide_Ambiente = 2;
            nfe.Ide_ChaveAcessoNFe = Chave;
            nfe.Emit_NomeRazaoSocial = "MERCADO EXEMPLO LTDA";
            nfe.Emit_NomeFantasia = "MERCADO EXEMPLO";
            nfe.Emit_Logradouro = "RUA DAS FLORES";
            nfe.Emit_Numero = "10";
            nfe.Emit_Complemento = "SALA 1";
            nfe.Emit_NomeMunicipio = "PORTO ALEGRE";
            nfe.Emit_SiglaUF = "RS";
            nfe.Emit_InscricaoEstadual = "0960000001";
            nfe.Dest_CPF = "12345678909";
            nfe.Dest_NomeRazaoSocial = "JOAO DA SILVA";
            nfe.Protocolo = "143250000012345";
            nfe.CodMotivo = "100";
            nfe.DataHoraAutorizacao = new DateTime(2025, 1, 10, 9, 30, 0);
            nfe.Id_CSC = "1";
            nfe.CSC = "CSC-TESTE";
            // Only model "59" gets SAT data, so an NFC-e note keeps these fields unset.
            if (modelo == "59")
            {
                nfe.Sat_NumeroSerie = "900001";
                nfe.Sat_ChaveConsulta = "CFe" + ChaveCFe;
                nfe.Sat_TimeStamp = "20250110093000";
                nfe.Sat_AssinaturaQRCode = "ASSINATURA";
            }
            return nfe;
        }

        /// <summary>Dados do CF-e de cancelamento, como o CancelamentoSat grava.</summary>
        public static void Cancelar(NFe cfe)
        {
            // Only the Sat_Can_ fields are written, so the sale's SAT data remains and a
            // cancellation print can show both CF-e.
            cfe.Sat_Can_ChaveConsulta = "CFe" + ChaveCancelamento;
            cfe.Sat_Can_TimeStamp = "20250110100000";
            cfe.Sat_Can_AssinaturaQRCode = "ASSINATURA-CANC";
        }
    }
}
