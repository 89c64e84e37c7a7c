/*
 * Maps a uf value and an ambiente value to the address of one web-service operation, with one
 * static method per operation and a second set of methods under the contingency region that routes
 * the same operations elsewhere. Each lookup starts from an empty string and switches on uf.
 * Inside most cases it then picks between a production and a homologation address by testing
 * ambiente against Producao. No state is kept between calls and no call order is required; the
 * only input besides the arguments is the machine clock, which the CE branches read. A uf value
 * with no case yields the empty string, so callers must treat an empty result as "no endpoint for
 * this uf".
 */
using System;
using SelreNex.Dominio.Enumerados;

namespace QuariMex.BO

{
    /// <summary>
    /// Holds only static lookups and keeps nothing between calls, so each call rebuilds its answer
    /// from its switch and an edited address takes effect on the next call. Each operation appears
    /// twice, once in the regular region and once with a Cont prefix, and the two copies hold
    /// separate strings. A host change for one operation usually has to be made in both the regular
    /// method and its Cont counterpart.
    /// </summary>
    public class NFe_WebServices
    {

        #region Padrão Nacional
        /// <summary>
        /// Returns the authorization address. Cases with their own host return a per-uf pair, and
        /// the grouped case at the end sends many uf values to one shared pair. CE picks between
        /// its own production host and the shared one depending on the clock. Example: uf = SP with
        /// ambiente = Producao returns the SP production address, while the same uf with any other
        /// ambiente returns the SP homologation address.
        /// </summary>
        public static string Retorna_URLAutorizacao(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            // The empty initial value is what comes back when no case matches, for example for AN
            // in this method. An unsupported uf therefore produces an empty string rather than an
            // exception.
            string strEstado = string.Empty;

            // Each case body assigns strEstado once and then breaks, so the matching case alone
            // decides the result and nothing after the switch overrides it.
            switch (uf)
            {
                case Tipo_Cod_Estados_IBGE.RS: // RIO GRANDE DO SUL - "https://nfe-homologacao.sefazrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao4.asmx";
                    // Only Producao selects the production address. Every other ambiente value
                    // falls into the else branch and gets homologation, including any value the
                    // enum might gain later. The same test shape repeats in almost every case of
                    // every lookup below.
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefazrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.sefazrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.AM: // AMAZONAS - "https://homnfe.sefaz.am.gov.br/services2/services/NfeAutorizacao4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.am.gov.br/services2/services/NfeAutorizacao4";
                    }
                    else
                    {
                        strEstado = "https://homnfe.sefaz.am.gov.br/services2/services/NfeAutorizacao4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.BA: // BAHIA - "https://hnfe.sefaz.ba.gov.br/webservices/NFeAutorizacao4/NFeAutorizacao4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.ba.gov.br/webservices/NFeAutorizacao4/NFeAutorizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hnfe.sefaz.ba.gov.br/webservices/NFeAutorizacao4/NFeAutorizacao4.asmx";
                    }
                    break;
                // CE is the only uf whose production answer depends on the time as well as on the
                // arguments. Its homologation answer is the same shared address that the grouped
                // case at the end returns.
                case Tipo_Cod_Estados_IBGE.CE: // CEAR
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        // DateTime.Now is local machine time, so the moment of the switch-over
                        // depends on the clock and time zone of the host running this code. Before
                        // the fixed instant, CE production uses its own host; strictly after it,
                        // CE production uses the shared address of the grouped uf values. The
                        // older path cannot be exercised without changing the system clock.
                        if (System.DateTime.Now > new DateTime(2022, 01, 10, 9, 0, 0))
                        {
                            strEstado = "https://nfe.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao4.asmx";
                        }
                        else
                        {
                            strEstado = "https://nfe.sefaz.ce.gov.br/nfe4/services/NFeAutorizacao4?wsdl";
                        }
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.GO: // GOIAS - "https://homolog.sefaz.go.gov.br/nfe/services/NFeAutorizacao4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.go.gov.br/nfe/services/NFeAutorizacao4?wsdl";
                    }
                    else
                    {
                        strEstado = "https://homolog.sefaz.go.gov.br/nfe/services/NFeAutorizacao4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MG: // MINAS GERAIS - "https://hnfe.fazenda.mg.gov.br/nfe2/services/NFeAutorizacao4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.fazenda.mg.gov.br/nfe2/services/NFeAutorizacao4";
                    }
                    else
                    {
                        strEstado = "https://hnfe.fazenda.mg.gov.br/nfe2/services/NFeAutorizacao4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MS: // MATO GROSSO DO SUL - "https://hom.nfe.sefaz.ms.gov.br/ws/NFeAutorizacao4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.ms.gov.br/ws/NFeAutorizacao4";
                    }
                    else
                    {
                        strEstado = "https://hom.nfe.sefaz.ms.gov.br/ws/NFeAutorizacao4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MT: // MATO GROSSO - "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeAutorizacao4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/NfeAutorizacao4?wsdl";
                    }
                    else
                    {
                        strEstado = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeAutorizacao4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.PE: // PERNAMBUCO - "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NFeAutorizacao4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NFeAutorizacao4";
                    }
                    else
                    {
                        strEstado = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NFeAutorizacao4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.PR: // PARANÁ - "https://homologacao.nfe.sefa.pr.gov.br/nfe/NFeAutorizacao4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefa.pr.gov.br/nfe/NFeAutorizacao4?wsdl";
                    }
                    else
                    {
                        strEstado = "https://homologacao.nfe.sefa.pr.gov.br/nfe/NFeAutorizacao4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.SP: // SÃO PAULO - "https://homologacao.nfe.fazenda.sp.gov.br/ws/nfeautorizacao4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.fazenda.sp.gov.br/ws/nfeautorizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://homologacao.nfe.fazenda.sp.gov.br/ws/nfeautorizacao4.asmx";
                    }
                    break;
                // MA has its own case, but its host pair differs from the shared pair of the
                // grouped case. Moving MA into that group would therefore change the address it
                // receives.
                case Tipo_Cod_Estados_IBGE.MA: // MARANHÃO - "https://hom.sefazvirtual.fazenda.gov.br/NFeAutorizacao4/NFeAutorizacao4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://www.sefazvirtual.fazenda.gov.br/NFeAutorizacao4/NFeAutorizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hom.sefazvirtual.fazenda.gov.br/NFeAutorizacao4/NFeAutorizacao4.asmx";
                    }
                    break;
                // Grouped case: every label from RO through DF falls through to one body, so all
                // of them share one production/homologation pair. To add a uf to this group, add
                // another label here. Removing a label without giving that uf its own case makes
                // it return the empty string. Example: uf = RJ with ambiente = Producao returns
                // the shared production address.
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.RR:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.DF:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao4.asmx";
                    }
                    break;

            }
            // The value returned is either the address set by the matched case or the empty
            // string. It is never null.
            return strEstado;
        }
        /// <summary>
        /// Returns the address for fetching the result of an earlier authorization submission. Its
        /// cases match Retorna_URLAutorizacao uf for uf, with the same hosts, the same grouped list
        /// and the same CE time switch; only the service path differs. Both methods should be
        /// changed together when a host or a grouping changes.
        /// </summary>
        public static string Retorna_URLAutorizacaoRetorno(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            // As in the other lookups, a uf with no case here, such as AN, leaves this empty
            // string as the result.
            string strEstado = string.Empty;

            switch (uf)
            {
                case Tipo_Cod_Estados_IBGE.RS: // RIO GRANDE DO SUL - "https://nfe-homologacao.sefazrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefazrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.sefazrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao4.asmx";
                    }
                    break;
                // AM gets its own host pair here, just as it does in the authorization lookup,
                // even though this case has no trailing label.
                case Tipo_Cod_Estados_IBGE.AM:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.am.gov.br/services2/services/NfeRetAutorizacao4";
                    }
                    else
                    {
                        strEstado = "https://homnfe.sefaz.am.gov.br/services2/services/NfeRetAutorizacao4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.BA: // BAHIA - "https://hnfe.sefaz.ba.gov.br/webservices/NFeRetAutorizacao4/NFeRetAutorizacao4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.ba.gov.br/webservices/NFeRetAutorizacao4/NFeRetAutorizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hnfe.sefaz.ba.gov.br/webservices/NFeRetAutorizacao4/NFeRetAutorizacao4.asmx";
                    }
                    break;
                // CE again starts on its own production host and moves to the shared one at the
                // cutoff. Homologation is always the shared address.
                case Tipo_Cod_Estados_IBGE.CE: // CEAR
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        // Same cutoff test as in Retorna_URLAutorizacao. The fixed instant is
                        // written separately in each method, so moving the cutoff means editing
                        // every copy; otherwise different operations would route to different
                        // hosts around that moment.
                        if (System.DateTime.Now > new DateTime(2022, 01, 10, 9, 0, 0))
                        {
                            strEstado = "https://nfe.svrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao4.asmx";
                        }
                        else
                        {
                            strEstado = "https://nfe.sefaz.ce.gov.br/nfe4/services/NFeRetAutorizacao4?wsdl";
                        }
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao4.asmx";
                    }
                    break;
                // GO uses its own host pair for this operation, matching the GO case of the
                // authorization lookup.
                case Tipo_Cod_Estados_IBGE.GO: // GOIAS - "https://homolog.sefaz.go.gov.br/nfe/services/NFeRetAutorizacao4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.go.gov.br/nfe/services/NFeRetAutorizacao4?wsdl";
                    }
                    else
                    {
                        strEstado = @"	https://homolog.sefaz.go.gov.br/nfe/services/NFeRetAutorizacao4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MG: // MINAS GERAIS - "https://hnfe.fazenda.mg.gov.br/nfe2/services/NFeRetAutorizacao4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.fazenda.mg.gov.br/nfe2/services/NFeRetAutorizacao4";
                    }
                    else
                    {
                        strEstado = "https://hnfe.fazenda.mg.gov.br/nfe2/services/NFeRetAutorizacao4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MS: // MATO GROSSO DO SUL - "https://hom.nfe.sefaz.ms.gov.br/ws/NFeRetAutorizacao4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.ms.gov.br/ws/NFeRetAutorizacao4";
                    }
                    else
                    {
                        strEstado = "https://hom.nfe.sefaz.ms.gov.br/ws/NFeRetAutorizacao4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MT: // https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeRetAutorizacao4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/NfeRetAutorizacao4?wsdl";
                    }
                    else
                    {
                        strEstado = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeRetAutorizacao4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.PE: // PERNAMBUCO - "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NFeRetAutorizacao4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NFeRetAutorizacao4";
                    }
                    else
                    {
                        strEstado = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NFeRetAutorizacao4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.PR: // PARANÁ - "https://homologacao.nfe.sefa.pr.gov.br/nfe/NFeRetAutorizacao4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefa.pr.gov.br/nfe/NFeRetAutorizacao4?wsdl";
                    }
                    else
                    {
                        strEstado = "https://homologacao.nfe.sefa.pr.gov.br/nfe/NFeRetAutorizacao4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.SP: // SÃO PAULO - "https://homologacao.nfe.fazenda.sp.gov.br/ws/nferetautorizacao4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.fazenda.sp.gov.br/ws/nferetautorizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://homologacao.nfe.fazenda.sp.gov.br/ws/nferetautorizacao4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MA: // MARANHÃO - "https://hom.sefazvirtual.fazenda.gov.br/NFeRetAutorizacao4/NFeRetAutorizacao4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://www.sefazvirtual.fazenda.gov.br/NFeRetAutorizacao4/NFeRetAutorizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hom.sefazvirtual.fazenda.gov.br/NFeRetAutorizacao4/NFeRetAutorizacao4.asmx";
                    }
                    break;
                // Same grouped list as the authorization lookup. A uf moved into or out of one
                // list should be moved in the other as well, so that submission and result
                // retrieval go to the same host.
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.RR:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.DF:
                    // Same Producao test as the other cases: the shared production address for
                    // Producao, the shared homologation address for anything else.
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.svrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao4.asmx";
                    }
                    break;

            }
            return strEstado;

        }
        /// <summary>
        /// Returns the address for sending events. It has the same per-uf cases, grouped list and
        /// CE time switch as the two lookups above, plus an extra AN case. That makes it the only
        /// regular lookup that answers for AN; every other regular lookup returns the empty string
        /// for AN.
        /// </summary>
        public static string Retorna_URLEvento(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            string strEstado = string.Empty;
            // A uf with no case below still returns the empty initial value, just as in the other
            // lookups.
            switch (uf)
            {
                case Tipo_Cod_Estados_IBGE.RS: // RIO GRANDE DO SUL - "https://nfe-homologacao.sefazrs.rs.gov.br/ws/recepcaoevento/recepcaoevento4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefazrs.rs.gov.br/ws/recepcaoevento/recepcaoevento4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.sefazrs.rs.gov.br/ws/recepcaoevento/recepcaoevento4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.AM: // AMAZONAS - "https://homnfe.sefaz.am.gov.br/services2/services/RecepcaoEvento4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.am.gov.br/services2/services/RecepcaoEvento4";
                    }
                    else
                    {
                        strEstado = "https://homnfe.sefaz.am.gov.br/services2/services/RecepcaoEvento4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.BA: // BAHIA - "https://hnfe.sefaz.ba.gov.br/webservices/NFeRecepcaoEvento4/NFeRecepcaoEvento4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.ba.gov.br/webservices/NFeRecepcaoEvento4/NFeRecepcaoEvento4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hnfe.sefaz.ba.gov.br/webservices/NFeRecepcaoEvento4/NFeRecepcaoEvento4.asmx";
                    }
                    break;
                // CE events follow the same rule as CE authorization: its own production host
                // before the cutoff and the shared host after it.
                case Tipo_Cod_Estados_IBGE.CE: // CEAR
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        // The cutoff instant here must stay equal to the one in the other CE
                        // branches. Otherwise events and authorizations for CE could be sent to
                        // different hosts during the gap.
                        if (System.DateTime.Now > new DateTime(2022, 01, 10, 9, 0, 0))
                        {
                            strEstado = "https://nfe.svrs.rs.gov.br/ws/recepcaoevento/recepcaoevento4.asmx";
                        }
                        else
                        {
                            strEstado = "https://nfe.sefaz.ce.gov.br/nfe4/services/NFeRecepcaoEvento4?wsdl";
                        }
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/recepcaoevento/recepcaoevento4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.GO: // GOIAS - "https://homolog.sefaz.go.gov.br/nfe/services/NFeRecepcaoEvento4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.go.gov.br/nfe/services/NFeRecepcaoEvento4?wsdl";
                    }
                    else
                    {
                        strEstado = @"	https://homolog.sefaz.go.gov.br/nfe/services/NFeRecepcaoEvento4?wsdl";
                    }
                    break;

                case Tipo_Cod_Estados_IBGE.MG: // MINAS GERAIS - "https://hnfe.fazenda.mg.gov.br/nfe2/services/NFeRecepcaoEvento4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.fazenda.mg.gov.br/nfe2/services/NFeRecepcaoEvento4";
                    }
                    else
                    {
                        strEstado = "https://hnfe.fazenda.mg.gov.br/nfe2/services/NFeRecepcaoEvento4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MS: // MATO GROSSO DO SUL - "https://hom.nfe.sefaz.ms.gov.br/ws/NFeRecepcaoEvento4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.ms.gov.br/ws/NFeRecepcaoEvento4";
                    }
                    else
                    {
                        strEstado = "https://hom.nfe.sefaz.ms.gov.br/ws/NFeRecepcaoEvento4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MT: // MATO GROSSO - "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/RecepcaoEvento4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/RecepcaoEvento4?wsdl";
                    }
                    else
                    {
                        strEstado = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/RecepcaoEvento4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.PE: // PERNAMBUCO - "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NFeRecepcaoEvento4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NFeRecepcaoEvento4";
                    }
                    else
                    {
                        strEstado = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NFeRecepcaoEvento4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.PR: // PARANÁ - "https://homologacao.nfe.sefa.pr.gov.br/nfe/NFeRecepcaoEvento4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefa.pr.gov.br/nfe/NFeRecepcaoEvento4?wsdl";
                    }
                    else
                    {
                        strEstado = "https://homologacao.nfe.sefa.pr.gov.br/nfe/NFeRecepcaoEvento4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.SP: // SÃO PAULO - "https://homologacao.nfe.fazenda.sp.gov.br/ws/nferecepcaoevento4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.fazenda.sp.gov.br/ws/nferecepcaoevento4.asmx";
                    }
                    else
                    {
                        strEstado = "https://homologacao.nfe.fazenda.sp.gov.br/ws/nferecepcaoevento4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MA: // MARANHÃO - "https://hom.sefazvirtual.fazenda.gov.br/NFeRecepcaoEvento4/NFeRecepcaoEvento4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://www.sefazvirtual.fazenda.gov.br/NFeRecepcaoEvento4/NFeRecepcaoEvento4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hom.sefazvirtual.fazenda.gov.br/NFeRecepcaoEvento4/NFeRecepcaoEvento4.asmx";
                    }
                    break;
                // Grouped uf values share one event address pair, the same host family that CE
                // reaches after the cutoff.
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.RR:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.DF:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.svrs.rs.gov.br/ws/recepcaoevento/recepcaoevento4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/recepcaoevento/recepcaoevento4.asmx";
                    }
                    break;
                // AN has a separate host pair under a different domain from the per-uf hosts.
                // Because no other method in this class has an AN case, a caller that needs an AN
                // address must use this method specifically. Example: uf = AN with ambiente =
                // Producao returns the production address of this pair, and any other ambiente
                // returns its homologation counterpart.
                case Tipo_Cod_Estados_IBGE.AN:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://www.nfe.fazenda.gov.br/NFeRecepcaoEvento4/NFeRecepcaoEvento4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hom.nfe.fazenda.gov.br/NFeRecepcaoEvento4/NFeRecepcaoEvento4.asmx";
                    }
                    break;


            }
            // The result is empty for any uf outside the listed cases, even though AN is accepted
            // here.
            return strEstado;

        }

        /// <summary>
        /// Returns the consultation address for a uf and ambiente. The final service segment
        /// differs from host to host, so the addresses cannot be built from a common template and
        /// each pair is written out in full. The shape follows the earlier lookups: per-uf pairs,
        /// the CE time switch, and one grouped case.
        /// </summary>
        public static string Retorna_URLConsulta(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            // Stays empty for any uf with no case, AN included.
            string strEstado = string.Empty;

            switch (uf)
            {
                case Tipo_Cod_Estados_IBGE.RS: // RIO GRANDE DO SUL - "https://nfe-homologacao.sefazrs.rs.gov.br/ws/NfeConsulta/NfeConsulta4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefazrs.rs.gov.br/ws/NfeConsulta/NfeConsulta4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.sefazrs.rs.gov.br/ws/NfeConsulta/NfeConsulta4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.AM:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.am.gov.br/services2/services/NfeConsulta4";
                    }
                    else
                    {
                        strEstado = "https://homnfe.sefaz.am.gov.br/services2/services/NfeConsulta4";
                    }
                    break;
                // BA uses its own host with a service segment that differs from the one used by
                // the grouped case's host.
                case Tipo_Cod_Estados_IBGE.BA: // BAHIA - "https://hnfe.sefaz.ba.gov.br/webservices/NFeConsultaProtocolo4/NFeConsultaProtocolo4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.ba.gov.br/webservices/NFeConsultaProtocolo4/NFeConsultaProtocolo4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hnfe.sefaz.ba.gov.br/webservices/NFeConsultaProtocolo4/NFeConsultaProtocolo4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.CE: // CEAR
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        // The cutoff test repeats here, so after the instant CE consultation goes
                        // to the grouped case's shared host, like every other CE operation.
                        if (System.DateTime.Now > new DateTime(2022, 01, 10, 9, 0, 0))
                        {
                            strEstado = "https://nfe.svrs.rs.gov.br/ws/NfeConsulta/NfeConsulta4.asmx";
                        }
                        else
                        {
                            strEstado = "https://nfe.sefaz.ce.gov.br/nfe4/services/NFeConsultaProtocolo4?wsdl";
                        }
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/NfeConsulta/NfeConsulta4.asmx";
                    }
                    break;
                // GO uses its own host pair for consultation, just as it does for the other
                // operations in this region.
                case Tipo_Cod_Estados_IBGE.GO: // GOIAS - "https://homolog.sefaz.go.gov.br/nfe/services/NFeConsultaProtocolo4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.go.gov.br/nfe/services/NFeConsultaProtocolo4?wsdl";
                    }
                    else
                    {
                        strEstado = @"https://homolog.sefaz.go.gov.br/nfe/services/NFeConsultaProtocolo4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MG: // MINAS GERAIS - "https://hnfe.fazenda.mg.gov.br/nfe2/services/NFeConsultaProtocolo4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.fazenda.mg.gov.br/nfe2/services/NFeConsultaProtocolo4";
                    }
                    else
                    {
                        strEstado = "https://hnfe.fazenda.mg.gov.br/nfe2/services/NFeConsultaProtocolo4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MS: // MATO GROSSO DO SUL - "https://hom.nfe.sefaz.ms.gov.br/ws/NFeConsultaProtocolo4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.ms.gov.br/ws/NFeConsultaProtocolo4";
                    }
                    else
                    {
                        strEstado = "https://hom.nfe.sefaz.ms.gov.br/ws/NFeConsultaProtocolo4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MT: // MATO GROSSO - "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeConsulta4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/NfeConsulta4?wsdl";
                    }
                    else
                    {
                        strEstado = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeConsulta4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.PE: // PERNAMBUCO - "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NFeConsultaProtocolo4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NFeConsultaProtocolo4";
                    }
                    else
                    {
                        strEstado = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NFeConsultaProtocolo4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.PR: // PARANÁ - "https://homologacao.nfe.sefa.pr.gov.br/nfe/NFeConsultaProtocolo4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefa.pr.gov.br/nfe/NFeConsultaProtocolo4?wsdl";
                    }
                    else
                    {
                        strEstado = "https://homologacao.nfe.sefa.pr.gov.br/nfe/NFeConsultaProtocolo4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.SP: // SÃO PAULO - "https://homologacao.nfe.fazenda.sp.gov.br/ws/nfeconsultaprotocolo4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.fazenda.sp.gov.br/ws/nfeconsultaprotocolo4.asmx";
                    }
                    else
                    {
                        strEstado = "https://homologacao.nfe.fazenda.sp.gov.br/ws/nfeconsultaprotocolo4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MA: // MARANHÃO - "https://hom.sefazvirtual.fazenda.gov.br/NFeConsultaProtocolo4/NFeConsultaProtocolo4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://www.sefazvirtual.fazenda.gov.br/NFeConsultaProtocolo4/NFeConsultaProtocolo4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hom.sefazvirtual.fazenda.gov.br/NFeConsultaProtocolo4/NFeConsultaProtocolo4.asmx";
                    }
                    break;
                // Grouped uf values share one consultation pair. It is the same shared production
                // address that CE gets after the cutoff.
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.RR:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.DF:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.svrs.rs.gov.br/ws/NfeConsulta/NfeConsulta4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/NfeConsulta/NfeConsulta4.asmx";
                    }
                    break;

            }
            // The result is empty when no case matched.
            return strEstado;

        }
        /// <summary>
        /// Returns the address for number-range invalidation requests, using the same per-uf cases,
        /// grouped list and CE time switch as the other regular lookups. AN has no case here, so it
        /// gets the empty string.
        /// </summary>
        public static string Retorna_URLInutilizacao(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            // Stays empty when uf matches no case.
            string strEstado = string.Empty;

            switch (uf)
            {
                case Tipo_Cod_Estados_IBGE.RS: // RIO GRANDE DO SUL - "https://nfe-homologacao.sefazrs.rs.gov.br/ws/nfeinutilizacao/nfeinutilizacao4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefazrs.rs.gov.br/ws/nfeinutilizacao/nfeinutilizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.sefazrs.rs.gov.br/ws/nfeinutilizacao/nfeinutilizacao4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.AM:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.am.gov.br/services2/services/NfeInutilizacao4";
                    }
                    else
                    {
                        strEstado = "https://homnfe.sefaz.am.gov.br/services2/services/NfeInutilizacao4";
                    }
                    break;
                // BA uses its own host for this operation, matching its other regular cases.
                case Tipo_Cod_Estados_IBGE.BA: // BAHIA - "https://hnfe.sefaz.ba.gov.br/webservices/NFeInutilizacao4/NFeInutilizacao4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.ba.gov.br/webservices/NFeInutilizacao4/NFeInutilizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hnfe.sefaz.ba.gov.br/webservices/NFeInutilizacao4/NFeInutilizacao4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.CE: // CEAR
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        // Same clock-based choice for CE: its own production host before the fixed
                        // instant and the shared production host after it.
                        if (System.DateTime.Now > new DateTime(2022, 01, 10, 9, 0, 0))
                        {
                            strEstado = "https://nfe.svrs.rs.gov.br/ws/nfeinutilizacao/nfeinutilizacao4.asmx";
                        }
                        else
                        {
                            strEstado = "https://nfe.sefaz.ce.gov.br/nfe4/services/NFeInutilizacao4?wsdl";
                        }
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/nfeinutilizacao/nfeinutilizacao4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.GO: // GOIAS - "https://homolog.sefaz.go.gov.br/nfe/services/NFeInutilizacao4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.go.gov.br/nfe/services/NFeInutilizacao4?wsdl";
                    }
                    else
                    {
                        strEstado = @"https://homolog.sefaz.go.gov.br/nfe/services/NFeInutilizacao4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MG: // MINAS GERAIS - "https://hnfe.fazenda.mg.gov.br/nfe2/services/NFeInutilizacao4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.fazenda.mg.gov.br/nfe2/services/NFeInutilizacao4";
                    }
                    else
                    {
                        strEstado = "https://hnfe.fazenda.mg.gov.br/nfe2/services/NFeInutilizacao4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MS: // MATO GROSSO DO SUL - "https://hom.nfe.sefaz.ms.gov.br/ws/NFeInutilizacao4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.ms.gov.br/ws/NFeInutilizacao4";
                    }
                    else
                    {
                        strEstado = "https://hom.nfe.sefaz.ms.gov.br/ws/NFeInutilizacao4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MT: // MATO GROSSO - "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeInutilizacao4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/NfeInutilizacao4?wsdl";
                    }
                    else
                    {
                        strEstado = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeInutilizacao4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.PE: // PERNAMBUCO - "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NFeInutilizacao4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NFeInutilizacao4";
                    }
                    else
                    {
                        strEstado = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NFeInutilizacao4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.PR: // PARANÁ - "https://homologacao.nfe.sefa.pr.gov.br/nfe/NFeInutilizacao4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefa.pr.gov.br/nfe/NFeInutilizacao4?wsdl";
                    }
                    else
                    {
                        strEstado = "https://homologacao.nfe.sefa.pr.gov.br/nfe/NFeInutilizacao4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.SP: // SÃO PAULO - "https://homologacao.nfe.fazenda.sp.gov.br/ws/nfeinutilizacao4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.fazenda.sp.gov.br/ws/nfeinutilizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://homologacao.nfe.fazenda.sp.gov.br/ws/nfeinutilizacao4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MA: // MARANHÃO - "https://hom.sefazvirtual.fazenda.gov.br/NFeInutilizacao4/NFeInutilizacao4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://www.sefazvirtual.fazenda.gov.br/NFeInutilizacao4/NFeInutilizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hom.sefazvirtual.fazenda.gov.br/NFeInutilizacao4/NFeInutilizacao4.asmx";
                    }
                    break;
                // Grouped uf values share one address pair for this operation. The list matches
                // the other regular lookups' groups label for label.
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.RR:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.DF:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.svrs.rs.gov.br/ws/nfeinutilizacao/nfeinutilizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/nfeinutilizacao/nfeinutilizacao4.asmx";
                    }
                    break;

            }
            // The result is empty when no case matched.
            return strEstado;

        }
        /// <summary>
        /// Returns the service-status address under the method name Retorna_URConsultaStatus. Its
        /// routing matches the other regular lookups: per-uf pairs, the CE clock switch, a grouped
        /// case, and an empty result for unlisted values such as AN.
        /// </summary>
        public static string Retorna_URConsultaStatus(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            // Stays empty for unlisted uf values.
            string strEstado = string.Empty;
            switch (uf)
            {

                case Tipo_Cod_Estados_IBGE.RS: // RIO GRANDE DO SUL - "https://nfe-homologacao.sefazrs.rs.gov.br/ws/NfeStatusServico/NfeStatusServico4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefazrs.rs.gov.br/ws/NfeStatusServico/NfeStatusServico4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.sefazrs.rs.gov.br/ws/NfeStatusServico/NfeStatusServico4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.AM:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.am.gov.br/services2/services/NfeStatusServico4";
                    }
                    else
                    {
                        strEstado = "https://homnfe.sefaz.am.gov.br/services2/services/NfeStatusServico4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.BA: // BAHIA - "https://hnfe.sefaz.ba.gov.br/webservices/NFeStatusServico4/NFeStatusServico4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.ba.gov.br/webservices/NFeStatusServico4/NFeStatusServico4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hnfe.sefaz.ba.gov.br/webservices/NFeStatusServico4/NFeStatusServico4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.CE: // CEAR
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        // The CE cutoff is applied here too. A status check made just before the
                        // instant queries the CE host, and one made just after queries the shared
                        // host.
                        if (System.DateTime.Now > new DateTime(2022, 01, 10, 9, 0, 0))
                        {
                            strEstado = "https://nfe.svrs.rs.gov.br/ws/NfeStatusServico/NfeStatusServico4.asmx";
                        }
                        else
                        {
                            strEstado = "https://nfe.sefaz.ce.gov.br/nfe4/services/NFeStatusServico4?wsdl";
                        }
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/NfeStatusServico/NfeStatusServico4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.GO: // GOIAS - "https://homolog.sefaz.go.gov.br/nfe/services/NFeStatusServico4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.go.gov.br/nfe/services/NFeStatusServico4?wsdl";
                    }
                    else
                    {
                        strEstado = @"https://homolog.sefaz.go.gov.br/nfe/services/NFeStatusServico4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MG: // MINAS GERAIS - "https://hnfe.fazenda.mg.gov.br/nfe2/services/NFeStatusServico4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.fazenda.mg.gov.br/nfe2/services/NFeStatusServico4";
                    }
                    else
                    {
                        strEstado = "https://hnfe.fazenda.mg.gov.br/nfe2/services/NFeStatusServico4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MS: // MATO GROSSO DO SUL - "https://hom.nfe.sefaz.ms.gov.br/ws/NFeStatusServico4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.ms.gov.br/ws/NFeStatusServico4";
                    }
                    else
                    {
                        strEstado = "https://hom.nfe.sefaz.ms.gov.br/ws/NFeStatusServico4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.MT: // MATO GROSSO - "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeStatusServico4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/NfeStatusServico4?wsdl";
                    }
                    else
                    {
                        strEstado = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeStatusServico4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.PE: // PERNAMBUCO - "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NFeStatusServico4";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NFeStatusServico4";
                    }
                    else
                    {
                        strEstado = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NFeStatusServico4";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.PR: // PARANÁ - "https://homologacao.nfe.sefa.pr.gov.br/nfe/NFeStatusServico4?wsdl";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.sefa.pr.gov.br/nfe/NFeStatusServico4?wsdl";
                    }
                    else
                    {
                        strEstado = "https://homologacao.nfe.sefa.pr.gov.br/nfe/NFeStatusServico4?wsdl";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.SP: // SÃO PAULO - "https://homologacao.nfe.fazenda.sp.gov.br/ws/nfestatusservico4.asmx";
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.fazenda.sp.gov.br/ws/nfestatusservico4.asmx";
                    }
                    else
                    {
                        strEstado = "https://homologacao.nfe.fazenda.sp.gov.br/ws/nfestatusservico4.asmx";
                    }
                    break;
                // MA's status pair lives on the same host family as MA's other operations, which
                // is separate from the grouped case's host.
                case Tipo_Cod_Estados_IBGE.MA: // MARANHÃO
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://www.sefazvirtual.fazenda.gov.br/NFeStatusServico4/NFeStatusServico4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hom.sefazvirtual.fazenda.gov.br/NFeStatusServico4/NFeStatusServico4.asmx";
                    }
                    break;
                // Grouped uf values share one status pair, so a status result here applies to
                // every uf in this list.
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.RR:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.DF:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.svrs.rs.gov.br/ws/NfeStatusServico/NfeStatusServico4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/NfeStatusServico/NfeStatusServico4.asmx";
                    }
                    break;

            }
            // The result is empty when no case matched.
            return strEstado;

        }

        /// <summary>
        /// Returns the taxpayer-registry consultation address. For every uf with its own case, the
        /// address is fixed and ambiente is never tested, so a homologation call receives the same
        /// address as a production call. Only the grouped case chooses by ambiente. Example: uf =
        /// BA with a homologation ambiente still returns the single BA address.
        /// </summary>
        public static string Retorna_URLConsultaCadastro(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            // Stays empty for AN and any other uf without a case.
            string strEstado = string.Empty;
            switch (uf)
            {


                // Unlike the other regular lookups, the RS case here has one address for both
                // ambiente values.
                case Tipo_Cod_Estados_IBGE.RS: // RIO GRANDE DO SUL
                    strEstado = "https://cad.sefazrs.rs.gov.br/ws/cadconsultacadastro/cadconsultacadastro2.asmx";
                    break;
                case Tipo_Cod_Estados_IBGE.AM:
                    strEstado = "https://nfe.sefaz.am.gov.br/services2/services/cadconsultacadastro2";
                    break;
                case Tipo_Cod_Estados_IBGE.BA: // BAHIA
                    strEstado = "https://nfe.sefaz.ba.gov.br/webservices/nfenw/CadConsultaCadastro2.asmx";
                    break;
                // CE has no clock test in this method. It always returns its own fixed address, so
                // the cutoff used elsewhere does not affect registry queries.
                case Tipo_Cod_Estados_IBGE.CE: // CEAR
                    strEstado = "https://nfe.sefaz.ce.gov.br/nfe2/services/CadConsultaCadastro2?wsdl";
                    break;
                case Tipo_Cod_Estados_IBGE.GO: // GOIAS
                    strEstado = "https://nfe.sefaz.go.gov.br/nfe/services/v2/CadConsultaCadastro2?wsdl";
                    break;
                case Tipo_Cod_Estados_IBGE.MG: // MINAS GERAIS
                    strEstado = "https://nfe.fazenda.mg.gov.br/nfe2/services/cadconsultacadastro2";
                    break;
                // MA's registry address is on a host different from the one MA uses in the other
                // regular lookups.
                case Tipo_Cod_Estados_IBGE.MA: // MARANHÃO
                    strEstado = "https://sistemas.sefaz.ma.gov.br/wscadastro/CadConsultaCadastro2?wsdl";
                    break;
                case Tipo_Cod_Estados_IBGE.MS: // MATO GROSSO DO SUL
                    strEstado = "https://nfe.fazenda.ms.gov.br/producao/services2/CadConsultaCadastro2";
                    break;
                case Tipo_Cod_Estados_IBGE.MT: // MATO GROSSO
                    strEstado = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/CadConsultaCadastro2?wsdl";
                    break;
                case Tipo_Cod_Estados_IBGE.PE: // PERNAMBUCO
                    strEstado = "https://nfe.sefaz.pe.gov.br/nfe-service/services/CadConsultaCadastro2";
                    break;
                case Tipo_Cod_Estados_IBGE.PR: // PARANÁ
                    strEstado = "https://nfe2.fazenda.pr.gov.br/nfe/CadConsultaCadastro2?wsdl";
                    break;
                case Tipo_Cod_Estados_IBGE.SP: // SÃO PAULO
                    strEstado = "https://nfe.fazenda.sp.gov.br/nfeweb/services/cadconsultacadastro2.asmx";
                    break;
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.RR:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.DF:
                    // The only ambiente test in this method. Grouped uf values therefore get a
                    // homologation address when ambiente is not Producao, while every per-uf case
                    // above ignores ambiente.
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://cad.svrs.rs.gov.br/ws/cadconsultacadastro/cadconsultacadastro2.asmx";
                    }
                    else
                    {
                        strEstado = "https://cad-homologacao.svrs.rs.gov.br/ws/cadconsultacadastro/cadconsultacadastro2.asmx";
                    }
                    break;

            }
            // The result is empty when no case matched.
            return strEstado;

        }

        /// <summary>
        /// Returns one of two fixed addresses chosen by ambiente. Every uf, including values that
        /// other lookups answer with an empty string, gets a non-empty result here.
        /// </summary>
        public static string Retorna_URLConsultaNFeDestinada(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            // Producao selects the first address; any other ambiente selects the second.
            string urlWSDL = (ambiente == Tipo_AmbienteNFe.Producao ? "https://www1.nfe.fazenda.gov.br/NFeDistribuicaoDFe/NFeDistribuicaoDFe.asmx" : "https://hom.nfe.fazenda.gov.br/NFeDistribuicaoDFe/NFeDistribuicaoDFe.asmx");                        
            return urlWSDL;
        }

        /// <summary>
        /// Returns the same pair of addresses as Retorna_URLConsultaNFeDestinada. The strings are
        /// written separately in each method, so changing one method's address leaves the other
        /// unchanged.
        /// </summary>
        public static string Retorna_URLDownloadNFe(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            // Same ternary as in Retorna_URLConsultaNFeDestinada: Producao gets the first address,
            // anything else gets the second.
            string urlWSDL = (ambiente == Tipo_AmbienteNFe.Producao ? "https://www1.nfe.fazenda.gov.br/NFeDistribuicaoDFe/NFeDistribuicaoDFe.asmx" : "https://hom.nfe.fazenda.gov.br/NFeDistribuicaoDFe/NFeDistribuicaoDFe.asmx");
            return urlWSDL;
        }
        #endregion

        #region Contigencia AN
        /// <summary>
        /// Contingency routing for authorization. The first group, which includes RS, SP and MG,
        /// goes to a dedicated contingency pair, even though those three use their own hosts in the
        /// regular lookups. The second group, whose regular lookups all use per-uf hosts, goes to
        /// the shared pair that the grouped uf values use in Retorna_URLAutorizacao. There is no
        /// clock test here; CE is simply in the second group. Example: uf = BA with ambiente =
        /// Producao returns the same string the regular lookup returns for RJ.
        /// </summary>
        public static string Retorna_Cont_URLAutorizacao(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            // Stays empty for any uf outside both case lists.
            string strEstado = string.Empty;
            // RR and AN have no label in either group of this switch, so they leave the empty
            // string. The same holds in every Cont method below.
            switch (uf)
            {
                // First group: every label from here through DF falls through to the dedicated
                // contingency pair.
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.MG:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SP:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.RS:
                case Tipo_Cod_Estados_IBGE.DF:
                    // As elsewhere, only Producao selects the production address and every other
                    // ambiente selects homologation.
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://www.svc.fazenda.gov.br/NFeAutorizacao4/NFeAutorizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hom.svc.fazenda.gov.br/NFeAutorizacao4/NFeAutorizacao4.asmx";
                    }
                    break;
                // Second group: these labels fall through to the shared pair. That pair is the
                // regular destination of the grouped uf values, which are routed to the dedicated
                // pair in this method.
                case Tipo_Cod_Estados_IBGE.AM:
                case Tipo_Cod_Estados_IBGE.MA:
                case Tipo_Cod_Estados_IBGE.CE:
                case Tipo_Cod_Estados_IBGE.PE:
                case Tipo_Cod_Estados_IBGE.BA:
                case Tipo_Cod_Estados_IBGE.PR:
                case Tipo_Cod_Estados_IBGE.MS:
                case Tipo_Cod_Estados_IBGE.MT:
                case Tipo_Cod_Estados_IBGE.GO:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao4.asmx";
                    }
                    break;
            }
            // The result is empty when uf is in neither group.
            return strEstado;
        }

        /// <summary>
        /// Contingency routing for fetching authorization results. It uses the same two groups as
        /// Retorna_Cont_URLAutorizacao, so a submission and its result query go to the same host
        /// family. The first group goes to the dedicated pair and the second to the shared pair.
        /// </summary>
        public static string Retorna_Cont_URLAutorizacaoRetorno(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            string strEstado = string.Empty;
            // RR and AN are absent from both groups, so the result stays empty for them.
            switch (uf)
            {
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.MG:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SP:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.RS:
                case Tipo_Cod_Estados_IBGE.DF:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://www.svc.fazenda.gov.br/NFeRetAutorizacao4/NFeRetAutorizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hom.svc.fazenda.gov.br/NFeRetAutorizacao4/NFeRetAutorizacao4.asmx";
                    }
                    break;
                // Second group, identical to the one in Retorna_Cont_URLAutorizacao. Changes to
                // one list should be repeated in the other.
                case Tipo_Cod_Estados_IBGE.AM:
                case Tipo_Cod_Estados_IBGE.MA:
                case Tipo_Cod_Estados_IBGE.CE:
                case Tipo_Cod_Estados_IBGE.PE:
                case Tipo_Cod_Estados_IBGE.BA:
                case Tipo_Cod_Estados_IBGE.PR:
                case Tipo_Cod_Estados_IBGE.MS:
                case Tipo_Cod_Estados_IBGE.MT:
                case Tipo_Cod_Estados_IBGE.GO:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.svrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao4.asmx";
                    }
                    break;
            }

            // The result is empty for a uf in neither group.
            return strEstado;
        }

        /// <summary>
        /// Contingency routing for events. Unlike Retorna_URLEvento, there is no AN case here, so
        /// AN gets the empty string. The two groups match the other Cont methods, with the first
        /// going to the dedicated pair and the second to the shared event pair.
        /// </summary>
        public static string Retorna_Cont_URLEvento(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            string strEstado = string.Empty;
            // A uf outside both lists, RR included, leaves the empty string.
            switch (uf)
            {
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.MG:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SP:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.RS:
                case Tipo_Cod_Estados_IBGE.DF:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://www.svc.fazenda.gov.br/NFeRecepcaoEvento4/NFeRecepcaoEvento4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hom.svc.fazenda.gov.br/NFeRecepcaoEvento4/NFeRecepcaoEvento4.asmx";
                    }
                    break;
                // Second group: shared event address, the same one the grouped uf values get from
                // Retorna_URLEvento.
                case Tipo_Cod_Estados_IBGE.AM:
                case Tipo_Cod_Estados_IBGE.MA:
                case Tipo_Cod_Estados_IBGE.CE:
                case Tipo_Cod_Estados_IBGE.PE:
                case Tipo_Cod_Estados_IBGE.BA:
                case Tipo_Cod_Estados_IBGE.PR:
                case Tipo_Cod_Estados_IBGE.MS:
                case Tipo_Cod_Estados_IBGE.MT:
                case Tipo_Cod_Estados_IBGE.GO:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.svrs.rs.gov.br/ws/recepcaoevento/recepcaoevento4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/recepcaoevento/recepcaoevento4.asmx";
                    }
                    break;
            }

            // The result is empty for a uf in neither group.
            return strEstado;
        }

        /// <summary>
        /// Contingency routing for consultation, with the same two groups: the dedicated pair for
        /// the first group and the shared consultation pair for the second.
        /// </summary>
        public static string Retorna_Cont_URLConsulta(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            string strEstado = string.Empty;
            // RR and AN are not listed, so they return the empty string.
            switch (uf)
            {
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.MG:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SP:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.RS:
                case Tipo_Cod_Estados_IBGE.DF:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://www.svc.fazenda.gov.br/NFeConsultaProtocolo4/NFeConsultaProtocolo4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hom.svc.fazenda.gov.br/NFeConsultaProtocolo4/NFeConsultaProtocolo4.asmx";
                    }
                    break;
                // Second group: shared consultation address, matching the grouped case of
                // Retorna_URLConsulta.
                case Tipo_Cod_Estados_IBGE.AM:
                case Tipo_Cod_Estados_IBGE.MA:
                case Tipo_Cod_Estados_IBGE.CE:
                case Tipo_Cod_Estados_IBGE.PE:
                case Tipo_Cod_Estados_IBGE.BA:
                case Tipo_Cod_Estados_IBGE.PR:
                case Tipo_Cod_Estados_IBGE.MS:
                case Tipo_Cod_Estados_IBGE.MT:
                case Tipo_Cod_Estados_IBGE.GO:
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://nfe.svrs.rs.gov.br/ws/NfeConsulta/NfeConsulta4.asmx";
                    }
                    else
                    {
                        strEstado = "https://nfe-homologacao.svrs.rs.gov.br/ws/NfeConsulta/NfeConsulta4.asmx";
                    }
                    break;
            }

            // The result is empty for a uf in neither group.
            return strEstado;
        }
        /// <summary>
        /// Contingency routing for number-range invalidation. Only the first group receives an
        /// address. The second group is assigned the empty string explicitly, so for those uf
        /// values the result looks exactly like an unsupported uf. Example: uf = PE with any
        /// ambiente returns the empty string, while uf = SP with Producao returns the dedicated
        /// production address.
        /// </summary>
        public static string Retorna_Cont_URLInutilizacao(Tipo_Cod_Estados_IBGE uf, Tipo_AmbienteNFe ambiente)
        {
            string strEstado = string.Empty;
            // RR and AN are unlisted and return the empty string, the same as the second group.
            switch (uf)
            {
                case Tipo_Cod_Estados_IBGE.RO:
                case Tipo_Cod_Estados_IBGE.AC:
                case Tipo_Cod_Estados_IBGE.PA:
                case Tipo_Cod_Estados_IBGE.AP:
                case Tipo_Cod_Estados_IBGE.TO:
                case Tipo_Cod_Estados_IBGE.PI:
                case Tipo_Cod_Estados_IBGE.RN:
                case Tipo_Cod_Estados_IBGE.PB:
                case Tipo_Cod_Estados_IBGE.AL:
                case Tipo_Cod_Estados_IBGE.SE:
                case Tipo_Cod_Estados_IBGE.MG:
                case Tipo_Cod_Estados_IBGE.ES:
                case Tipo_Cod_Estados_IBGE.RJ:
                case Tipo_Cod_Estados_IBGE.SP:
                case Tipo_Cod_Estados_IBGE.SC:
                case Tipo_Cod_Estados_IBGE.RS:
                case Tipo_Cod_Estados_IBGE.DF:
                    // The Producao test chooses between the dedicated production and homologation
                    // invalidation addresses for the first group.
                    if (ambiente == Tipo_AmbienteNFe.Producao)
                    {
                        strEstado = "https://www.svc.fazenda.gov.br/NFeInutilizacao4/NFeInutilizacao4.asmx";
                    }
                    else
                    {
                        strEstado = "https://hom.svc.fazenda.gov.br/NFeInutilizacao4/NFeInutilizacao4.asmx";
                    }
                    break;
                case Tipo_Cod_Estados_IBGE.AM:
                case Tipo_Cod_Estados_IBGE.MA:
                case Tipo_Cod_Estados_IBGE.CE:
                case Tipo_Cod_Estados_IBGE.PE:
                case Tipo_Cod_Estados_IBGE.BA:
                case Tipo_Cod_Estados_IBGE.PR:
                case Tipo_Cod_Estados_IBGE.MS:
                case Tipo_Cod_Estados_IBGE.MT:
                case Tipo_Cod_Estados_IBGE.GO:
                    // Writing the empty string explicitly gives the same result as having no case
                    // at all. Callers cannot tell from the return value whether the uf is in this
                    // group or unlisted.
                    strEstado = string.Empty;
                    break;
            }
            // The result is either the dedicated contingency address or the empty string.
            return strEstado;
        }
        #endregion
    }
}
