/*
 * Maps a Brazilian state code and an environment (production or homologation) to the SOAP endpoint
 * URL of the NFC-e web service that handles one operation. The operations are authorization,
 * authorization return, event reception, protocol query, number voiding and service status. Each
 * static method is an independent switch over the state with no shared state, so callers may use
 * them in any order. RS, AM, CE, GO, MG, MS, MT, PR and SP have their own hosts. The remaining
 * listed states, and BA outside authorization, share one set of svrs-hosted URLs. Only
 * authorization also branches on the layout version; a state value not named in a case yields an
 * empty string.
 */
using SelreNex.Dominio.Enumerados;

namespace QuariMex.BO
{
    /// <summary>
    /// Holds no fields or instances; every member is a pure static lookup whose only inputs are its
    /// arguments, so it can be called from any thread without coordination.
    /// </summary>
    public class NFCe_WebServices
    {
        /// <summary>
        /// Returns the authorization endpoint; the only lookup here that also takes the layout
        /// version, defaulting to Versao_400. RS, AM, BA, GO, MT, PR and SP choose between a 4.00
        /// and a 3.10 URL, while CE, MG, MS and the shared group ignore the version. Example: RS,
        /// Producao, default version gives the production NFeAutorizacao4.asmx path on the RS host.
        /// </summary>
        public static string Retorna_URLAutorizacao(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente, TipoVersaoLayout versaoLayout = TipoVersaoLayout.Versao_400)
        {

            // Starting from string.Empty means an unlisted state, or a version other than
            // Versao_400 or Versao_310 for a versioned state, reaches the return unchanged, so
            // callers must check for an empty result before opening a connection.
            var url = string.Empty;
            // Each case sets url at most once and breaks, so the order of cases has no effect on
            // the result.
            switch (uf)
            {
                // RS has its own host, unlike the shared svrs host used further down; the two
                // differ only in the host name, not the path.
                case Tipo_Cod_Estados_IBGE.RS:
                    {
                        // Only the two named versions are matched; passing any other
                        // TipoVersaoLayout value leaves url empty for this state.
                        if (versaoLayout == TipoVersaoLayout.Versao_400)
                        {
                            // Every ternary in this class tests only for Producao, so any other
                            // environment value, not only homologation, selects the second URL.
                            url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefazrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao4.asmx" : "https://nfce-homologacao.sefazrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao4.asmx";
                        }
                        else if(versaoLayout == TipoVersaoLayout.Versao_310)
                        {
                            url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefazrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao.asmx" : "https://nfce-homologacao.sefazrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao.asmx";
                        }
                    }
                    break;
                // AM uses a services-style path without an .asmx suffix, and in 4.00 both
                // environments share the same path on different hosts.
                case Tipo_Cod_Estados_IBGE.AM:
                    {
                        if (versaoLayout == TipoVersaoLayout.Versao_400)
                        {
                            url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.am.gov.br/nfce-services/services/NfeAutorizacao4" : "https://homnfce.sefaz.am.gov.br/nfce-services/services/NfeAutorizacao4";
                        }
                        else if (versaoLayout == TipoVersaoLayout.Versao_310)
                        {
                            // For 3.10 the AM production and homologation URLs differ in host and
                            // path, not only in host, so the two cannot be derived from each
                            // other.
                            url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfe.sefaz.am.gov.br/services2/services/NfeAutorizacao" : "http://homnfce.sefaz.am.gov.br/nfce-services/services/NfeAutorizacao";
                        }
                    }
                    break;
                // BA gets its own case here only to offer a 3.10 choice. Its 4.00 URLs are the
                // same svrs URLs the shared group below returns.
                case Tipo_Cod_Estados_IBGE.BA:
                    {
                        // This if has no braces; only the single assignment below it belongs to
                        // the 4.00 branch.
                        if (versaoLayout == TipoVersaoLayout.Versao_400)
                            url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao4.asmx" : "https://nfce-homologacao.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao4.asmx";
                        else if (versaoLayout == TipoVersaoLayout.Versao_310)
                        {
                            url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao.asmx" : "https://nfce-homologacao.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao.asmx";
                        }
                    }
                    break;
                // CE has no version check, so both Versao_400 and Versao_310 receive the 4.00
                // endpoint; the URL includes the query string that requests the WSDL.
                case Tipo_Cod_Estados_IBGE.CE:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.ce.gov.br/nfce4/services/NFeAutorizacao4?WSDL" : "https://nfceh.sefaz.ce.gov.br/nfce4/services/NFeAutorizacao4?WSDL";
                    break;
                // GO keeps the 4.00 and 3.10 services apart by path (NFeAutorizacao4 versus
                // v2/NfeAutorizacao), and both include the WSDL query string.
                case Tipo_Cod_Estados_IBGE.GO:
                    {
                        if (versaoLayout == TipoVersaoLayout.Versao_400)
                        {
                            url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfe.sefaz.go.gov.br/nfe/services/NFeAutorizacao4?wsdl" : "https://homolog.sefaz.go.gov.br/nfe/services/NFeAutorizacao4?wsdl";
                        }
                        else if (versaoLayout == TipoVersaoLayout.Versao_310)
                        {
                            url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfe.sefaz.go.gov.br/nfe/services/v2/NfeAutorizacao?wsdl" : "https://homolog.sefaz.go.gov.br/nfe/services/v2/NfeAutorizacao?wsdl";
                        }
                    }
                    break;
                // MG, like CE and MS, ignores versaoLayout and always returns the 4.00
                // authorization service.
                case Tipo_Cod_Estados_IBGE.MG:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.fazenda.mg.gov.br/nfce/services/NFeAutorizacao4" : "https://hnfce.fazenda.mg.gov.br/nfce/services/NFeAutorizacao4";
                    break;
                // MS has no version branch; the homologation host differs from production only by
                // a leading subdomain.
                case Tipo_Cod_Estados_IBGE.MS:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.ms.gov.br/ws/NFeAutorizacao4" : "https://hom.nfce.sefaz.ms.gov.br/ws/NFeAutorizacao4";
                    break;
                // MT 4.00 URLs have no query string, while the 3.10 production URL carries one, so
                // the two branches are not uniform.
                case Tipo_Cod_Estados_IBGE.MT:
                    {
                        if (versaoLayout == TipoVersaoLayout.Versao_400)
                        {
                            url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.mt.gov.br/nfcews/services/NfeAutorizacao4" : "https://homologacao.sefaz.mt.gov.br/nfcews/services/NfeAutorizacao4";
                        }
                        else if (versaoLayout == TipoVersaoLayout.Versao_310)
                        {
                            url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.mt.gov.br/nfcews/services/NfeAutorizacao?wsdl" : "https://homologacao.sefaz.mt.gov.br/nfcews/services/NfeAutorizacao";
                        }
                    }
                    break;
                // PR 4.00 uses the sefa.pr host, while 3.10 uses a different fazenda.pr host and
                // the NFeAutorizacao3 service name, so changing one version does not affect the
                // other.
                case Tipo_Cod_Estados_IBGE.PR:
                    {
                        if (versaoLayout == TipoVersaoLayout.Versao_400)
                        {
                            url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefa.pr.gov.br/nfce/NFeAutorizacao4?wsdl" : "https://homologacao.nfce.sefa.pr.gov.br/nfce/NFeAutorizacao4?wsdl";
                        }
                        else if (versaoLayout == TipoVersaoLayout.Versao_310)
                        {
                            url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.fazenda.pr.gov.br/nfce/NFeAutorizacao3?wsdl" : "https://homologacao.nfce.fazenda.pr.gov.br/nfce/NFeAutorizacao3?wsdl";
                        }
                    }
                    break;
                // SP's 3.10 homologation path is lower case while production is mixed case; the
                // strings are returned exactly as written.
                case Tipo_Cod_Estados_IBGE.SP:
                    {
                        if (versaoLayout == TipoVersaoLayout.Versao_400)
                        {
                            url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.fazenda.sp.gov.br/ws/NFeAutorizacao4.asmx" : "https://homologacao.nfce.fazenda.sp.gov.br/ws/NFeAutorizacao4.asmx";
                        }
                        else if (versaoLayout == TipoVersaoLayout.Versao_310)
                        {
                            url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.fazenda.sp.gov.br/ws/NFeAutorizacao.asmx" : "https://homologacao.nfce.fazenda.sp.gov.br/ws/nfeautorizacao.asmx";
                        }
                    }
                    break;
                // These stacked labels fall through to one block, so every state listed here
                // receives the identical svrs 4.00 authorization URL regardless of versaoLayout.
                // Example: PE with a non-Producao environment returns the nfce-homologacao svrs
                // NFeAutorizacao4.asmx URL.
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.RR:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.MA:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.PE:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.DF:
                    {
                        url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao4.asmx" : "https://nfce-homologacao.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao4.asmx";
                    }
                    break;
            }
            // Returns either a URL from one of the cases or the empty string set at the start;
            // nothing here throws.
            return url;
        }

