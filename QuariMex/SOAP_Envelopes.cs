/*
 * Holds complete SOAP 1.2 request templates as compile-time string constants, each built from a
 * shared XML declaration and Envelope opening, an optional header and a Body whose data element is
 * left empty. The header pieces splice the web service name into the nfeCabecMsg namespace, so
 * every NF-e template with a header declares versaoDados 4.00 and an empty cUF. Callers fill the
 * empty elements in the text they get; nothing here changes at run time.
 */
namespace QuariMex
{
    /// <summary>
    /// Envelopes SOAP 1.2 dos web services da NF-e/NFC-e 4.00 (o XML de dados entra em nfeDadosMsg;
    /// cUF e versaoDados do cabeçalho são preenchidos por quem monta o envelope) e o grupo infNFeSupl da NFC-e.
    /// </summary>
    public static class SOAP_Envelopes
    {
        private const string Inicio = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
            + "<soap12:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap12=\"http://www.w3.org/2003/05/soap-envelope\">";
        private const string Fim = "</soap12:Envelope>";
        private const string Wsdl = "http://www.portalfiscal.inf.br/nfe/wsdl/";

        /// <summary>
        /// Cabecalho1 ends inside the xmlns attribute value and Cabecalho2 closes it, so the
        /// service name must be concatenated between them; e.g. "NFeStatusServico4" yields a
        /// namespace ending in wsdl/NFeStatusServico4.
        /// </summary>
        private const string Cabecalho1 = "<soap12:Header><nfeCabecMsg xmlns=\"" + Wsdl;
        private const string Cabecalho2 = "\"><cUF></cUF><versaoDados>4.00</versaoDados></nfeCabecMsg></soap12:Header>";

        /// <summary>
        /// Unlike the other NF-e templates this one has no soap12:Header, only the Body.
        /// </summary>
        public const string SOAP_Request_NFeRecepcao4_00_1_2 = Inicio
            + "<soap12:Body><nfeDadosMsg xmlns=\"" + Wsdl + "NFeAutorizacao4\"></nfeDadosMsg></soap12:Body>" + Fim;

        public const string SOAP_ConsultaRecibo_4_00 = Inicio
            + Cabecalho1 + "NFeRetAutorizacao4" + Cabecalho2
            + "<soap12:Body><nfeDadosMsg xmlns=\"" + Wsdl + "NFeRetAutorizacao4\"></nfeDadosMsg></soap12:Body>" + Fim;

        public const string SOAP_Request_ConsultaServico4 = Inicio
            + Cabecalho1 + "NFeStatusServico4" + Cabecalho2
            + "<soap12:Body><nfeDadosMsg xmlns=\"" + Wsdl + "NFeStatusServico4\"></nfeDadosMsg></soap12:Body>" + Fim;

        public const string SOAP_Request_ConsultaSituacaoNFe_4_00 = Inicio
            + Cabecalho1 + "NFeConsultaProtocolo4" + Cabecalho2
            + "<soap12:Body><nfeDadosMsg xmlns=\"" + Wsdl + "NFeConsultaProtocolo4\"></nfeDadosMsg></soap12:Body>" + Fim;

        public const string SOAP_Request_Evento4_00 = Inicio
            + Cabecalho1 + "NFeRecepcaoEvento4" + Cabecalho2
            + "<soap12:Body><nfeDadosMsg xmlns=\"" + Wsdl + "NFeRecepcaoEvento4\"></nfeDadosMsg></soap12:Body>" + Fim;

        /// <summary>
        /// Cancelamento de NFC-e do Ceará pelo Integrador (Mfe): o envEvento assinado ocupa o envEvento deste envelope
        /// </summary>
        public const string SOAP_Cancelamento_Integrador = Inicio
            + Cabecalho1 + "NFeRecepcaoEvento4" + Cabecalho2
            + "<soap12:Body><nfeDadosMsg xmlns=\"" + Wsdl + "NFeRecepcaoEvento4\">"
            + "<envEvento xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"1.00\"></envEvento></nfeDadosMsg></soap12:Body>" + Fim;

        public const string SOAP_Request_Inutilizacao4_00 = Inicio
            + Cabecalho1 + "NFeInutilizacao4" + Cabecalho2
            + "<soap12:Body><nfeDadosMsg xmlns=\"" + Wsdl + "NFeInutilizacao4\"></nfeDadosMsg></soap12:Body>" + Fim;

        /// <summary>
        /// Here the empty nfeDadosMsg is nested inside nfeDistDFeInteresse, and there is no header.
        /// </summary>
        public const string SOAP_DFe = Inicio
            + "<soap12:Body><nfeDistDFeInteresse xmlns=\"" + Wsdl + "NFeDistribuicaoDFe\">"
            + "<nfeDadosMsg></nfeDadosMsg></nfeDistDFeInteresse></soap12:Body>" + Fim;

        /// <summary>
        /// Uses the MDF-e namespace in both header and body, and leaves versaoDados empty as well
        /// as cUF, unlike the NF-e templates.
        /// </summary>
        public const string SOAP_MDFe_Recepcao = Inicio
            + "<soap12:Header><mdfeCabecMsg xmlns=\"http://www.portalfiscal.inf.br/mdfe/wsdl/MDFeRecepcao\"><cUF></cUF><versaoDados></versaoDados></mdfeCabecMsg></soap12:Header>"
            + "<soap12:Body><mdfeDadosMsg xmlns=\"http://www.portalfiscal.inf.br/mdfe/wsdl/MDFeRecepcao\"></mdfeDadosMsg></soap12:Body>" + Fim;

        /// <summary>
        /// Not an envelope: just an empty inutNFe document with versao 4.00.
        /// </summary>
        public const string NFE_Inutirilizacao = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
            + "<inutNFe xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"4.00\"></inutNFe>";

        /// <summary>
        /// The empty CDATA section lets the QR code text be inserted without escaping characters
        /// such as &amp;.
        /// </summary>
        public const string InfoNfeSupl = "<infNFeSupl xmlns=\"http://www.portalfiscal.inf.br/nfe\">"
            + "<qrCode><![CDATA[]]></qrCode><urlChave></urlChave></infNFeSupl>";
    }
}
