/*
 * Builds the per-item det array of the leiauteNFe_v4 schema types from an NFe entity. For each
 * product it fills the prod block, hands the tax blocks to the imposto builder, and adds the
 * returned-goods tax block when Ide_FinalidadeNFe is 4. Import declarations and their additions
 * are read through the NHibernate Session item by item, so a usable Session is needed while this
 * runs. Traceability batches and medicine data come from two helpers that return null when the
 * item has none. Each tax group is picked by the item's CST through switches that call builders of
 * the same partial class.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.Util;
using NHibernate.Linq;
using Lansazo.Util;

namespace QuariMex.BO.v4
{
    public partial class Envio
    {
        #region CriarTag_TNFeInfNFeDet
        /// <summary>
        /// Item numbers start at 1 and follow the order of selreNex.Produtos, so the third product
        /// gets nItem "3", and that same string is passed to the tax builder. listaPrefixosGtin
        /// goes to both barcode checks. Any Enum.Parse below throws when the built name has no
        /// matching member, and that aborts the whole array.
        /// </summary>
        private QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDet[] CriarTag_TNFeInfNFeDet(NFe selreNex, string listaPrefixosGtin)
        {
            IList<QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDet> listaTNFeInfNFeDet = new List<QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDet>();
            // ListIcmsDeson is shared state of the partial class and is replaced by an empty list
            // on each call, so nothing from an earlier document carries over into it.
            ListIcmsDeson = new List<string>();

            var contadorItem = 1;
            foreach (var nfeItem in selreNex.Produtos)
            {
                var tag = new QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDet();
                tag.nItem = contadorItem.ToString();

                var prod = tag.prod = new QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProd();
                prod.cProd = nfeItem.Prod_Codigo;
                // A code that fails the EAN check is replaced by the literal "SEM GTIN" instead of
                // being left empty. The taxable code below is checked on its own, so the two
                // fields can differ for one item.
                if (CodigoBarrasHelper.ValidarCodigoDeBarras(nfeItem.Prod_CodigoEAN, listaPrefixosGtin, CodigoBarrasHelper.TipoCodigoBarras.EAN))
                    prod.cEAN = nfeItem.Prod_CodigoEAN;
                else
                    prod.cEAN = "SEM GTIN";

                if (CodigoBarrasHelper.ValidarCodigoDeBarras(nfeItem.Prod_CodEANTrib, listaPrefixosGtin, CodigoBarrasHelper.TipoCodigoBarras.EAN))
                    prod.cEANTrib = nfeItem.Prod_CodEANTrib;
                else
                    prod.cEANTrib = "SEM GTIN";

                // Prod_Descricao must not be null, because Trim is called on it before
                // ValidarString. The limit of 120 is passed only here; the other strings use the
                // overload without a length.
                prod.xProd = ValidarCampo.ValidarString(nfeItem.Prod_Descricao.Trim(), 120);
                prod.NCM = ValidarCampo.RemoverCaracteres(nfeItem.Prod_NCM, ".");
                prod.CFOP = nfeItem.Prod_CFOP.ToString();
                prod.uCom = ValidarCampo.ValidarString(nfeItem.Prod_UnidadeComercial);
                // Quantities use _decimal4casas, unit values use _decimal10casas and line totals
                // use _decimal2casas, all with '.' as the separator.
                prod.qCom = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_QuantidadeComercial, _decimal4casas, '.');
                prod.vUnCom = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorUnitario, _decimal10casas, '.');
                prod.vProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorTotalProdutos, _decimal2casas, '.');

                prod.uTrib = ValidarCampo.ValidarString(nfeItem.Prod_UnidadeTributavel);
                prod.qTrib = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_QuantidadeTributavel, _decimal4casas, '.');
                prod.vUnTrib = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorUnitarioTrib, _decimal10casas, '.');
                // A zero amount yields null instead of a formatted zero, so these four optional
                // fields are filled only for nonzero values.
                prod.vOutro = nfeItem.Prod_ValorOutro == 0 ? null : ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorOutro, _decimal2casas, '.');
                prod.vSeg = nfeItem.Prod_ValorTotalSeguro == 0 ? null : ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorTotalSeguro, _decimal2casas, '.');
                prod.vDesc = nfeItem.Prod_ValorTotalDesconto == 0 ? null : ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorTotalDesconto, _decimal2casas, '.');
                prod.vFrete = nfeItem.Prod_ValorTotalFrete == 0 ? null : ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorTotalFrete, _decimal2casas, '.');

                // A null indicator, or a value other than the two cases handled, leaves indEscala
                // untouched.
                if (nfeItem.Prod_IndicadorEscala != null)
                {
                    switch (nfeItem.Prod_IndicadorEscala.Value)
                    {
                        case IndicadorEscala.ProduzidoEscalaRelevante:
                            prod.indEscala = QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdIndEscala.S;
                            break;

                        case IndicadorEscala.ProduzidoEscalaNaoRelevante:
                            prod.indEscala = QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdIndEscala.N;
                            break;
                    }
                }

                if (!String.IsNullOrEmpty(nfeItem.Prod_CnpjFabricante)) prod.CNPJFab = nfeItem.Prod_CnpjFabricante;
                if (!String.IsNullOrEmpty(nfeItem.Prod_CodBeneficioFiscal)) prod.cBenef = nfeItem.Prod_CodBeneficioFiscal.ToUpper();

                if (!String.IsNullOrEmpty(nfeItem.Prod_Ped_Codigo)) prod.xPed = nfeItem.Prod_Ped_Codigo;
                if (!String.IsNullOrEmpty(nfeItem.Prod_Ped_SequenciaItem)) prod.nItemPed = nfeItem.Prod_Ped_SequenciaItem.ToString();

                // Prod_IndicadorTotal becomes a member name, so 1 gives "Item1". Enum.Parse throws
                // ArgumentException if the enum has no such member.
                string indTot = String.Format("Item{0}", nfeItem.Prod_IndicadorTotal);
                prod.indTot = (QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdIndTot)Enum.Parse(typeof(QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdIndTot), indTot);

                // Import declarations are read only when Ide_ModeloDocumento equals "55". For any
                // other model, prod.DI stays unset.
                if (selreNex.Ide_ModeloDocumento.Equals("55"))
                {
                    IList<QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdDI> listaDI = new List<QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdDI>();
                    // The query runs when the foreach enumerates it, once per item, through the
                    // shared Session, and it matches declarations by their NFe_Item reference.
                    var resultadoDi = Session.Query<NFe_Item_Di>().Where(x => x.NFe_Item == nfeItem);
                    foreach (var di in resultadoDi)
                    {
                        var dInfo = new QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdDI();
                        dInfo.nDI = di.NumeroDocImportacao;
                        dInfo.dDI = di.DataDesembaracoAdu.ToString("yyyy-MM-dd");
                        dInfo.xLocDesemb = ValidarCampo.ValidarString(di.LocalDesembaraco);
                        // UfDesembaraco must be exactly a TUfEmi member name. This Enum.Parse
                        // overload is case-sensitive and throws otherwise.
                        dInfo.UFDesemb = (QuariMex.Schemas.v4.leiauteNFe_v4.TUfEmi)Enum.Parse(typeof(QuariMex.Schemas.v4.leiauteNFe_v4.TUfEmi), di.UfDesembaraco);
                        dInfo.dDesemb = di.DataDesembaracoAdu.ToString("yyyy-MM-dd");
                        // The transport mode and the intermediation type are cast to short and
                        // named the same way as indTot, so a value of 1 gives "Item1".
                        string tpViaTransp = String.Format("Item{0}", (short)di.ViaTransporteInter);
                        dInfo.tpViaTransp = (QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdDITpViaTransp)Enum.Parse(typeof(QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdDITpViaTransp), tpViaTransp);
                        dInfo.vAFRMM = ValidarCampo.ValidarCampoDecimal(di.ValorAFRMM, _decimal2casas, '.');
                        string tpIntermedio = String.Format("Item{0}", (short)di.TipoIntermediacao);
                        dInfo.tpIntermedio = (QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdDITpIntermedio)Enum.Parse(typeof(QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdDITpIntermedio), tpIntermedio);
                        dInfo.CNPJ = di.CNPJAdquirente;
                        dInfo.cExportador = di.CodigoExportador;
                        // UFTerceiro is optional. It is parsed only when present, and
                        // UFTerceiroSpecified must be set with it, or the value counts as absent.
                        if (!String.IsNullOrEmpty(di.UfTerceiro))
                        {
                            dInfo.UFTerceiro = (QuariMex.Schemas.v4.leiauteNFe_v4.TUfEmi)Enum.Parse(typeof(QuariMex.Schemas.v4.leiauteNFe_v4.TUfEmi), di.UfTerceiro);
                            dInfo.UFTerceiroSpecified = true;
                        }

                        IList<QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdDIAdi> listaAdi = new List<QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdDIAdi>();
                        // Additions are queried per declaration, so an item with three
                        // declarations issues three more queries.
                        var resultadoAdi = Session.Query<NFe_Item_Di_Adi>().Where(x => x.NFe_Item_Di == di);
                        foreach (var adi in resultadoAdi)
                        {
                            var adiInfo = new QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdDIAdi();
                            adiInfo.nAdicao = adi.NumeroAdicao.ToString();
                            adiInfo.nSeqAdic = contadorItem.ToString();
                            adiInfo.cFabricante = adi.CodigoFabEstrangeiro;
                            // A zero DI discount becomes null, following the same rule as the
                            // optional prod amounts.
                            adiInfo.vDescDI = adi.ValorDescontoDI == 0 ? null : ValidarCampo.ValidarCampoDecimal(adi.ValorDescontoDI, _decimal2casas, '.');
                            adiInfo.nDraw = adi.NumeroDraw.ToString();
                            listaAdi.Add(adiInfo);
                        }

                        // An empty additions list leaves adi null instead of a zero-length array.
                        // prod.DI follows the same rule below.
                        if (listaAdi.Count > 0) dInfo.adi = listaAdi.ToArray();
                        listaDI.Add(dInfo);
                    }

                    if (listaDI.Count > 0) prod.DI = listaDI.ToArray();
                }

                // CEST is emitted only for items whose Prod_IcmsCst is one of these ten values.
                IList<int> listaCEST = new List<int>();
                listaCEST.Add(10);
                listaCEST.Add(201);
                listaCEST.Add(30);
                listaCEST.Add(202);
                listaCEST.Add(60);
                listaCEST.Add(203);
                listaCEST.Add(70);
                listaCEST.Add(500);
                listaCEST.Add(90);
                listaCEST.Add(900);

                // All three conditions must hold. CEST "0100100" with CST 60 is copied, but the
                // same code with CST 0 is dropped, and so is a 6-character code with CST 60.
                if (!String.IsNullOrEmpty(nfeItem.CEST) && nfeItem.CEST.Length == 7 && listaCEST.Contains(nfeItem.Prod_IcmsCst)) prod.CEST = nfeItem.CEST;

                // A fuel block is built only when both the ANP code and the consumer state are
                // filled. UFCons must then match a TUf member name, or Enum.Parse throws.
                if (!String.IsNullOrEmpty(nfeItem.Prod_Comb_CodProdANP) && !String.IsNullOrEmpty(nfeItem.Prod_Comb_UFCons))
                {
                    prod.Items = new QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdComb[1];
                    var comb = new QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdComb();
                    prod.Items[0] = comb;
                    comb.cProdANP = nfeItem.Prod_Comb_CodProdANP;
                    comb.descANP = ValidarCampo.ValidarString(nfeItem.Prod_Comb_DescProdANP);
                    comb.CODIF = ValidarCampo.ValidarString(nfeItem.Prod_Comb_CodAutCODIF);
                    comb.UFCons = (QuariMex.Schemas.v4.leiauteNFe_v4.TUf)Enum.Parse(typeof(QuariMex.Schemas.v4.leiauteNFe_v4.TUf), nfeItem.Prod_Comb_UFCons);
                    // Each percentage and vPart are written only when positive. A zero or negative
                    // value leaves the field unset.
                    if (nfeItem.Prod_Comb_PercGLP > 0) comb.pGLP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Comb_PercGLP, _decimal4casas, '.');
                    if (nfeItem.Prod_Comb_PercGNN > 0) comb.pGNn = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Comb_PercGNN, _decimal4casas, '.');
                    if (nfeItem.Prod_Comb_PercGNI > 0) comb.pGNi = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Comb_PercGNI, _decimal4casas, '.');
                    if (nfeItem.Prod_Comb_ValorPartida > 0) comb.vPart = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Comb_ValorPartida, _decimal2casas, '.');
                }

                // The helper returns null when the item has no ANVISA code. In that case nothing
                // is added below, and prod.Items keeps whatever was set above.
                var medicamento = CriarTag_TNFeInfNFeDetProdMed(nfeItem);

                IList<object> itemsProd = new List<object>();
                if (medicamento != null) itemsProd.Add(medicamento);
                if (itemsProd.Count > 0) prod.Items = itemsProd.ToArray();

                // This is null when the item has no traceability records, so rastro is left empty
                // for such items.
                prod.rastro = CriarTag_TNFeInfNFeDetProdRastro(nfeItem);

                tag.imposto = CriarTag_TNFeInfNFeDetImposto(nfeItem, tag.nItem);

                // impostoDevol is built only when Ide_FinalidadeNFe is 4; otherwise it stays null.
                if (selreNex.Ide_FinalidadeNFe == 4)
                {
                    tag.impostoDevol = CriarTag_TNFeInfNFeDetImpostoDevol(nfeItem);
                }

                tag.infAdProd = ValidarCampo.ValidarString(nfeItem.Lansazo_Observacao_Item);

                listaTNFeInfNFeDet.Add(tag);
                contadorItem++;
            }
            // An NFe with no products yields an empty array, not null.
            return listaTNFeInfNFeDet.ToArray();
        }
        #endregion
        #region CriarTag_TNFeInfNFeDetProdRastro
        /// <summary>
        /// Maps each traceability record to a rastro entry. The quantity uses _decimal3casas and
        /// both dates use the yyyy-MM-dd format. An item with no records gets null instead of an
        /// empty array, so the caller can assign the result directly.
        /// </summary>
        private QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdRastro[] CriarTag_TNFeInfNFeDetProdRastro(NFe_Item nfeItem)
        {
            List<QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdRastro> listaTnfeInfNFeDetProdRastro = new List<QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdRastro>();
            foreach (QuariMex.Entidades.NFe_Item_Rastro rastro in nfeItem.Rastreabilidade)
            {
                QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdRastro itemRastro = new QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdRastro();
                itemRastro.nLote = ValidarCampo.ValidarString(rastro.Numero_Lote);
                itemRastro.qLote = ValidarCampo.ValidarCampoDecimal(rastro.Quantidade_Lote, _decimal3casas, '.');
                itemRastro.dFab = rastro.Data_Fabricacao.ToString("yyyy-MM-dd");
                itemRastro.dVal = rastro.Data_Validade.ToString("yyyy-MM-dd");
                itemRastro.cAgreg = ValidarCampo.ValidarString(rastro.Codigo_Agregacao);
                listaTnfeInfNFeDetProdRastro.Add(itemRastro);
            }

            if (listaTnfeInfNFeDetProdRastro.Count > 0) return listaTnfeInfNFeDetProdRastro.ToArray();
            else return null;
        }
        #endregion        
        #region CriarTag_TNFeInfNFeDetProdMed
        /// <summary>
        /// Returns null when Prod_Med_CodigoAnvisa is null or empty. Otherwise the code passes
        /// through ValidarString with 13. Unless it equals "ISENTO" (ignoring case), it is
        /// left-padded with zeros, so a 9-character result like "123456789" becomes
        /// "0000123456789". vPMC is taken from Prod_ValorUnitario.
        /// </summary>
        private QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdMed CriarTag_TNFeInfNFeDetProdMed(NFe_Item nfeItem)
        {
            if (String.IsNullOrEmpty(nfeItem.Prod_Med_CodigoAnvisa)) return null;

            QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdMed prodMed = new QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetProdMed();
            prodMed.cProdANVISA = ValidarCampo.ValidarString(nfeItem.Prod_Med_CodigoAnvisa, 13);
            if (nfeItem.Prod_Med_CodigoAnvisa.ToUpper() != "ISENTO")
                prodMed.cProdANVISA = ValidarCampo.ValidarString(nfeItem.Prod_Med_CodigoAnvisa, 13).PadLeft(13, '0');

            prodMed.xMotivoIsencao = ValidarCampo.ValidarString(nfeItem.Prod_Med_MotivoIsencaoAnvisa, 255);
            prodMed.vPMC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorUnitario, _decimal2casas, '.');
            return prodMed;
        }
        #endregion
        #region CriarTag_TNFeInfNFeDetImposto
        /// <summary>
        /// Collects the item's tax groups into Items in the order ICMS, IPI, II, ISSQN, each only
        /// when its condition holds. It then always creates PIS and COFINS wrappers whose content
        /// depends on the CST. ICMSUFDest is added only for model "55". numeroItem goes only to the
        /// ICMS builder.
        /// </summary>
        private QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetImposto CriarTag_TNFeInfNFeDetImposto(NFe_Item nfeItem, string numeroItem)
        {
            var tag = new QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetImposto();
            IList<object> itemsImposto = new List<object>();

            #region ICMS
            var icms = this.CriarTag_ICMS(nfeItem, numeroItem);
            // CriarTag_ICMS may return null, and in that case no ICMS wrapper is added.
            if (icms != null)
            {
                var tagIcms = new QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetImpostoICMS();
                tagIcms.Item = icms;
                itemsImposto.Add(tagIcms);
            }
            #endregion
            #region IPI
            // IPI needs all three of these: a goods item, a CST other than -1 and model "55".
            if (!nfeItem.Prod_IsServico && nfeItem.Prod_IpiCST != -1 && nfeItem.NFe.Ide_ModeloDocumento.Equals("55"))
            {
                var ipi = new QuariMex.Schemas.v4.leiauteNFe_v4.TIpi();
                // An empty framing code defaults to "999"; otherwise it is zero-padded to 3, so
                // "5" becomes "005". The producer CNPJ is padded to 14 the same way, and empty
                // seal fields become null.
                ipi.cEnq = string.IsNullOrEmpty(nfeItem.Prod_IpiCodEnquadra) ? "999" : nfeItem.Prod_IpiCodEnquadra.PadLeft(3, '0');
                ipi.CNPJProd = string.IsNullOrEmpty(nfeItem.Prod_IpiCNPJProdutor) ? null : nfeItem.Prod_IpiCNPJProdutor.PadLeft(14, '0');
                ipi.cSelo = string.IsNullOrEmpty(nfeItem.Prod_IpiCodSelo) ? null : nfeItem.Prod_IpiCodSelo;
                ipi.qSelo = string.IsNullOrEmpty(nfeItem.Prod_IpiQuatSelo) ? null : nfeItem.Prod_IpiQuatSelo;

                // CSTs 0, 49, 50 and 99 go to the taxed builder. CSTs 1 to 5 and 51 to 55 go to
                // the non-taxed one.
                switch (nfeItem.Prod_IpiCST)
                {
                    case 0:
                    case 49:
                    case 50:
                    case 99:
                        var tagIPITrib = this.CriarTag_IPITrib(nfeItem);
                        ipi.Item = tagIPITrib;
                        break;

                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                        var tagIPIINT = this.CriarTag_IPIINT(nfeItem);
                        ipi.Item = tagIPIINT;
                        break;
                }

                itemsImposto.Add(ipi);
            }
            #endregion
            #region II
            // Import tax is added only for goods with a positive Prod_IiValor. Once it is added,
            // all four amounts are written even when they are zero.
            if (!nfeItem.Prod_IsServico && nfeItem.Prod_IiValor > 0)
            {
                var ii = new QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetImpostoII();
                ii.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IiValorBC, _decimal2casas, '.');
                ii.vDespAdu = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IiValorDespAdu, _decimal2casas, '.');
                ii.vII = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IiValor, _decimal2casas, '.');
                ii.vIOF = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IiValorOperFinanc, _decimal2casas, '.');
                itemsImposto.Add(ii);
            }
            #endregion            
            #region ISSQN
            // CriarTag_ISSQN returns null when there is nothing to add, and then no ISSQN group is
            // included.
            var issqn = this.CriarTag_ISSQN(nfeItem);
            if (issqn != null) itemsImposto.Add(issqn);
            #endregion

            // Items is assigned after all four groups, so the array keeps the order of the Add
            // calls above.
            tag.Items = itemsImposto.ToArray();
            tag.PIS = new QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetImpostoPIS();
            // PIS CSTs are grouped this way: 1 and 2 use rates, 3 uses quantity, 4 to 9 are
            // non-taxed, and the listed codes from 49 to 99 go to the Outr builder. Any other CST
            // leaves PIS present but with a null Item.
            switch (nfeItem.Prod_PisCst)
            {
                case 1:
                case 2:
                    var pisAliq = this.CriarTag_PISAliq(nfeItem);
                    tag.PIS.Item = pisAliq;
                    break;

                case 3:
                    var pisQtde = this.CriarTag_PISQtde(nfeItem);
                    tag.PIS.Item = pisQtde;
                    break;

                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    var pisNt = this.CriarTag_PISNt(nfeItem);
                    tag.PIS.Item = pisNt;
                    break;

                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                case 66:
                case 67:
                case 70:
                case 71:
                case 72:
                case 73:
                case 74:
                case 75:
                case 98:
                case 99:
                    var pisOutr = this.CriarTag_PISOutr(nfeItem);
                    tag.PIS.Item = pisOutr;
                    break;

                default:
                    tag.PIS.Item = null;
                    break;
            }

            tag.COFINS = new QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetImpostoCOFINS();
            // COFINS uses the same grouping as PIS but reads Prod_CofinsCst. For one item, the two
            // can fall into different groups.
            switch (nfeItem.Prod_CofinsCst)
            {
                case 1:
                case 2:
                    var cofinsAliq = this.CriarTag_COFINSAliq(nfeItem);
                    tag.COFINS.Item = cofinsAliq;
                    break;

                case 3:
                    var cofinsQtde = this.CriarTag_COFINSQtde(nfeItem);
                    tag.COFINS.Item = cofinsQtde;
                    break;

                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    var cofinsNt = this.CriarTag_COFINSNT(nfeItem);
                    tag.COFINS.Item = cofinsNt;
                    break;

                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                case 66:
                case 67:
                case 70:
                case 71:
                case 72:
                case 73:
                case 74:
                case 75:
                case 98:
                case 99:
                    var cofinsOutr = this.CriarTag_COFINSOutr(nfeItem);
                    tag.COFINS.Item = cofinsOutr;
                    break;

                default:
                    tag.COFINS.Item = null;
                    break;
            }
            // ICMSUFDest is built only for model "55", the same model check used for IPI and
            // import declarations.
            if (nfeItem.NFe.Ide_ModeloDocumento.Equals("55")) tag.ICMSUFDest = this.CriarTag_TNFeInfNFeDetImpostoICMSUFDest(nfeItem);

            return tag;
        }
        #endregion
        #region CriarTag_TNFeInfNFeDetImpostoDevol
        /// <summary>
        /// Builds the returned-goods block from the returned percentage and the returned IPI
        /// amount, both with _decimal2casas. It is called only when Ide_FinalidadeNFe is 4.
        /// </summary>
        private QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetImpostoDevol CriarTag_TNFeInfNFeDetImpostoDevol(NFe_Item nfeItem)
        {
            QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetImpostoDevol impostoDevol = new QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetImpostoDevol();
            impostoDevol.pDevol = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercProdutoDevolvido, _decimal2casas, '.');
            impostoDevol.IPI = new QuariMex.Schemas.v4.leiauteNFe_v4.TNFeInfNFeDetImpostoDevolIPI();
            impostoDevol.IPI.vIPIDevol = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IpiDevolvido, _decimal2casas, '.');
            return impostoDevol;
        }
        #endregion        
    }
}