        /// <summary>
        /// Returns the endpoint used to fetch the result of an earlier authorization. It has no
        /// version parameter and every case returns a 4.00 service (NFeRetAutorizacao4).
        /// </summary>
        public static string Retorna_URLAutorizacaoRetorno(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {

            // Stays empty for any state value not named below, which the caller has to treat as
            // "no endpoint known".
            var url = string.Empty;
            // Unlike the authorization lookup, BA is not a separate case here but is part of the
            // shared group near the end.
            switch (uf)
            {
                // RS uses its own host; the braces around this assignment only create a scope and
                // change nothing.
                case Tipo_Cod_Estados_IBGE.RS:
                    {                        
                        url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefazrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao4.asmx" : "https://nfce-homologacao.sefazrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao4.asmx";
                    }
                    break;
                // AM follows the same services-style path pattern as its authorization URL, with
                // the host switched between production and homologation.
                case Tipo_Cod_Estados_IBGE.AM:                 
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.am.gov.br/nfce-services/services/NfeRetAutorizacao4" : "https://homnfce.sefaz.am.gov.br/nfce-services/services/NfeRetAutorizacao4";                    
                    break;
                // CE keeps the WSDL query string on every URL, matching its other methods.
                case Tipo_Cod_Estados_IBGE.CE:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.ce.gov.br/nfce4/services/NFeRetAutorizacao4?WSDL" : "https://nfceh.sefaz.ce.gov.br/nfce4/services/NFeRetAutorizacao4?WSDL";
                    break;
                // GO keeps its own host for this service as well, with the WSDL query string in
                // both environments.
                case Tipo_Cod_Estados_IBGE.GO:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfe.sefaz.go.gov.br/nfe/services/NFeRetAutorizacao4?wsdl" : "https://homolog.sefaz.go.gov.br/nfe/services/NFeRetAutorizacao4?wsdl";
                    break;
                case Tipo_Cod_Estados_IBGE.MG:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.fazenda.mg.gov.br/nfce/services/NFeRetAutorizacao4" : "https://hnfce.fazenda.mg.gov.br/nfce/services/NFeRetAutorizacao4";
                    break;
                case Tipo_Cod_Estados_IBGE.MS:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.ms.gov.br/ws/NFeRetAutorizacao4" : "https://hom.nfce.sefaz.ms.gov.br/ws/NFeRetAutorizacao4";
                    break;
                case Tipo_Cod_Estados_IBGE.MT:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.mt.gov.br/nfcews/services/NfeRetAutorizacao4" : "https://homologacao.sefaz.mt.gov.br/nfcews/services/NfeRetAutorizacao4";                    
                    break;
                // PR's return URLs have no query string, while its 4.00 authorization URL in the
                // method above has one, so the pattern cannot be copied blindly between methods.
                case Tipo_Cod_Estados_IBGE.PR:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefa.pr.gov.br/nfce/NFeRetAutorizacao4" : "https://homologacao.nfce.sefa.pr.gov.br/nfce/NFeRetAutorizacao4";
                    break;
                case Tipo_Cod_Estados_IBGE.SP:
                        // Even with its extra indentation, this assignment still belongs to the SP
                        // case, and break follows it.
                        url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.fazenda.sp.gov.br/ws/NFeRetAutorizacao4.asmx" : "https://homologacao.nfce.fazenda.sp.gov.br/ws/NFeRetAutorizacao4.asmx";                    
                    break;
                // All states from here to DF, now including BA, fall through to the same svrs
                // return URL pair.
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.RR:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.MA:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.PE:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.BA:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.DF:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.svrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao4.asmx" : "https://nfce-homologacao.svrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao4.asmx";                   
                    break;
            }
            // As in every method here, the result depends only on the two arguments.
            return url;
        }

        /// <summary>
        /// Returns the event reception endpoint (RecepcaoEvento4 or NFeRecepcaoEvento4, depending
        /// on the state). Like the other non-authorization lookups it has no version argument and
        /// only points at 4.00 services.
        /// </summary>
        public static string Retorna_URLEvento(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {

            // Empty unless one of the cases below matches.
            var url = string.Empty;
            switch (uf)
            {
                // For RS the path segment is lower case (recepcaoevento), which differs from the
                // mixed-case names other states use.
                case Tipo_Cod_Estados_IBGE.RS:                    
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefazrs.rs.gov.br/ws/recepcaoevento/recepcaoevento4.asmx" : "https://nfce-homologacao.sefazrs.rs.gov.br/ws/recepcaoevento/recepcaoevento4.asmx";                    
                    break;
                case Tipo_Cod_Estados_IBGE.AM:
                    // AM names this service RecepcaoEvento4 without the NFe prefix that CE, GO,
                    // MG, MS, PR and SP use.
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.am.gov.br/nfce-services/services/RecepcaoEvento4" : "https://homnfce.sefaz.am.gov.br/nfce-services/services/RecepcaoEvento4";                   
                    break;
                case Tipo_Cod_Estados_IBGE.CE:
                    // CE appends the WSDL query string here too.
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.ce.gov.br/nfce4/services/NFeRecepcaoEvento4?WSDL" : "https://nfceh.sefaz.ce.gov.br/nfce4/services/NFeRecepcaoEvento4?WSDL";                   
                    break;
                case Tipo_Cod_Estados_IBGE.GO:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfe.sefaz.go.gov.br/nfe/services/NFeRecepcaoEvento4?wsdl" : "https://homolog.sefaz.go.gov.br/nfe/services/NFeRecepcaoEvento4?wsdl";                   
                    break;
                case Tipo_Cod_Estados_IBGE.MG:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.fazenda.mg.gov.br/nfce/services/NFeRecepcaoEvento4" : "https://hnfce.fazenda.mg.gov.br/nfce/services/NFeRecepcaoEvento4";                    
                    break;
                case Tipo_Cod_Estados_IBGE.MS:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.ms.gov.br/ws/NFeRecepcaoEvento4" : "https://hom.nfce.sefaz.ms.gov.br/ws/NFeRecepcaoEvento4";                    
                    break;
                case Tipo_Cod_Estados_IBGE.MT:
                    // MT also uses RecepcaoEvento4 without the NFe prefix, under its
                    // nfcews/services path.
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.mt.gov.br/nfcews/services/RecepcaoEvento4" : "https://homologacao.sefaz.mt.gov.br/nfcews/services/RecepcaoEvento4";                    
                    break;
                case Tipo_Cod_Estados_IBGE.PR:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefa.pr.gov.br/nfce/NFeRecepcaoEvento4" : "https://homologacao.nfce.sefa.pr.gov.br/nfce/NFeRecepcaoEvento4";                    
                    break;
                case Tipo_Cod_Estados_IBGE.SP:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.fazenda.sp.gov.br/ws/NFeRecepcaoEvento4.asmx" : "https://homologacao.nfce.fazenda.sp.gov.br/ws/NFeRecepcaoEvento4.asmx";                 
                    break;
                // The shared group, including BA, maps to the svrs recepcaoevento4.asmx URL pair.
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.RR:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.MA:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.PE:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.BA:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.DF:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.svrs.rs.gov.br/ws/recepcaoevento/recepcaoevento4.asmx" : "https://nfce-homologacao.svrs.rs.gov.br/ws/recepcaoevento/recepcaoevento4.asmx";                    
                    break;
            }
            // Returns the chosen URL or an empty string; it never returns null.
            return url;
        }

        /// <summary>
        /// Returns the protocol query endpoint. Note that RS, AM, MT and the shared group name the
        /// service NfeConsulta4, while CE, GO, MG, MS, PR and SP name it NFeConsultaProtocolo4.
        /// </summary>
        public static string Retorna_URLConsulta(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            // Empty result marks an unmatched state.
            var url = string.Empty;
            switch (uf)
            {
                // RS's own host with the NfeConsulta path; the shared svrs case at the end has the
                // same path on a different host.
                case Tipo_Cod_Estados_IBGE.RS:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefazrs.rs.gov.br/ws/NfeConsulta/NfeConsulta4.asmx" : "https://nfce-homologacao.sefazrs.rs.gov.br/ws/NfeConsulta/NfeConsulta4.asmx";                   
                    break;
                case Tipo_Cod_Estados_IBGE.AM:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.am.gov.br/nfce-services/services/NfeConsulta4" : "https://homnfce.sefaz.am.gov.br/nfce-services/services/NfeConsulta4";                   
                    break;
                // CE uses the ConsultaProtocolo naming plus the WSDL query string.
                case Tipo_Cod_Estados_IBGE.CE:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.ce.gov.br/nfce4/services/NFeConsultaProtocolo4?WSDL" : "https://nfceh.sefaz.ce.gov.br/nfce4/services/NFeConsultaProtocolo4?WSDL";                  
                    break;
                case Tipo_Cod_Estados_IBGE.GO:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfe.sefaz.go.gov.br/nfe/services/NFeConsultaProtocolo4?wsdl" : "https://homolog.sefaz.go.gov.br/nfe/services/NFeConsultaProtocolo4?wsdl";                    
                    break;
                case Tipo_Cod_Estados_IBGE.MG:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.fazenda.mg.gov.br/nfce/services/NFeConsultaProtocolo4" : "https://hnfce.fazenda.mg.gov.br/nfce/services/NFeConsultaProtocolo4";                    
                    break;
                case Tipo_Cod_Estados_IBGE.MS:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.ms.gov.br/ws/NFeConsultaProtocolo4" : "https://hom.nfce.sefaz.ms.gov.br/ws/NFeConsultaProtocolo4";                  
                    break;
                case Tipo_Cod_Estados_IBGE.MT:
                    // MT follows the NfeConsulta4 naming on its nfcews/services path.
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.mt.gov.br/nfcews/services/NfeConsulta4" : "https://homologacao.sefaz.mt.gov.br/nfcews/services/NfeConsulta4";                    
                    break;
                case Tipo_Cod_Estados_IBGE.PR:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefa.pr.gov.br/nfce/NFeConsultaProtocolo4" : "https://homologacao.nfce.sefa.pr.gov.br/nfce/NFeConsultaProtocolo4";                    
                    break;
                case Tipo_Cod_Estados_IBGE.SP:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.fazenda.sp.gov.br/ws/NFeConsultaProtocolo4.asmx" : "https://homologacao.nfce.fazenda.sp.gov.br/ws/NFeConsultaProtocolo4.asmx";                    
                    break;
                // All these states share one svrs query URL pair; a new state added to the enum
                // returns empty here until it gets a case.
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.RR:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.MA:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.PE:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.BA:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.DF:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.svrs.rs.gov.br/ws/NfeConsulta/NfeConsulta4.asmx" : "https://nfce-homologacao.svrs.rs.gov.br/ws/NfeConsulta/NfeConsulta4.asmx";                    
                    break;
            }
            // Gives the caller the chosen URL, or an empty string for a state with no case.
            return url;
        }

        /// <summary>
        /// Returns the endpoint used to void ranges of unused invoice numbers, again only for 4.00
        /// services and with no version argument.
        /// </summary>
        public static string Retorna_URLInutilizacao(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            // Stays empty for a state value that matches no case.
            var url = string.Empty;
            switch (uf)
            {
                // RS and the shared svrs group use an all-lower-case nfeinutilizacao path, while
                // the other states use mixed-case NfeInutilizacao4 or NFeInutilizacao4.
                case Tipo_Cod_Estados_IBGE.RS:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefazrs.rs.gov.br/ws/nfeinutilizacao/nfeinutilizacao4.asmx" : "https://nfce-homologacao.sefazrs.rs.gov.br/ws/nfeinutilizacao/nfeinutilizacao4.asmx";
                    break;
                case Tipo_Cod_Estados_IBGE.AM:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.am.gov.br/nfce-services/services/NfeInutilizacao4" : "https://homnfce.sefaz.am.gov.br/nfce-services/services/NfeInutilizacao4";
                    break;
                case Tipo_Cod_Estados_IBGE.CE:
                    // CE again includes the WSDL query string in both environments.
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.ce.gov.br/nfce4/services/NFeInutilizacao4?WSDL" : "https://nfceh.sefaz.ce.gov.br/nfce4/services/NFeInutilizacao4?WSDL";
                    break;
                case Tipo_Cod_Estados_IBGE.GO:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfe.sefaz.go.gov.br/nfe/services/NFeInutilizacao4?wsdl" : "https://homolog.sefaz.go.gov.br/nfe/services/NFeInutilizacao4?wsdl";
                    break;
                case Tipo_Cod_Estados_IBGE.MG:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.fazenda.mg.gov.br/nfce/services/NFeInutilizacao4" : "https://hnfce.fazenda.mg.gov.br/nfce/services/NFeInutilizacao4";
                    break;
                case Tipo_Cod_Estados_IBGE.MS:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.ms.gov.br/ws/NFeInutilizacao4" : "https://hom.nfce.sefaz.ms.gov.br/ws/NFeInutilizacao4";
                    break;
                case Tipo_Cod_Estados_IBGE.MT:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.mt.gov.br/nfcews/services/NfeInutilizacao4" : "https://homologacao.sefaz.mt.gov.br/nfcews/services/NfeInutilizacao4";
                    break;
                case Tipo_Cod_Estados_IBGE.PR:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefa.pr.gov.br/nfce/NFeInutilizacao4" : "https://homologacao.nfce.sefa.pr.gov.br/nfce/NFeInutilizacao4";
                    break;
                case Tipo_Cod_Estados_IBGE.SP:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.fazenda.sp.gov.br/ws/NFeInutilizacao4.asmx" : "https://homologacao.nfce.fazenda.sp.gov.br/ws/NFeInutilizacao4.asmx";
                    break;
                // The shared group, BA included, receives the svrs voiding URL pair.
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.RR:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.MA:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.PE:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.BA:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.DF:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.svrs.rs.gov.br/ws/nfeinutilizacao/nfeinutilizacao4.asmx" : "https://nfce-homologacao.svrs.rs.gov.br/ws/nfeinutilizacao/nfeinutilizacao4.asmx";
                    break;
            }
            // Same return contract as the other lookups: a URL or an empty string.
            return url;
        }

        /// <summary>
        /// Returns the service status endpoint, used to check whether a state's web service is
        /// available. It follows the same state grouping as the other non-authorization lookups.
        /// </summary>
        public static string Retorna_URConsultaStatus(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            // Declared with string instead of var but behaves the same; empty stays the result for
            // unmatched states.
            string url = string.Empty;
            // Every case sets url from the Producao test and then breaks; no case falls through to
            // a neighbouring state with its own URL.
            switch (uf)
            {
                // RS uses its own host with the NfeStatusServico path, which the shared svrs case
                // repeats on the svrs host.
                case Tipo_Cod_Estados_IBGE.RS:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefazrs.rs.gov.br/ws/NfeStatusServico/NfeStatusServico4.asmx" : "https://nfce-homologacao.sefazrs.rs.gov.br/ws/NfeStatusServico/NfeStatusServico4.asmx";                    
                    break;
                case Tipo_Cod_Estados_IBGE.AM:                    
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.am.gov.br/nfce-services/services/NfeStatusServico4" : "https://homnfce.sefaz.am.gov.br/nfce-services/services/NfeStatusServico4";                    
                    break;
                case Tipo_Cod_Estados_IBGE.CE:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.ce.gov.br/nfce4/services/NFeStatusServico4?WSDL" : "https://nfceh.sefaz.ce.gov.br/nfce4/services/NFeStatusServico4?WSDL";                  
                    break;
                case Tipo_Cod_Estados_IBGE.GO:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfe.sefaz.go.gov.br/nfe/services/NFeStatusServico4?wsdl" : "https://homolog.sefaz.go.gov.br/nfe/services/NFeStatusServico4?wsdl";                    
                    break;
                case Tipo_Cod_Estados_IBGE.MG:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.fazenda.mg.gov.br/nfce/services/NFeStatusServico4" : "https://hnfce.fazenda.mg.gov.br/nfce/services/NFeStatusServico4";                    
                    break;
                case Tipo_Cod_Estados_IBGE.MS:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.ms.gov.br/ws/NFeStatusServico4" : "https://hom.nfce.sefaz.ms.gov.br/ws/NFeStatusServico4";                    
                    break;
                case Tipo_Cod_Estados_IBGE.MT:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefaz.mt.gov.br/nfcews/services/NfeStatusServico4" : "https://homologacao.sefaz.mt.gov.br/nfcews/services/NfeStatusServico4";                    
                    break;
                case Tipo_Cod_Estados_IBGE.PR:
                    // PR's status URLs carry the WSDL query string even though its return, event,
                    // query and voiding URLs do not.
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.sefa.pr.gov.br/nfce/NFeStatusServico4?wsdl" : "https://homologacao.nfce.sefa.pr.gov.br/nfce/NFeStatusServico4?wsdl";                    
                    break;
                case Tipo_Cod_Estados_IBGE.SP:
                    // SP uses the .asmx form on its fazenda host, consistent with its other
                    // services.
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.fazenda.sp.gov.br/ws/NFeStatusServico4.asmx" : "https://homologacao.nfce.fazenda.sp.gov.br/ws/NFeStatusServico4.asmx";                    
                    break;
                // The shared states fall through to the svrs status URL pair.
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.RR:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.MA:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.PE:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.BA:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.DF:
                    url = ambiente == Tipo_AmbienteNFe.Producao ? "https://nfce.svrs.rs.gov.br/ws/NfeStatusServico/NfeStatusServico4.asmx" : "https://nfce-homologacao.svrs.rs.gov.br/ws/NfeStatusServico/NfeStatusServico4.asmx";
                    break;
            }
            // Returns the selected status URL, or the empty string when the state has no case.
            return url;
        }

     

    }
}
