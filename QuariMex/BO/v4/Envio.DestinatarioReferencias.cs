/*
 * Builds parts of the v4 NF-e schema object from a persisted NFe entity: the recipient block, the
 * authorized-XML parties, the referenced documents, and the pickup and delivery locations. Each
 * method reads fields of the entity, or rows linked to it through the NHibernate Session, and
 * returns a filled schema object or null when there is nothing to emit. The referenced-document
 * builder hands each row to one of three helpers, chosen by the row's document model code. Choice
 * elements are set in pairs: Item holds the value and ItemElementName names the schema element it
 * becomes.
 */
namespace QuariMex.BO.v4
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using NHibernate;
    using NHibernate.Linq;
    using SelreNex.Dominio.Entidades;
    using SelreNex.Dominio.Util;
    using Schemas.v4.leiauteNFe_v4;

    public partial class Envio
    {
        /// <summary>
        /// Returns one entry for each linked NFe_Autorizado_Xml row that has a CNPJ or CPF. CNPJ is
        /// preferred when both are present, and rows with neither are skipped.
        /// </summary>
        private TNFeInfNFeAutXML[] CriarTag_TNFeInfNFeAutXML(NFe nfe)
        {
            // The query is deferred and only runs against the database when the foreach below
            // enumerates it.
            var query = Session.Query<NFe_Autorizado_Xml>().Where(x => x.NFe == nfe);
        
            IList<TNFeInfNFeAutXML> lstAutXml = new List<TNFeInfNFeAutXML>();
            TNFeInfNFeAutXML autxml;

            foreach (var xml in query)
            {
                autxml = new TNFeInfNFeAutXML();

                if (!String.IsNullOrEmpty(xml.CNPJ))
                {
                    autxml.Item = xml.CNPJ;
                    autxml.ItemElementName = ItemChoiceType5.CNPJ;

                    lstAutXml.Add(autxml);
                }
                else if (!String.IsNullOrEmpty(xml.CPF))
                {
                    autxml.Item = xml.CPF;
                    autxml.ItemElementName = ItemChoiceType5.CPF;

                    lstAutXml.Add(autxml);
                }
            }
            
            // For example, three rows where one lacks both documents give a two-element array.
            // Zero qualifying rows give null instead of an empty array.
            TNFeInfNFeAutXML[] tNFeInfNFeAutXML = lstAutXml.Count() > 0 ? lstAutXml.ToArray() : null;

            return tNFeInfNFeAutXML;
        }

        /// <summary>
        /// Returns null when the recipient has no CPF, CNPJ or foreign id. Otherwise the identifier
        /// is taken in the order CNPJ, CPF, foreign id. The address block is added only when
        /// street, number, city and UF are all filled.
        /// </summary>
        private TNFeInfNFeDest CriarTag_TNFeInfNFeDest(NFe nfe, TAmb amb)
        {
            if (String.IsNullOrEmpty(nfe.Dest_CPF) && String.IsNullOrEmpty(nfe.Dest_CNPJ) && String.IsNullOrEmpty(nfe.Dest_IdEstrangeiro))
                return null;

            bool blnDestExterior = false;

            // Only the exact, case-sensitive "EX" sets the flag. The flag later keeps IE out of
            // the element.
            if (nfe.Dest_SiglaUF != null)
                blnDestExterior = nfe.Dest_SiglaUF.Equals("EX");

            var oTNFeInfNFeDest = new TNFeInfNFeDest();

            if (!String.IsNullOrEmpty(nfe.Dest_CNPJ))
            {
                oTNFeInfNFeDest.ItemElementName = ItemChoiceType3.CNPJ;
                // Left-pads with zeros to a fixed width, so "123" becomes "00000000000123". CPF
                // below is padded the same way to 11 digits.
                oTNFeInfNFeDest.Item = nfe.Dest_CNPJ.ToString().PadLeft(14, '0');
            }
            else if (!String.IsNullOrEmpty(nfe.Dest_CPF))
            {
                oTNFeInfNFeDest.ItemElementName = ItemChoiceType3.CPF;
                oTNFeInfNFeDest.Item = nfe.Dest_CPF.ToString().PadLeft(11, '0');
            }
            else if (!String.IsNullOrEmpty(nfe.Dest_IdEstrangeiro))
            {
                oTNFeInfNFeDest.ItemElementName = ItemChoiceType3.idEstrangeiro;
                oTNFeInfNFeDest.Item = nfe.Dest_IdEstrangeiro;
            }
            
            oTNFeInfNFeDest.xNome = ValidarCampo.ValidarString(nfe.Dest_NomeRazaoSocial, 60);

            //Em ambiente de homologação, essa tag deve conter: NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL.
            if (amb == TAmb.Item2) oTNFeInfNFeDest.xNome = "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL";

            // A zero indicator is replaced by 9 and written back onto the entity itself, so the
            // caller's NFe object also holds 9 afterwards.
            nfe.Dest_IndicadorIE = nfe.Dest_IndicadorIE == 0 ? 9 : nfe.Dest_IndicadorIE;

            // The indicator becomes an enum member name, so 1 gives "Item1". A value with no
            // matching member makes Enum.Parse throw ArgumentException.
            string ieDest = string.Format("Item{0}", nfe.Dest_IndicadorIE);

            oTNFeInfNFeDest.indIEDest = (TNFeInfNFeDestIndIEDest)Enum.Parse(typeof(TNFeInfNFeDestIndIEDest), ieDest);
            oTNFeInfNFeDest.ISUF = ValidarCampo.ValidarString(nfe.Dest_Suframa, 9);

            string nro_IE = Texto.RemoverCaracteresNaoNumericos(nfe.Dest_InscricaoEstadual);

            // IE is emitted only when all three hold: digits remain after stripping, the UF is not
            // "EX", and the document model is "55".
            if (!String.IsNullOrEmpty(nro_IE) && !blnDestExterior && nfe.Ide_ModeloDocumento == "55")
                oTNFeInfNFeDest.IE = nro_IE;

            oTNFeInfNFeDest.IM = String.IsNullOrEmpty(nfe.Dest_InscricaoMunicipal) ? null : nfe.Dest_InscricaoMunicipal;

            if (!String.IsNullOrEmpty(nfe.Dest_Email))
                oTNFeInfNFeDest.email = nfe.Dest_Email.Trim();

            // destinatario
            if (!String.IsNullOrEmpty(nfe.Dest_Logradouro) &&
                !String.IsNullOrEmpty(nfe.Dest_Numero) &&
                !String.IsNullOrEmpty(nfe.Dest_NomeMunicipio) &&
                !String.IsNullOrEmpty(nfe.Dest_SiglaUF))
            {
                var enderDest = oTNFeInfNFeDest.enderDest = new TEndereco();
                enderDest.xLgr = ValidarCampo.ValidarString(nfe.Dest_Logradouro, 0);
                enderDest.nro = String.IsNullOrEmpty(nfe.Dest_Numero) ? null : nfe.Dest_Numero.Trim();

                enderDest.xBairro = String.IsNullOrEmpty(nfe.Dest_Bairro) ? "" : ValidarCampo.ValidarString(nfe.Dest_Bairro, 0);
                if (!String.IsNullOrEmpty(nfe.Dest_Complemento))
                    enderDest.xCpl = ValidarCampo.ValidarString(nfe.Dest_Complemento, 0);

                enderDest.cMun = nfe.Dest_CodMunicipio.ToString();
                enderDest.xMun = ValidarCampo.ValidarString(nfe.Dest_NomeMunicipio, 0);

                // Dest_SiglaUF must match a TUf member name exactly, or Enum.Parse throws.
                var uf = (TUf)Enum.Parse(typeof(TUf), nfe.Dest_SiglaUF);
                enderDest.UF = uf;

                enderDest.CEP = ValidarCampo.ValidarString(nfe.Dest_CEP, 0);
                enderDest.cPais = nfe.Dest_CodPais.ToString();
                enderDest.xPais = ValidarCampo.ValidarString(nfe.Dest_NomePais, 0);

                // The phone is the validated DDD text followed directly by the validated number,
                // with no separator. A DDD of zero or less is left out.
                var strTelefone = new StringBuilder();

                if (nfe.Dest_DDD > 0)
                    strTelefone.Append(ValidarCampo.ValidarString(nfe.Dest_DDD.ToString(), 0));

                if (!String.IsNullOrEmpty(nfe.Dest_Telefone))
                    strTelefone.Append(ValidarCampo.ValidarString(nfe.Dest_Telefone, 0));

                // With neither part present, fone stays null.
                enderDest.fone = strTelefone.Length > 0 ? strTelefone.ToString() : null;
            }

            return oTNFeInfNFeDest;
        }

        /// <summary>
        /// Builds one NFref entry for each NFe_Referenciada row linked to the document. Returns
        /// null when there are no rows.
        /// </summary>
        private TNFeInfNFeIdeNFref[] CriarTag_TNFeInfNFeIdeNFref(NFe nfe)
        {
            var lstNfeReferenciada = Session.Query<NFe_Referenciada>().Where(x => x.NFe == nfe);
            
            List<TNFeInfNFeIdeNFref> lstNFReferenciada = new List<TNFeInfNFeIdeNFref>();
            TNFeInfNFeIdeNFref nfReferenciada;

            foreach (var nfeRef in lstNfeReferenciada)
            {
                nfReferenciada = new TNFeInfNFeIdeNFref();

                // An access key first sets a refNFe choice. If the row's model code also matches a
                // switch case below, the model-specific choice overwrites it.
                if (!String.IsNullOrEmpty(nfeRef.ChaveAcessoNFReferenciada))
                {
                    var refNFE = nfeRef.ChaveAcessoNFReferenciada;
                    nfReferenciada.Item = refNFE;
                    nfReferenciada.ItemElementName = ItemChoiceType1.refNFe;
                }

                // Lowercasing lets "2B" and "2b" reach the same case. A null or empty model gives
                // String.Empty, which matches no case.
                string modeloDocFiscalReferenciado = !String.IsNullOrEmpty(nfeRef.ModeloDocumentoFiscal) ? nfeRef.ModeloDocumentoFiscal.ToLower() : String.Empty;

                switch (modeloDocFiscalReferenciado)
                {
                    case "1a":
                        nfReferenciada.Item = CriarTag_RefNF(nfeRef);
                        nfReferenciada.ItemElementName = ItemChoiceType1.refNF;
                        break;

                    case "01":
                    case "04":
                        nfReferenciada.Item = CriarTag_RefNFP(nfeRef);
                        nfReferenciada.ItemElementName = ItemChoiceType1.refNFP;
                        break;

                    case "2b":
                    case "2c":
                    case "2d":
                        nfReferenciada.Item = CriarTag_RefEcf(nfeRef);
                        nfReferenciada.ItemElementName = ItemChoiceType1.refECF;
                        break;
                }

                // The entry is added whichever branch was taken above.
                lstNFReferenciada.Add(nfReferenciada);
            }

            TNFeInfNFeIdeNFref[] tNFeInfNFeIdeNFref = (lstNFReferenciada.Count > 0) ? lstNFReferenciada.ToArray() : null;
            
            return tNFeInfNFeIdeNFref;

        }

        /// <summary>
        /// The model is uppercased to form the enum name, so "2b" becomes "Item2B". The model must
        /// therefore match a member of the ECF model enum, or Enum.Parse throws.
        /// </summary>
        private object CriarTag_RefEcf(NFe_Referenciada nfeRef)
        {
            var refECF = new TNFeInfNFeIdeNFrefRefECF();

            string refECFModelo = string.Format("Item{0}", nfeRef.ModeloDocumentoFiscal.ToUpper());
            refECF.mod = (TNFeInfNFeIdeNFrefRefECFMod)Enum.Parse(typeof(TNFeInfNFeIdeNFrefRefECFMod), refECFModelo);

            refECF.nECF = nfeRef.NumeroSeqECF.ToString();
            refECF.nCOO = nfeRef.NumeroCOO.ToString();

            return refECF;
        }

        /// <summary>
        /// The model is set to Item01 whatever the row holds; this method is reached from the "1a"
        /// case.
        /// </summary>
        private object CriarTag_RefNF(NFe_Referenciada nfeRef)
        {
            var refNF = new TNFeInfNFeIdeNFrefRefNF();
            refNF.mod = TNFeInfNFeIdeNFrefRefNFMod.Item01;

            DateTime dtEmissao;
            // The year-month text is first read strictly as yyMM with the invariant culture, then
            // by a general parse in the current culture. If both fail, the current date is used. A
            // value that parses as yyMM is written back unchanged by the next line.
            dtEmissao = DateTime.TryParseExact(nfeRef.AnoMesEmissao, "yyMM", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dtEmissao) || DateTime.TryParse(nfeRef.AnoMesEmissao, out dtEmissao) ? dtEmissao : DateTime.Now;

            refNF.AAMM = dtEmissao.ToString("yyMM");
            refNF.CNPJ = nfeRef.CNPJ_CPF;

            // CodUFEmitente forms the enum name, so code N gives "ItemN". A code with no matching
            // member makes Enum.Parse throw.
            var keyCUF = string.Format("Item{0}", nfeRef.CodUFEmitente);
            refNF.cUF = (TCodUfIBGE) Enum.Parse(typeof (TCodUfIBGE), keyCUF);
            refNF.nNF = nfeRef.NumeroNF == null ? "" : nfeRef.NumeroNF.ToString();
            refNF.serie = nfeRef.Serie == null ? "" : nfeRef.Serie.ToString();

            return refNF;
        }

        /// <summary>
        /// Unlike CriarTag_RefEcf, this method uses the model code without changing its case, so
        /// "01" becomes "Item01" and "04" becomes "Item04".
        /// </summary>
        private object CriarTag_RefNFP(NFe_Referenciada nfeRef)
        {
            var refNFP = new TNFeInfNFeIdeNFrefRefNFP();

            var key = string.Format("Item{0}", nfeRef.ModeloDocumentoFiscal);
            refNFP.mod = (TNFeInfNFeIdeNFrefRefNFPMod)Enum.Parse(typeof(TNFeInfNFeIdeNFrefRefNFPMod), key);

            var keyCUF = string.Format("Item{0}", nfeRef.CodUFEmitente);
            refNFP.cUF = (TCodUfIBGE)Enum.Parse(typeof(TCodUfIBGE), keyCUF);

            refNFP.Item = nfeRef.CNPJ_CPF;

            // An 11-character value is treated as CPF and any other length as CNPJ. A null
            // CNPJ_CPF throws here.
            refNFP.ItemElementName = nfeRef.CNPJ_CPF.Length == 11 ? ItemChoiceType.CPF : ItemChoiceType.CNPJ;

            // AnoMesEmissao is copied as stored, without the parsing that CriarTag_RefNF applies.
            refNFP.AAMM = nfeRef.AnoMesEmissao;

            refNFP.IE = nfeRef.IeEmitente;
            refNFP.nNF = nfeRef.NumeroNF.ToString();
            refNFP.serie = nfeRef.Serie.ToString();

            return refNFP;
        }

        /// <summary>
        /// Returns null unless Ret_CNPJ converts to a non-zero number. The element receives the
        /// stored text, not the converted number, with no padding.
        /// </summary>
        private TLocal CriarTag_TLocal_Retirada(NFe selreNex)
        {
            // Convert.ToDecimal throws FormatException on non-numeric text. An all-zero CNPJ
            // converts to 0 and so produces no element.
            decimal cnpjRet = selreNex.Ret_CNPJ != "" ? Convert.ToDecimal(selreNex.Ret_CNPJ) : 0;

            if (cnpjRet == 0)
                return null;
            else
            {
                var localRet = new TLocal();
                localRet.ItemElementName = ItemChoiceType4.CNPJ;
                localRet.Item = selreNex.Ret_CNPJ;
                localRet.cMun = selreNex.Ret_CodMunicipio.ToString();
                localRet.nro = selreNex.Ret_Numero;
                // Ret_SiglaUF must match a TUf member name, or Enum.Parse throws.
                localRet.UF = (TUf)Enum.Parse(typeof(TUf), selreNex.Ret_SiglaUF);
                localRet.xBairro = ValidarCampo.ValidarString(selreNex.Ret_Bairro, 0);
                localRet.xCpl = ValidarCampo.ValidarString(selreNex.Ret_Complemento, 0);
                localRet.xLgr = ValidarCampo.ValidarString(selreNex.Ret_Logradouro, 0);
                localRet.xMun = ValidarCampo.ValidarString(selreNex.Ret_NomeMunicipio, 0);

                return localRet;
            }
        }

        /// <summary>
        /// Applies the same rules as the pickup location, except that the CNPJ is left-padded to 14
        /// digits, so "123" becomes "00000000000123".
        /// </summary>
        private TLocal CriarTag_TLocal_Entrega(NFe selreNex)
        {
            decimal cnpjEnt = selreNex.Ent_CNPJ != "" ? Convert.ToDecimal(selreNex.Ent_CNPJ) : 0;

            if (cnpjEnt == 0)
                return null;
            else
            {
                var localEnt = new TLocal();
                localEnt.ItemElementName = ItemChoiceType4.CNPJ;
                localEnt.Item = selreNex.Ent_CNPJ.ToString().PadLeft(14, '0');
                localEnt.cMun = selreNex.Ent_CodMunicipio.ToString();
                localEnt.nro = selreNex.Ent_Numero;
                localEnt.UF = (TUf)Enum.Parse(typeof(TUf), selreNex.Ent_SiglaUF);
                localEnt.xBairro = ValidarCampo.ValidarString(selreNex.Ent_Bairro, 0);
                localEnt.xCpl = ValidarCampo.ValidarString(selreNex.Ent_Complemento, 0);
                localEnt.xLgr = ValidarCampo.ValidarString(selreNex.Ent_Logradouro, 0);
                localEnt.xMun = ValidarCampo.ValidarString(selreNex.Ent_NomeMunicipio, 0);

                return localEnt;
            }
        }
    }
}
