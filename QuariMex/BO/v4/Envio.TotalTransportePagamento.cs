/*
 * Builds the totals, transport, billing, additional-info, technical-contact, intermediary, export,
 * payment and supplementary sections of an electronic invoice from the domain NFe entity. Each
 * builder copies entity fields into the generated schema classes, mostly formatting amounts as
 * dot-separated decimal strings through ValidarCampo. Call order matters: the totals builder reads
 * the per-item taxes already placed in infNfe.det, and the additional-info builder reads the
 * totals object it returns. The supplementary builder works later, on the serialized XmlDocument
 * rather than on schema objects. The class also computes a lowercase SHA-1 hex hash of a fixed
 * string joined to the access key.
 */
using SelreNex.Dominio.Util;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace QuariMex.BO.v4
{
    using QuariMex.Schemas.v4;
    using QuariMex.Schemas.v4.leiauteNFe_v4;
    using System.Linq;

    public partial class Envio
    {
        #region Metodos privados auxiliares

        /// <summary>
        /// Fills ICMSTot from the entity's stored ICMS totals, except the three interstate fields,
        /// which it sums from the items already in infNfe.det. It adds ISSQNtot only when there is
        /// a service value, so it must run after the det array is filled.
        /// </summary>
        private TNFeInfNFeTotal CriarTag_TNFeInfNFeTotal(SelreNex.Dominio.Entidades.NFe nfe, TNFeInfNFe infNfe)
        {
            var NFeInfNFeTotal = new TNFeInfNFeTotal();

            #region ICMSTot

            var ICMSTot = new TNFeInfNFeTotalICMSTot();
            NFeInfNFeTotal.ICMSTot = ICMSTot;

            // A zero amount is written as the literal "0" instead of going through
            // ValidarCampoDecimal. vICMS is the one field that writes "0.00" for zero.
            ICMSTot.vBC = nfe.Icms_ValorTotalBaseCalculo == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorTotalBaseCalculo, this._decimal2casas, '.');
            ICMSTot.vICMS = nfe.Icms_ValorTotal == 0 ? "0.00" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorTotal, this._decimal2casas, '.');
            ICMSTot.vBCST = nfe.Icms_ValorBCST == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorBCST, this._decimal2casas, '.');
            ICMSTot.vST = nfe.Icms_ValorTotalST == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorTotalST, this._decimal2casas, '.');
            ICMSTot.vICMSDeson = nfe.Icms_ValorTotalDesonerado == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorTotalDesonerado, this._decimal2casas, '.');
            ICMSTot.vProd = nfe.Icms_ValorTotalProdServicos == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorTotalProdServicos, this._decimal2casas, '.');
            ICMSTot.vFrete = nfe.Icms_ValorTotalFrete == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorTotalFrete, this._decimal2casas, '.');
            ICMSTot.vSeg = nfe.Icms_ValorTotalSeguro == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorTotalSeguro, this._decimal2casas, '.');
            ICMSTot.vDesc = nfe.Icms_ValorTotalDesconto == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorTotalDesconto, this._decimal2casas, '.');
            ICMSTot.vII = nfe.Icms_ValorTotalImpostoImportacao == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorTotalImpostoImportacao, this._decimal2casas, '.');
            ICMSTot.vIPI = nfe.Icms_ValorTotalIPI == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorTotalIPI, this._decimal2casas, '.');
            ICMSTot.vPIS = nfe.Icms_ValorTotalPIS == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorTotalPIS, this._decimal2casas, '.');
            ICMSTot.vCOFINS = nfe.Icms_ValorTotalCOFINS == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorTotalCOFINS, this._decimal2casas, '.');
            ICMSTot.vOutro = nfe.Icms_ValorTotalOutro == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorTotalOutro, this._decimal2casas, '.');
            ICMSTot.vNF = nfe.Icms_ValorNF == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorNF, this._decimal2casas, '.');

            ICMSTot.vIPIDevol = nfe.Icms_ValorIpiDevolvido == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorIpiDevolvido, this._decimal2casas, '.');

            Decimal vICMSUFDest;
            Decimal vICMSUFRemet;
            Decimal vFCPUFDest;
            vICMSUFDest = 0;
            vICMSUFRemet = 0;
            vFCPUFDest = 0;

            // A null infNfe.det throws here, so the item array has to exist before totals are
            // built. Items without imposto or ICMSUFDest add nothing.
            foreach (var det in infNfe.det)
            {
                if (det.imposto != null && det.imposto.ICMSUFDest != null)
                {
                    string tempICMSUFDest = det.imposto.ICMSUFDest.vICMSUFDest;
                    decimal valorICMSUFDest = 0;
                    // The return value of TryParse is ignored, so an item string that is null or
                    // unparsable adds 0 to the running sum. Parsing uses the invariant culture
                    // because the item values were written with '.' as the decimal separator.
                    decimal.TryParse(tempICMSUFDest, NumberStyles.Number, CultureInfo.InvariantCulture, out valorICMSUFDest);
                    vICMSUFDest = vICMSUFDest + valorICMSUFDest;

                    string tempICMSUFRemet = det.imposto.ICMSUFDest.vICMSUFRemet;
                    decimal tempICMSUFRemetValor = 0;
                    decimal.TryParse(tempICMSUFRemet, NumberStyles.Number, CultureInfo.InvariantCulture, out tempICMSUFRemetValor);
                    vICMSUFRemet = vICMSUFRemet + tempICMSUFRemetValor;

                    string vFCPUFDestRemet = det.imposto.ICMSUFDest.vFCPUFDest;
                    decimal vFCPUFDestValor = 0;
                    decimal.TryParse(vFCPUFDestRemet, NumberStyles.Number, CultureInfo.InvariantCulture, out vFCPUFDestValor);
                    vFCPUFDest = vFCPUFDest + vFCPUFDestValor;
                }

            }

            // Unlike the fields above, these three sums have no zero shortcut, so a zero total
            // goes through ValidarCampoDecimal with its usual formatting.
            ICMSTot.vICMSUFDest = ValidarCampo.ValidarCampoDecimal(vICMSUFDest, this._decimal2casas, '.');
            ICMSTot.vICMSUFRemet = ValidarCampo.ValidarCampoDecimal(vICMSUFRemet, this._decimal2casas, '.');
            ICMSTot.vFCPUFDest = ValidarCampo.ValidarCampoDecimal(vFCPUFDest, this._decimal2casas, '.');
            // When any item carries interstate FCP, the note-level vFCP, vFCPST and vFCPSTRet are
            // all forced to "0". For example, items with vFCPUFDest "1.50" and "2.00" sum to 3.50,
            // so vFCP is "0" even if Icms_ValorFundoPobreza is 10.
            ICMSTot.vFCP = ((nfe.Icms_ValorFundoPobreza == 0) || (vFCPUFDest > 0)) ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorFundoPobreza, _decimal2casas, '.');
            ICMSTot.vFCPST = ((nfe.Icms_ValorFundoPobrezaST == 0) || (vFCPUFDest > 0)) ? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorFundoPobrezaST, _decimal2casas, '.');
            ICMSTot.vFCPSTRet = ((nfe.Icms_ValorFundoPobrezaSTRet == 0) || (vFCPUFDest > 0))? "0" : ValidarCampo.ValidarCampoDecimal(nfe.Icms_ValorFundoPobrezaSTRet, _decimal2casas, '.');

            #endregion

            #region ISSQNTot

            // ISSQNtot stays null unless the service value is above zero, so a zero or negative
            // value leaves the group out entirely.
            if (nfe.Issqn_ValorTotalServico > 0)
            {
                var ISSQNtot = new TNFeInfNFeTotalISSQNtot();
                NFeInfNFeTotal.ISSQNtot = ISSQNtot;

                ISSQNtot.vServ = ValidarCampo.ValidarCampoDecimal(nfe.Issqn_ValorTotalServico, this._decimal2casas, '.');
                // These fields use the ValidarCampoDecimal overload that takes an extra false
                // argument, unlike vServ on the line before.
                ISSQNtot.vBC = ValidarCampo.ValidarCampoDecimal(nfe.Issqn_ValorTotalBaseCalculo, this._decimal2casas, false, '.');
                ISSQNtot.vISS = ValidarCampo.ValidarCampoDecimal(nfe.Issqn_ValorTotal, this._decimal2casas, false, '.');
                ISSQNtot.vPIS = ValidarCampo.ValidarCampoDecimal(nfe.Issqn_ValorTotalPIS, this._decimal2casas, false, '.');
                ISSQNtot.vCOFINS = ValidarCampo.ValidarCampoDecimal(nfe.Issqn_ValorTotalCOFINS, this._decimal2casas, false, '.');
                // The service date is written in yyyy-MM-dd form through a format string.
                ISSQNtot.dCompet = string.Format("{0:yyyy-MM-dd}", nfe.Issqn_DataServico);
                ISSQNtot.vDeducao = ValidarCampo.ValidarCampoDecimal(nfe.Issqn_ValorDeducao, this._decimal2casas, false, '.');
                ISSQNtot.vOutro = ValidarCampo.ValidarCampoDecimal(nfe.Issqn_Outro, this._decimal2casas, false, '.');
                ISSQNtot.vDescCond = ValidarCampo.ValidarCampoDecimal(nfe.Issqn_ValorDescCond, this._decimal2casas, false, '.');
                ISSQNtot.vDescIncond = ValidarCampo.ValidarCampoDecimal(nfe.Issqn_ValorDescIncond, this._decimal2casas, false, '.');
            }

            #endregion

            return NFeInfNFeTotal;
        }

        /// <summary>
        /// Builds the transport group. It always sets modFrete, and adds carrier, vehicle,
        /// retention and volume data only when the entity supplies them.
        /// </summary>
        private TNFeInfNFeTransp CriarTag_TNFeInfNFeTransp(SelreNex.Dominio.Entidades.NFe nfe)
        {
            var t = new TNFeInfNFeTransp();

            // The numeric freight mode is turned into an enum member name. A mode of 9 becomes
            // "Item9"; a value with no matching member makes Enum.Parse throw.
            var sModFrete = string.Format("Item{0}", nfe.Trans_ModoFrete.ToString());
            var modalidadeFrete = (TNFeInfNFeTranspModFrete)Enum.Parse(typeof(TNFeInfNFeTranspModFrete), sModFrete);
            t.modFrete = modalidadeFrete;
            // An empty string counts as 0. A non-numeric document string makes Convert.ToDecimal
            // throw.
            var cpf = nfe.Trans_CPF == "" ? 0 : Convert.ToDecimal(nfe.Trans_CPF);
            var cnpj = nfe.Trans_CNPJ == "" ? 0 : Convert.ToDecimal(nfe.Trans_CNPJ);


            // Without a CPF or CNPJ, only modFrete is returned. Vehicle, retention and volume data
            // are skipped too, even when present.
            if (cnpj == 0 && cpf == 0)
            {

                return t;
            }


            if (modalidadeFrete == TNFeInfNFeTranspModFrete.Item9) return t;//Sem frete n pode ter transportadora

            t.transporta = new TNFeInfNFeTranspTransporta();

            var transportadora = t.transporta;

            // CNPJ wins when both are filled. It is padded to 14 digits, so "123" becomes
            // "00000000000123"; a CPF is padded to 11 digits.
            if (cnpj > 0)
            {
                transportadora.ItemElementName = ItemChoiceType6.CNPJ;
                transportadora.Item = nfe.Trans_CNPJ?.PadLeft(14, '0');
            }
            else
            {
                transportadora.ItemElementName = ItemChoiceType6.CPF;
                transportadora.Item = nfe.Trans_CPF?.PadLeft(11, '0');
            }
            t.transporta = transportadora;

            if (!string.IsNullOrEmpty(nfe.Trans_InscricaoEstadual)) transportadora.IE = nfe.Trans_InscricaoEstadual;

            if (!string.IsNullOrEmpty(nfe.Trans_SiglaUF))
            {
                // The state abbreviation must match a TUf member name exactly, or Enum.Parse
                // throws. UFSpecified is needed so the serializer writes the UF value.
                var uf = (TUf)Enum.Parse(typeof(TUf), nfe.Trans_SiglaUF);
                transportadora.UF = uf;
                transportadora.UFSpecified = true;
            }


            transportadora.xEnder = ValidarCampo.ValidarString(nfe.Trans_EnderecoCompleto);
            transportadora.xMun = ValidarCampo.ValidarString(nfe.Trans_NomeMunicipio);
            transportadora.xNome = ValidarCampo.ValidarString(nfe.Trans_NomeRazaoSocial, 60);

            // The vehicle goes in only when both plate and state are filled. It is stored through
            // the parallel Items and ItemsElementName arrays, which must stay the same length and
            // in the same order.
            if (!string.IsNullOrEmpty(nfe.VeiTrans_Placa) && !string.IsNullOrEmpty(nfe.VeiTrans_SiglaUF))
            {
                var infoVeic = new TVeiculo();
                infoVeic.placa = ValidarCampo.ValidarString(nfe.VeiTrans_Placa, 7);
                infoVeic.UF = (TUf)Enum.Parse(typeof(TUf), nfe.VeiTrans_SiglaUF);
                infoVeic.UFSpecified = true;

                t.Items = new object[1];
                t.Items[0] = infoVeic;

                t.ItemsElementName = new ItemsChoiceType5[1];
                t.ItemsElementName[0] = ItemsChoiceType5.veicTransp;
            }

            // The retention group is emitted only for a positive service value. CFOP is left out
            // when it is zero.
            if (nfe.RetTrans_ValorServico > 0)
            {
                var retorno = new TNFeInfNFeTranspRetTransp();
                t.retTransp = retorno;

                if (nfe.RetTrans_CFOP > 0) retorno.CFOP = nfe.RetTrans_CFOP.ToString();

                retorno.cMunFG = nfe.RetTrans_CodMunicipioGerador.ToString();
                // These values use _decimal2casasFormat with ToString, not ValidarCampoDecimal
                // like the other amounts.
                retorno.pICMSRet = nfe.RetTrans_PercICMSRet.ToString(_decimal2casasFormat);
                retorno.vBCRet = nfe.RetTrans_ValorBCICMS.ToString(_decimal2casasFormat);
                retorno.vICMSRet = nfe.RetTrans_ValorICMS.ToString(_decimal2casasFormat);
                retorno.vServ = nfe.RetTrans_ValorServico.ToString(_decimal2casasFormat);
            }
            // At most one volume entry is built, and only when the quantity is positive. Weights
            // use three decimal places.
            if (nfe.Vol_Quantidade > 0)
            {
                #region Volumes

                TNFeInfNFeTranspVol[] volumes = new TNFeInfNFeTranspVol[1];
                var vol = new TNFeInfNFeTranspVol();
                t.vol = volumes;
                t.vol[0] = vol;

                vol.esp = ValidarCampo.ValidarString(nfe.Vol_Especie);
                vol.marca = ValidarCampo.ValidarString(nfe.Vol_Marca);
                vol.nVol = ValidarCampo.ValidarString(nfe.Vol_Numeracao);
                vol.pesoB = ValidarCampo.ValidarCampoDecimal(nfe.Vol_PesoBruto, _decimal3casas, '.');
                vol.pesoL = ValidarCampo.ValidarCampoDecimal(nfe.Vol_PesoLiquido, _decimal3casas, '.');
                vol.qVol = nfe.Vol_Quantidade.ToString();


                #region Lacre

                // At most one seal is attached, placed in a one-element lacres array.
                if (!string.IsNullOrEmpty(nfe.Vol_NLacre))
                {
                    TNFeInfNFeTranspVolLacres lacre = new TNFeInfNFeTranspVolLacres();
                    if (vol.lacres == null) vol.lacres = new TNFeInfNFeTranspVolLacres[1];
                    vol.lacres[0] = lacre;
                    lacre.nLacre = nfe.Vol_NLacre;
                }

                #endregion

                #endregion
            }


            return t;
        }

        /// <summary>
        /// Returns null when there is neither an invoice with positive original and net values nor
        /// any installment. Otherwise it returns a cobr holding whichever of fat and dup apply.
        /// </summary>
        private TNFeInfNFeCobr CriarTag_TNFeInfNFeCobr(SelreNex.Dominio.Entidades.NFe selreNex)
        {
            TNFeInfNFeCobr cobr = null;
            // Both strings are formatted before the check, so they are ready for the fat group
            // when it is built.
            var vLiq = ValidarCampo.ValidarCampoDecimal(selreNex.Fat_ValorLiquido, this._decimal2casas, '.');
            var vOrig = ValidarCampo.ValidarCampoDecimal(selreNex.Fat_ValorOriginal, this._decimal2casas, '.');

            if (selreNex.Fat_ValorOriginal > 0 && selreNex.Fat_ValorLiquido > 0)
            {
                #region Fatura

                cobr = new TNFeInfNFeCobr();
                var fat = new TNFeInfNFeCobrFat();
                cobr.fat = fat;
                fat.nFat = selreNex.Fat_NumeroFatura;
                fat.vDesc = ValidarCampo.ValidarCampoDecimal(selreNex.Fat_ValorDesconto, this._decimal2casas, '.');
                fat.vLiq = vLiq;
                fat.vOrig = vOrig;

                #endregion
            }

            #region Documento de Duplicatas

            var nParc = (short)1;
            IList<TNFeInfNFeCobrDup> dups = new List<TNFeInfNFeCobrDup>();
            // Installments are numbered by due date, not by their order in the entity. A null
            // Duplicatas collection throws here.
            var duplicatasOrdas = selreNex.Duplicatas.OrderBy(x => x.Dup_DataVencimento);
            foreach (var dpl in duplicatasOrdas)
            {
                // An installment with no invoice group still needs the cobr container, so it is
                // created lazily on the first installment.
                if (cobr == null) cobr = new TNFeInfNFeCobr();

                var dup = new TNFeInfNFeCobrDup();
                dup.dVenc = dpl.Dup_DataVencimento.ToString(this._dataFormat);
                // The sequence number is zero-padded to three digits, so the first installment is
                // "001" and the twelfth is "012".
                dup.nDup = nParc.ToString().PadLeft(3, '0');
                dup.vDup = ValidarCampo.ValidarCampoDecimal(dpl.Dup_ValorDuplicata, this._decimal2casas, '.');

                dups.Add(dup);
                nParc++;
            }
            // cobr is non-null here whenever dups has entries, because the loop created it.
            if (dups.Count > 0) cobr.dup = dups.ToArray();

            #endregion

            return cobr;
        }

        /// <summary>
        /// Builds the additional-info group. When the destination-state ICMS total is positive, it
        /// also appends a text summary of the interstate totals to the entity's
        /// Info_Complementares, which changes the entity passed in.
        /// </summary>
        private TNFeInfNFeInfAdic CriarTag_TNFeInfNFeInfAdic(SelreNex.Dominio.Entidades.NFe selreNex, TNFeInfNFeTotal total)
        {
            var infAdic = new TNFeInfNFeInfAdic();
            if (selreNex.Info_Fisco != string.Empty && selreNex.Info_Fisco != null) infAdic.infAdFisco = selreNex.Info_Fisco;
            Decimal valorDif = 0;
            // The dot is swapped for a comma before parsing with the current culture. If parsing
            // fails, valorDif stays 0 and no summary is appended.
            Decimal.TryParse(total.ICMSTot.vICMSUFDest.Replace(".", ","), out valorDif);
            if (valorDif > 0)
            {
                //Modificação para que entre no complementar do PR que determina dados sobre o difal ddo icms interestadual
                var valoresTotaisIcmsInterestadual = string.Format(" Valores totais do ICMS Interestadual: DIFAL da UF destino R${0} + FCP R${1}; DIFAL da UF Origem R${2}.", total.ICMSTot.vICMSUFDest.Replace(".", ","), total.ICMSTot.vFCPUFDest.Replace(".", ","), total.ICMSTot.vICMSUFRemet.Replace(".", ","));
                // The Contains check keeps repeated calls on the same entity from appending the
                // same summary twice.
                if (string.IsNullOrEmpty(selreNex.Info_Complementares) || !selreNex.Info_Complementares.Contains(valoresTotaisIcmsInterestadual))
                {
                    selreNex.Info_Complementares += (valoresTotaisIcmsInterestadual);
                }
            }

            // The text goes through ValidarString with 5000 as its limit argument, and infCpl
            // stays unset when the text is empty.
            if (!string.IsNullOrEmpty(selreNex.Info_Complementares)) infAdic.infCpl = ValidarCampo.ValidarString(selreNex.Info_Complementares, 5000);
            return infAdic;
        }

        /// <summary>
        /// Returns null unless the emitter's state abbreviation is one of the seven in the list.
        /// For those states it returns a technical contact filled from constants, not from the
        /// entity.
        /// </summary>
        private TInfRespTec CriarTag_TNFeInfNFeInfRespTec(SelreNex.Dominio.Entidades.NFe nfe)
        {
            List<String> listaUF = new List<string>();
            listaUF.Add("MS");
            listaUF.Add("AM");
            listaUF.Add("PE");
            listaUF.Add("PR");
            listaUF.Add("SC");
            listaUF.Add("TO");
            listaUF.Add("ES");

            // The comparison is exact and case-sensitive, so a lowercase abbreviation returns
            // null.
            if (!listaUF.Contains(nfe.Emit_SiglaUF)) return null;
            
            var infRespTech = new TInfRespTec();
            infRespTech.CNPJ = "00000000000000";
            infRespTech.xContato = "Responsavel Tecnico";
            infRespTech.email = "contato@empresa.example";
            infRespTech.fone =  "0000000000";
            return infRespTech;
        }

        /// <summary>
        /// Returns null only when both the CNPJ and the identifier are empty. If just one is
        /// filled, the group is still built and the other is passed to ValidarString as it is.
        /// </summary>
        private TNFeInfNFeInfIntermed CriarTag_InfIntermed(SelreNex.Dominio.Entidades.NFe nfe)
        {
            if (string.IsNullOrEmpty(nfe.Ide_CnpjIntermediario) && string.IsNullOrEmpty(nfe.Ide_IdentificadorIntermediario)) return null;
            var infIntermed = new TNFeInfNFeInfIntermed();
            infIntermed.CNPJ = ValidarCampo.ValidarString(nfe.Ide_CnpjIntermediario, 14);
            infIntermed.idCadIntTran = ValidarCampo.ValidarString(nfe.Ide_IdentificadorIntermediario, 60);
            return infIntermed;
        }

        /// <summary>
        /// Both the exit state and the export location are required, or no export group is
        /// produced. The dispatch location is optional.
        /// </summary>
        private TNFeInfNFeExporta CriarTag_TNFeInfNFeExporta(SelreNex.Dominio.Entidades.NFe nfe)
        {
            if (string.IsNullOrEmpty(nfe.Ide_UfSaidaPais) || string.IsNullOrEmpty(nfe.Ide_LocalExportacao)) return null;
            var exporta = new TNFeInfNFeExporta();
            // The state has to name a TUfEmi member, or Enum.Parse throws.
            exporta.UFSaidaPais = (TUfEmi)Enum.Parse(typeof(TUfEmi), nfe.Ide_UfSaidaPais);
            exporta.xLocExporta = ValidarCampo.ValidarString(nfe.Ide_LocalExportacao, 60);
            exporta.xLocDespacho = ValidarCampo.ValidarString(nfe.Ide_LocalDespachoExportacao, 60);


            return exporta;
        }

        /// <summary>
        /// Concatenates the fixed CSC string with the access key, with no separator, and returns
        /// the SHA-1 of the result as 40 lowercase hex characters.
        /// </summary>
        public string CalcularHashCSRT(SelreNex.Dominio.Entidades.NFe nfe)
        {
            string CSC = "<CSRT_PLACEHOLDER>";

            string aux = CSC + nfe.Ide_ChaveAcessoNFe;
            var codHash = ConverterParaSHA1(aux);
            codHash = codHash.ToLower();
            return codHash;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the input. BitConverter writes the 20 hash bytes as
        /// dash-separated pairs such as "AB-CD-...". With removerBarras true, the dashes are
        /// stripped, leaving 40 uppercase hex characters.
        /// </summary>
        private string ConverterParaSHA1(string valor, bool removerBarras = true)
        {
            // Encode String
            UTF8Encoding enc = new UTF8Encoding();
            Byte[] encodedBytes = enc.GetBytes(valor);

            // The hasher is not disposed after use.
            SHA1CryptoServiceProvider sha1Hasher = new SHA1CryptoServiceProvider();
            Byte[] hashedDataBytes = sha1Hasher.ComputeHash(encodedBytes);

            String valorHex = BitConverter.ToString(hashedDataBytes);

            if (removerBarras)
                valorHex = valorHex.Replace("-", "");

            return valorHex;
        }

        /// <summary>
        /// Builds one detPag for each payment form in the entity's order. Payment values are
        /// summed, and any excess over the invoice total is reported as change.
        /// </summary>
        private TNFeInfNFePag CriarTag_TNFeInfNFePag(SelreNex.Dominio.Entidades.NFe nfe)
        {
            var cobr = new TNFeInfNFePag();
            var lista = new List<TNFeInfNFePagDetPag>();
            decimal totalValores = 0.0M;
            foreach (var frmpto in nfe.FormasPgto)
            {
                var detPg = new TNFeInfNFePagDetPag();

                // A one-digit payment code is padded to two digits, so 3 becomes "03". Codes with
                // two or more digits are used as they are.
                var formaPagamento = (frmpto.FormaPagamento.ToString().Length == 1) ? frmpto.FormaPagamento.ToString().PadLeft(2, '0') : frmpto.FormaPagamento.ToString();
                //Se o ambiente for 1 e a data for antes de 05/04/2021, muda o tipo de pagamento 17/18 para não definido
                if (nfe.Ide_Ambiente == 1 && DateTime.Now < new DateTime(2021,04,05) && (frmpto.FormaPagamento == 18 || frmpto.FormaPagamento == 17))
                {
                    formaPagamento = "99";
                }

                detPg.tPag = formaPagamento;
                // The value is passed to ValidarCampoDecimal as a string from Valor.ToString(),
                // not as a decimal like the other amounts.
                detPg.vPag = ValidarCampo.ValidarCampoDecimal(frmpto.Valor.ToString(), this._decimal2casas, '.');
                // Code "99" always gets a description, including when it was substituted by the
                // environment check above.
                if (detPg.tPag == "99") detPg.xPag = "Nao definido";

                if (frmpto.IndicadorFormaPagamento != null)
                {
                    // The indicator is mapped to an enum member named "Item" plus its value; a
                    // value with no such member makes Enum.Parse throw.
                    var indicador = string.Format("Item{0}", frmpto.IndicadorFormaPagamento);
                    detPg.indPag = (TNFeInfNFePagDetPagIndPag)Enum.Parse(typeof(TNFeInfNFePagDetPagIndPag), indicador);
                    detPg.indPagSpecified = true;
                }

                // The sum uses the raw decimal values, not the formatted strings, so change is
                // computed before any rounding.
                totalValores += frmpto.Valor;

                // The card group is created for codes "03" and "04" even when none of its optional
                // fields are filled. The comparison uses the padded code.
                if (detPg.tPag == "03" || detPg.tPag == "04")
                {
                    var card = new TNFeInfNFePagDetPagCard();
                    detPg.card = card;

                    if (frmpto.Card_TipoIntegracaoPagamento > 0)
                    {

                        var tpIntegra = string.Format("Item{0}", frmpto.Card_TipoIntegracaoPagamento);

                        card.tpIntegra = (TNFeInfNFePagDetPagCardTpIntegra)Enum.Parse(typeof(TNFeInfNFePagDetPagCardTpIntegra), tpIntegra);


                    }
                    if (frmpto.Card_Band > 0)
                    {
                        var tBand = string.Format("Item{0}", frmpto.Card_Band.ToString().PadLeft(2, '0'));

                        // The card brand code is written zero-padded to two digits, so 1 becomes
                        // "01". A brand of zero leaves tBand unset.
                        card.tBand = frmpto.Card_Band.ToString().PadLeft(2, '0');
                    }


                    if (!string.IsNullOrEmpty(frmpto.Card_Cnpj)) card.CNPJ = frmpto.Card_Cnpj;


                    if (!string.IsNullOrEmpty(frmpto.Card_NumAutorizacao)) card.cAut = frmpto.Card_NumAutorizacao;
                }

                lista.Add(detPg);
            }
            // detPag is always set, so an entity with no payment forms produces an empty array.
            cobr.detPag = lista.ToArray();

            // For example, payments of 50 and 60 against an invoice total of 100 give change of
            // 10, written as vTroco. When the payments equal or fall short of the total, vTroco
            // stays unset.
            var vTroco = totalValores - nfe.Icms_ValorNF;
            if (vTroco > 0) cobr.vTroco = ValidarCampo.ValidarCampoDecimal(vTroco, this._decimal2casas, '.');

            return cobr;
        }

        /// <summary>
        /// Loads the supplementary-info template, fills the QR code as a CDATA section and the
        /// lookup URL from QRCodeHelper, then inserts the result into the signed-document XML. This
        /// works on the already-built XmlDocument, not on schema objects.
        /// </summary>
        private void CriarTag_TNFeInfNFeSupl(SelreNex.Dominio.Entidades.NFe nfe, XmlDocument xmlNFE)
        {
            XmlDocument _xmlDocSupl = new XmlDocument();
            _xmlDocSupl.LoadXml(SOAP_Envelopes.InfoNfeSupl);

            string siteUF = string.Empty;

            // siteUF receives the consultation URL for the emitter state and environment through
            // the out parameter.
            new QRCodeHelper().RetornaSiteConsultaNFCe(nfe.Ide_CodUFEmitente, nfe.Ide_Ambiente, out siteUF);

            if (_xmlDocSupl.GetElementsByTagName("qrCode").Count > 0)
            {
                var qrCode = _xmlDocSupl.GetElementsByTagName("qrCode")[0];
                // Setting InnerText replaces the node's children with one text node. The next two
                // lines swap that text node for a CDATA section with the same content, so the QR
                // string is written unescaped.
                qrCode.InnerText = new XmlDocument().CreateCDataSection(nfe.Valor_QrCode).InnerText;
                var newchildTemp = _xmlDocSupl.CreateCDataSection(qrCode.InnerText);
                qrCode.ReplaceChild(newchildTemp, qrCode.FirstChild);
            }

            if (_xmlDocSupl.GetElementsByTagName("urlChave").Count > 0)
            {
                var urlChave = _xmlDocSupl.GetElementsByTagName("urlChave")[0];
                // urlChave is set only if the template contains that element.
                urlChave.InnerText = siteUF;
            }

            XmlDocumentFragment xmlDFrag = xmlNFE.CreateDocumentFragment();
            // The template's XML is copied into a fragment owned by xmlNFE, because nodes from
            // another document cannot be inserted directly.
            xmlDFrag.InnerXml = _xmlDocSupl.InnerXml;

            // The XmlNodeList indexer yields null when no NFe element exists, in which case
            // nothing is inserted.
            var noNfe = xmlNFE.GetElementsByTagName("NFe")[0];
            if (noNfe != null)
            {
                XmlElement elemNFe = (XmlElement)noNfe;
                var noInfNFe = elemNFe.GetElementsByTagName("infNFe")[0];
                // The fragment goes right after infNFe. If no infNFe is found, the reference node
                // is null and InsertAfter places the fragment first under NFe.
                noNfe.InsertAfter(xmlDFrag, noInfNFe);
            }
        }


        #endregion
    }
}
