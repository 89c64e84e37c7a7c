/*
 * Builds the ICMS tax group of one invoice item for the v4 NFe layout, picking the group class
 * from the item's tax situation code (CST or CSOSN). A single switch sends control to one case per
 * code; each case creates the matching schema object, copies the item's figures into it as text
 * through ValidarCampo.ValidarCampoDecimal, and turns codes into generated enum members by parsing
 * "Item" plus the value. Some cases also add the item number to the shared ListIcmsDeson, so that
 * list grows as items are processed. Services and codes with no case return null.
 */
namespace QuariMex.BO.v4
{
    using System;
    using System.Xml.Serialization;
    using QuariMex.Schemas.v4.leiauteNFe_v4;
    using SelreNex.Dominio.Util;
    using SelreNex.Dominio.Entidades;

    public partial class Envio
    {

        #region CriarTag_ICMS
        /// <summary>
        /// Cria tag de ICMS do item
        /// </summary>
        private object CriarTag_ICMS(NFe_Item nfeItem, string numeroItem)
        {
            // Services get no ICMS group at all. The caller receives null here, which is the same
            // result as an unknown code at the end of the method.
            if (nfeItem.Prod_IsServico)
                return null;

            // PadRight adds zeros to the right of a one-character code so it can match the
            // two-digit cases. For example, "0" becomes "00" and matches case "00", and "4"
            // becomes "40". Codes with two or three characters, such as "60" or "101", are left as
            // they are.
            String icmsCst = nfeItem.Prod_IcmsCst.ToString().PadRight(2, '0');
            String origem = string.Empty;
            String modBc = string.Empty;
            String modBcSt = string.Empty;
            String motDes = string.Empty;
            decimal percSt = 0;

            // Both state abbreviations are read from the parent NFe through nfeItem.NFe. This
            // means the item must already be attached to its invoice before this method runs.
            string siglaOrigem = nfeItem.NFe.Emit_SiglaUF;
            string siglaDestino = nfeItem.NFe.Dest_SiglaUF;

            // True only when the emitter and the destination have the same state abbreviation and
            // Ide_Final equals 1. Most FCP blocks below depend on this flag. Differing states, or
            // any other Ide_Final value, leave those optional fields unset.
            Boolean destinoConsumidorFinal = siglaOrigem.Equals(siglaDestino) && nfeItem.NFe.Ide_Final.Equals(1);

            // Each case returns its own object of a different schema type, which is why the return
            // type is object. A code with no case falls through to the null at the end.
            switch (icmsCst)
            {
                #region Codigo de Situacao Tributaria 00 - Tributada integralmente
                // The origin is written as "Item" plus Prod_IcmsOrig. For example, 0 gives
                // "Item0", which Enum.Parse maps to the Torig member of that name. A value with no
                // matching member makes Enum.Parse throw ArgumentException, so the whole call
                // fails rather than returning a partial group. The same pattern and the same
                // failure apply to modBC, modBCST and motDesICMS in every case.
                case "00":

                    //Grupo 00
                    TNFeInfNFeDetImpostoICMSICMS00 icms00 = new TNFeInfNFeDetImpostoICMSICMS00();
                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms00.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                    icms00.CST = TNFeInfNFeDetImpostoICMSICMS00CST.Item00;
                    // Amounts are not stored as numbers. Each one goes through
                    // ValidarCampo.ValidarCampoDecimal with the _decimal2casas format and '.' as
                    // the separator. The schema fields take the resulting text, as the literal
                    // "0.00" assignments further down show.
                    icms00.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC, _decimal2casas, '.');
                    icms00.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor, _decimal2casas, '.');

                    // modBC comes from Prod_IcmsModBaseCalculo, and modBCST in later cases comes
                    // from Prod_IcmsModBCST. Both are parsed as "Item" plus the number against the
                    // enum that belongs to each group type. An enum from one group cannot be
                    // reused for another group.
                    modBc = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                    icms00.modBC = (TNFeInfNFeDetImpostoICMSICMS00ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS00ModBC), modBc);
                    icms00.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, _decimal2casas, '.');

                    // In this group, only pFCP and vFCP are set, and only for a same-state final
                    // consumer with a positive Prod_ValorFundoCombPobreza. No FCP base value is
                    // written here, unlike cases 10, 20, 51, 70 and 90.
                    if (destinoConsumidorFinal && nfeItem.Prod_ValorFundoCombPobreza > 0)
                    {
                        icms00.pFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFundoCombPobreza, _decimal2casas, '.');
                        icms00.vFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFundoCombPobreza, _decimal2casas, '.');
                    }



                    // Case 00 never adds the item to ListIcmsDeson.
                    return icms00;
                #endregion

                #region Codigo de Situacao Tributaria 10 - Tributada com cobranca de ICMS por substituicao Tributaria
                // Case 10 fills both the own-operation fields (vBC, pICMS, vICMS) and the ST
                // fields (modBCST, vBCST, pICMSST, vICMSST, pMVAST) from separate item properties.
                case "10":

                    //Grupo 10
                    TNFeInfNFeDetImpostoICMSICMS10 icms10 = new TNFeInfNFeDetImpostoICMSICMS10();
                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms10.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                    icms10.CST = TNFeInfNFeDetImpostoICMSICMS10CST.Item10;
                    icms10.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC, _decimal2casas, '.');
                    icms10.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor, _decimal2casas, '.');
                    // pMVAST is always written here, even when it is zero. Case 90 writes it only
                    // when it is positive.
                    icms10.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, _decimal2casas, '.');


                    modBc = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                    icms10.modBC = (TNFeInfNFeDetImpostoICMSICMS10ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS10ModBC), modBc);

                    modBcSt = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    icms10.modBCST = (TNFeInfNFeDetImpostoICMSICMS10ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS10ModBCST), modBcSt);
                    icms10.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, _decimal2casas, '.');
                    icms10.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, _decimal2casas, '.');
                    icms10.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, _decimal2casas, '.');
                    icms10.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, _decimal2casas, '.');

                    // The condition is an OR. A positive Prod_ValorFundoCombPobrezaST alone, with
                    // any states, writes all six FCP and FCPST fields, including the non-ST ones.
                    // The plain FCP part alone needs the same-state final-consumer flag. For
                    // example, a different-state sale with an FCPST value of 3.50 and FCP of 0
                    // still sets vBCFCP, pFCP and vFCP, using whatever the item holds.
                    if ((destinoConsumidorFinal && nfeItem.Prod_ValorFundoCombPobreza > 0) || nfeItem.Prod_ValorFundoCombPobrezaST > 0)
                    {
                        icms10.vBCFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFundoCombPobreza, _decimal2casas, '.');
                        icms10.pFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFundoCombPobreza, _decimal2casas, '.');
                        icms10.vFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFundoCombPobreza, _decimal2casas, '.');
                        icms10.vBCFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFundoCombPobrezaST, _decimal2casas, '.');
                        icms10.pFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFundoCombPobrezaST, _decimal2casas, '.');
                        icms10.vFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFundoCombPobrezaST, _decimal2casas, '.');
                    }


                    // Unlike the other CST cases, case 10 adds the item number unconditionally,
                    // because this group is never given a vICMSDeson value. Calling the method
                    // twice for the same item adds the number twice.
                    ListIcmsDeson.Add(numeroItem);

                    return icms10;
                #endregion

                #region Codigo de Situacao Tributaria 20 - Tributada com reducao B.Calculo
                // Case 20 carries the reduced-base fields, with pRedBC taken from
                // Prod_IcmsPercReducaoBC, but no ST fields.
                case "20":

                    //Grupo 20
                    TNFeInfNFeDetImpostoICMSICMS20 icms20 = new TNFeInfNFeDetImpostoICMSICMS20();

                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms20.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                    icms20.CST = TNFeInfNFeDetImpostoICMSICMS20CST.Item20;
                    icms20.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC, _decimal2casas, '.');
                    icms20.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor, _decimal2casas, '.');
                    icms20.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, _decimal2casas, '.');
                    icms20.pRedBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercReducaoBC, _decimal2casas, '.');


                    modBc = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                    icms20.modBC = (TNFeInfNFeDetImpostoICMSICMS20ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS20ModBC), modBc);

                    // vICMSDeson and motDesICMS are set only when Prod_IcmsValorDes is positive. A
                    // zero or negative value skips both and adds the item number to ListIcmsDeson
                    // instead. Cases 30, 40, 41 (non-fuel), 50, 70 and 90 follow the same pattern.
                    if (nfeItem.Prod_IcmsValorDes > 0)
                    {
                        icms20.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes, _decimal2casas, '.');
                        motDes = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                        icms20.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS20MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS20MotDesICMS), motDes);
                    }
                    else
                        ListIcmsDeson.Add(numeroItem);

                    // This FCP block has the AND-only condition from case 00. It also writes
                    // vBCFCP, which case 00 does not.
                    if (destinoConsumidorFinal && nfeItem.Prod_ValorFundoCombPobreza > 0)
                    {
                        icms20.vBCFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFundoCombPobreza, _decimal2casas, '.');
                        icms20.pFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFundoCombPobreza, _decimal2casas, '.');
                        icms20.vFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFundoCombPobreza, _decimal2casas, '.');
                    }

                    return icms20;
                #endregion

                #region Codigo de Situacao Tributaria 30 - Isenta ou nao tributada e com cobranca do ICMS por ST
                // Case 30 has no own-operation base or rate. Only the ST group (vBCST, pICMSST,
                // vICMSST, pMVAST, pRedBCST, modBCST) is filled.
                case "30":

                    //Grupo 30
                    TNFeInfNFeDetImpostoICMSICMS30 icms30 = new TNFeInfNFeDetImpostoICMSICMS30();

                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms30.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                    icms30.CST = TNFeInfNFeDetImpostoICMSICMS30CST.Item30;
                    icms30.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, _decimal2casas, '.');
                    icms30.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, _decimal2casas, '.');

                    modBcSt = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    icms30.modBCST = (TNFeInfNFeDetImpostoICMSICMS30ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS30ModBCST), modBcSt);
                    icms30.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, _decimal2casas, '.');
                    icms30.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, _decimal2casas, '.');
                    icms30.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST, _decimal2casas, '.');

                    // This block tests the ST FCP value, not the plain one, and still requires the
                    // same-state final-consumer flag. A positive Prod_ValorFundoCombPobrezaST on a
                    // sale between different states is therefore left out here, whereas cases 10,
                    // 70 and 90 would include it.
                    if (destinoConsumidorFinal && nfeItem.Prod_ValorFundoCombPobrezaST > 0)
                    {
                        icms30.vBCFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFundoCombPobrezaST, _decimal2casas, '.');
                        icms30.pFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFundoCombPobrezaST, _decimal2casas, '.');
                        icms30.vFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFundoCombPobrezaST, _decimal2casas, '.');
                    }

                    // This is the desonerated-value rule from case 20. The result lands on this
                    // group's own motDesICMS enum type.
                    if (nfeItem.Prod_IcmsValorDes > 0)
                    {
                        icms30.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes, _decimal2casas, '.');
                        motDes = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                        icms30.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS30MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS30MotDesICMS), motDes);
                    }
                    else
                        ListIcmsDeson.Add(numeroItem);

                    return icms30;
                #endregion

                #region Codigo de Situacao Tributaria 40 - Isenta | Codigo de Situacao Tributaria 41 - Nao Tributada | Codigo de Situacao Tributaria 50 - Suspencao
                // Codes 40, 41 and 50 share the ICMS40 group class and differ only in the CST
                // member they set. Code 41 has an extra fuel branch.
                case "40":

                    //Grupo 40
                    TNFeInfNFeDetImpostoICMSICMS40 icms40 = new TNFeInfNFeDetImpostoICMSICMS40();
                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms40.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                    icms40.CST = TNFeInfNFeDetImpostoICMSICMS40CST.Item40;
                    // Only the origin, CST and the optional desonerated pair are filled. No base
                    // or rate fields exist in this path.
                    if (nfeItem.Prod_IcmsValorDes > 0)
                    {
                        icms40.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes, _decimal2casas, '.');
                        motDes = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                        icms40.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS40MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS40MotDesICMS), motDes);
                    }
                    else
                        ListIcmsDeson.Add(numeroItem);

                    return icms40;

                // Code 41 splits on ValidarCodigoANP(nfeItem). When it returns true, the item is
                // written as an ICMSST group with CST 41. Otherwise it uses the same ICMS40 path
                // as code 40.
                case "41":

                    // The fuel branch never touches ListIcmsDeson, whatever Prod_IcmsValorDes
                    // holds.
                    if (ValidarCodigoANP(nfeItem)) //Combustível
                    {
                        TNFeInfNFeDetImpostoICMSICMSST icms41 = new TNFeInfNFeDetImpostoICMSICMSST();
                        origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                        icms41.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                        icms41.CST = TNFeInfNFeDetImpostoICMSICMSSTCST.Item41;
                        icms41.vBCSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCRetST, _decimal2casas, '.');
                        icms41.vICMSSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorRetST, _decimal2casas, '.');
                        // Both destination ST fields are always sent as the literal "0.00". They
                        // are never taken from the item, and they bypass ValidarCampoDecimal.
                        icms41.vBCSTDest = "0.00";
                        icms41.vICMSSTDest = "0.00";
                        return icms41;
                    }
                    else
                    {
                        // This path repeats case 40 exactly except for the CST member. Any change
                        // made to case 40 should also be made here and in case 50.
                        TNFeInfNFeDetImpostoICMSICMS40 icms41 = new TNFeInfNFeDetImpostoICMSICMS40();
                        origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                        icms41.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                        icms41.CST = TNFeInfNFeDetImpostoICMSICMS40CST.Item41;
                        if (nfeItem.Prod_IcmsValorDes > 0)
                        {
                            icms41.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes, _decimal2casas, '.');
                            motDes = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                            icms41.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS40MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS40MotDesICMS), motDes);
                        }
                        else
                            ListIcmsDeson.Add(numeroItem);
                        return icms41;
                    }

                // Code 50 reuses the ICMS40 class and its motDesICMS enum. Only the CST member
                // differs.
                case "50":

                    //Grupo 50
                    TNFeInfNFeDetImpostoICMSICMS40 icms50 = new TNFeInfNFeDetImpostoICMSICMS40();
                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms50.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                    icms50.CST = TNFeInfNFeDetImpostoICMSICMS40CST.Item50;
                    if (nfeItem.Prod_IcmsValorDes > 0)
                    {
                        icms50.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes, _decimal2casas, '.');
                        motDes = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                        icms50.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS40MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS40MotDesICMS), motDes);
                    }
                    else
                        ListIcmsDeson.Add(numeroItem);

                    return icms50;
                #endregion

                #region Codigo de Situacao Tributaria 51 - Diferido
                // Case 51 fills the full deferral group: the base, rate and value, then vICMSOp,
                // pDif and vICMSDif, which are copied from the item rather than computed here.
                case "51":

                    //Grupo 51
                    TNFeInfNFeDetImpostoICMSICMS51 icms51 = new TNFeInfNFeDetImpostoICMSICMS51();

                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms51.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                    icms51.CST = TNFeInfNFeDetImpostoICMSICMS51CST.Item51;

                    modBc = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                    icms51.modBC = (TNFeInfNFeDetImpostoICMSICMS51ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS51ModBC), modBc);
                    // Because of the XmlSerializer "Specified" convention, modBC is not serialized
                    // unless this companion flag is true. Dropping this line would leave modBC out
                    // of the XML even though it has been assigned.
                    icms51.modBCSpecified = true;

                    icms51.pRedBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercReducaoBC, _decimal2casas, '.');
                    icms51.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC, _decimal2casas, '.');
                    icms51.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, _decimal2casas, '.');
                    icms51.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor, _decimal2casas, '.');
                    icms51.vICMSOp = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorOperacao, _decimal2casas, '.');
                    // pDif is the only CST field formatted with _decimal4casas. All other amounts
                    // in this case use _decimal2casas.
                    icms51.pDif = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercDeferimento, _decimal4casas, '.');
                    icms51.vICMSDif = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDeferido, _decimal2casas, '.');

                    // The FCP rule here is the AND-only one from cases 00 and 20. Case 51 never
                    // adds to ListIcmsDeson.
                    if (destinoConsumidorFinal && nfeItem.Prod_ValorFundoCombPobreza > 0)
                    {
                        icms51.vBCFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFundoCombPobreza, _decimal2casas, '.');
                        icms51.pFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFundoCombPobreza, _decimal2casas, '.');
                        icms51.vFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFundoCombPobreza, _decimal2casas, '.');
                    }

                    return icms51;
                #endregion

                #region Codigo de Situacao Tributaria 60 - ICMS Retido anteriormente por substituicao tributaria
                // Code 60 has two branches that differ only in their group class and the CST enum,
                // chosen by ValidarCodigoANP. The fuel branch additionally forces the two
                // destination ST fields to "0.00".
                case "60":

                    // The fuel branch builds an ICMSST group instead of ICMS60. It carries the
                    // retained ST base and value and also the effective-ICMS fields.
                    if (ValidarCodigoANP(nfeItem)) //Combustível
                    {
                        TNFeInfNFeDetImpostoICMSICMSST icms60 = new TNFeInfNFeDetImpostoICMSICMSST();
                        origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                        icms60.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                        icms60.CST = TNFeInfNFeDetImpostoICMSICMSSTCST.Item60;
                        icms60.vBCSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCRetST, _decimal2casas, '.');
                        icms60.vICMSSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorRetST, _decimal2casas, '.');
                        icms60.vICMSSubstituto = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorSubstituto, _decimal2casas, '.');
                        // pST is the sum of Prod_PercAliquotaST and Prod_PercFundoCombPobreza,
                        // formatted after the addition. For example, 17 plus 2 gives 19, written
                        // through _decimal2casas. Note that this uses Prod_PercAliquotaST, a
                        // different property from the Prod_IcmsPercAliquotaST used for pICMSST
                        // elsewhere.
                        percSt = nfeItem.Prod_PercAliquotaST + nfeItem.Prod_PercFundoCombPobreza;
                        icms60.pST = ValidarCampo.ValidarCampoDecimal(percSt, _decimal2casas, '.');
                        // As in the fuel branch of case 41, these are constant zero texts and are
                        // not formatted values.
                        icms60.vBCSTDest = "0.00";
                        icms60.vICMSSTDest = "0.00";

                        // The retained FCP-ST trio is written only for a same-state final consumer
                        // with a positive Prod_ValorFCPSTRet. Otherwise the three fields stay
                        // unset.
                        if (destinoConsumidorFinal && nfeItem.Prod_ValorFCPSTRet > 0)
                        {
                            icms60.vBCFCPSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFCPSTRet, _decimal2casas, '.');
                            icms60.pFCPSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFCPSTRet, _decimal2casas, '.');
                            icms60.vFCPSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFCPSTRet, _decimal2casas, '.');
                        }

                        // All four effective-ICMS fields are gated on Prod_ValorIcmsEfet alone. A
                        // positive base or rate with a zero value is not written.
                        if (nfeItem.Prod_ValorIcmsEfet > 0)
                        {
                            icms60.pRedBCEfet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercRedBCEfet, _decimal2casas, '.');
                            icms60.vBCEfet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCEfet, _decimal2casas, '.');
                            icms60.pICMSEfet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercIcmsEfet, _decimal2casas, '.');
                            icms60.vICMSEfet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorIcmsEfet, _decimal2casas, '.');
                        }

                        return icms60;
                    }
                    else
                    {
                        // The non-fuel branch uses the regular ICMS60 group. It has no destination
                        // ST fields, and everything else is filled exactly as in the fuel branch.
                        TNFeInfNFeDetImpostoICMSICMS60 icms60 = new TNFeInfNFeDetImpostoICMSICMS60();
                        origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                        icms60.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                        icms60.CST = TNFeInfNFeDetImpostoICMSICMS60CST.Item60;
                        icms60.vBCSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCRetST, _decimal2casas, '.');
                        icms60.vICMSSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorRetST, _decimal2casas, '.');
                        icms60.vICMSSubstituto = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorSubstituto, _decimal2casas, '.');

                        // This is the same summed rate as in the fuel branch. For example, 12 plus
                        // 0 gives 12 when the item has no FCP rate.
                        percSt = nfeItem.Prod_PercAliquotaST + nfeItem.Prod_PercFundoCombPobreza;
                        icms60.pST = ValidarCampo.ValidarCampoDecimal(percSt, _decimal2casas, '.');

                        if (destinoConsumidorFinal && nfeItem.Prod_ValorFCPSTRet > 0)
                        {
                            icms60.vBCFCPSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFCPSTRet, _decimal2casas, '.');
                            icms60.pFCPSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFCPSTRet, _decimal2casas, '.');
                            icms60.vFCPSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFCPSTRet, _decimal2casas, '.');
                        }

                        if (nfeItem.Prod_ValorIcmsEfet > 0)
                        {
                            icms60.pRedBCEfet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercRedBCEfet, _decimal2casas, '.');
                            icms60.vBCEfet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCEfet, _decimal2casas, '.');
                            icms60.pICMSEfet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercIcmsEfet, _decimal2casas, '.');
                            icms60.vICMSEfet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorIcmsEfet, _decimal2casas, '.');
                        }

                        return icms60;
                    }
                #endregion

                #region Codigo de Situacao Tributaria 70 - Tributada com ICMS por substituicao tributaria e com reducao de base de ICMS
                // Case 70 combines the reduced own-operation base (pRedBC) with a reduced ST base
                // (pRedBCST). All of these are written even when they are zero.
                case "70":

                    //Grupo 70
                    TNFeInfNFeDetImpostoICMSICMS70 icms70 = new TNFeInfNFeDetImpostoICMSICMS70();

                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms70.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                    icms70.CST = TNFeInfNFeDetImpostoICMSICMS70CST.Item70;
                    icms70.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC, _decimal2casas, '.');
                    icms70.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor, _decimal2casas, '.');

                    modBc = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                    icms70.modBC = (TNFeInfNFeDetImpostoICMSICMS70ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS70ModBC), modBc);

                    modBcSt = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    icms70.modBCST = (TNFeInfNFeDetImpostoICMSICMS70ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS70ModBCST), modBcSt);

                    icms70.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, _decimal2casas, '.');
                    icms70.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, _decimal2casas, '.');
                    icms70.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, _decimal2casas, '.');
                    icms70.pRedBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercReducaoBC, _decimal2casas, '.');
                    icms70.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST, _decimal2casas, '.');
                    icms70.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, _decimal2casas, '.');
                    icms70.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, _decimal2casas, '.');

                    // This uses the same OR condition as case 10. A positive FCPST value on its
                    // own writes all six FCP fields.
                    if ((destinoConsumidorFinal && nfeItem.Prod_ValorFundoCombPobreza > 0) || nfeItem.Prod_ValorFundoCombPobrezaST > 0)
                    {
                        icms70.vBCFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFundoCombPobreza, _decimal2casas, '.');
                        icms70.pFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFundoCombPobreza, _decimal2casas, '.');
                        icms70.vFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFundoCombPobreza, _decimal2casas, '.');
                        icms70.vBCFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFundoCombPobrezaST, _decimal2casas, '.');
                        icms70.pFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFundoCombPobrezaST, _decimal2casas, '.');
                        icms70.vFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFundoCombPobrezaST, _decimal2casas, '.');
                    }

                    // Case 70 uses the same desonerated-value rule, applied to this group's own
                    // motDesICMS enum.
                    if (nfeItem.Prod_IcmsValorDes > 0)
                    {
                        icms70.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes, _decimal2casas, '.');
                        motDes = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                        icms70.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS70MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS70MotDesICMS), motDes);
                    }
                    else
                        ListIcmsDeson.Add(numeroItem);

                    return icms70;
                #endregion

                #region Codigo de Situacao Tributaria 90 - Outros
                // Case 90 fills every own-operation and ST field. The only difference from case 70
                // is how pMVAST is handled.
                case "90":

                    //Grupo 90
                    TNFeInfNFeDetImpostoICMSICMS90 icms90 = new TNFeInfNFeDetImpostoICMSICMS90();

                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms90.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                    icms90.CST = TNFeInfNFeDetImpostoICMSICMS90CST.Item90;
                    icms90.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC, _decimal2casas, '.');
                    icms90.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor, _decimal2casas, '.');

                    modBc = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                    icms90.modBC = (TNFeInfNFeDetImpostoICMSICMS90ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS90ModBC), modBc);

                    modBcSt = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    icms90.modBCST = (TNFeInfNFeDetImpostoICMSICMS90ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS90ModBCST), modBcSt);

                    icms90.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, _decimal2casas, '.');
                    icms90.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, _decimal2casas, '.');
                    // pMVAST is assigned only for a positive margin. At zero the field keeps its
                    // default, so no formatted zero is produced.
                    if (nfeItem.Prod_IcmsPercMargValAdST > 0)
                        icms90.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, _decimal2casas, '.');
                    icms90.pRedBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercReducaoBC, _decimal2casas, '.');
                    icms90.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST, _decimal2casas, '.');
                    icms90.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, _decimal2casas, '.');
                    icms90.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, _decimal2casas, '.');

                    // This uses the OR condition from cases 10 and 70.
                    if ((destinoConsumidorFinal && nfeItem.Prod_ValorFundoCombPobreza > 0) || nfeItem.Prod_ValorFundoCombPobrezaST > 0)
                    {
                        icms90.vBCFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFundoCombPobreza, _decimal2casas, '.');
                        icms90.pFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFundoCombPobreza, _decimal2casas, '.');
                        icms90.vFCP = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFundoCombPobreza, _decimal2casas, '.');
                        icms90.vBCFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFundoCombPobrezaST, _decimal2casas, '.');
                        icms90.pFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFundoCombPobrezaST, _decimal2casas, '.');
                        icms90.vFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFundoCombPobrezaST, _decimal2casas, '.');
                    }

                    // When there is no positive desonerated value, the item number goes to
                    // ListIcmsDeson, as in the earlier CST cases.
                    if (nfeItem.Prod_IcmsValorDes > 0)
                    {
                        icms90.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes, _decimal2casas, '.');
                        motDes = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                        icms90.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS90MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS90MotDesICMS), motDes);
                    }
                    else
                    {
                        ListIcmsDeson.Add(numeroItem);
                    }

                    return icms90;
                #endregion

                #region Codigo de Situacao Tributaria 101 - Simples Nacional - Com credito
                // From here on the cases handle CSOSN codes. They set CSOSN instead of CST and
                // never add to ListIcmsDeson.
                case "101":

                    TNFeInfNFeDetImpostoICMSICMSSN101 icmsSN101 = new TNFeInfNFeDetImpostoICMSICMSSN101();
                    icmsSN101.CSOSN = TNFeInfNFeDetImpostoICMSICMSSN101CSOSN.Item101;
                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN101.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                    // The credit rate pCredSN is formatted with _decimal4casas, while its value
                    // vCredICMSSN uses _decimal2casas. Cases 201 and 900 follow the same split.
                    icmsSN101.pCredSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliqCredSN, _decimal4casas, '.');
                    icmsSN101.vCredICMSSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorCredSN, _decimal2casas, '.');

                    return icmsSN101;
                #endregion

                #region Codigo de Situacao Tributaria 102 - Simples Nacional - Sem circulacao de mercadoria, imune, isenta e nao tributada
                // Codes 102, 103, 300 and 400 all build the ICMSSN102 class and set only the
                // origin and the CSOSN member.
                case "102":

                    TNFeInfNFeDetImpostoICMSICMSSN102 icmsSN102 = new TNFeInfNFeDetImpostoICMSICMSSN102();
                    icmsSN102.CSOSN = TNFeInfNFeDetImpostoICMSICMSSN102CSOSN.Item102;
                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN102.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                    return icmsSN102;
                #endregion

                #region Codigo de Situacao Tributaria 103 - Simples Nacional - Isencao do ICMS
                // This case is the same as 102 except for the CSOSN member, Item103.
                case "103":

                    TNFeInfNFeDetImpostoICMSICMSSN102 icmsSN103 = new TNFeInfNFeDetImpostoICMSICMSSN102();
                    icmsSN103.CSOSN = TNFeInfNFeDetImpostoICMSICMSSN102CSOSN.Item103;
                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN103.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                    return icmsSN103;
                #endregion

                #region Codigo de Situacao Tributaria 300 - Simples Nacional - Imune
                // This case is the same as 102 except for the CSOSN member, Item300.
                case "300":

                    TNFeInfNFeDetImpostoICMSICMSSN102 icmsSN300 = new TNFeInfNFeDetImpostoICMSICMSSN102();
                    icmsSN300.CSOSN = TNFeInfNFeDetImpostoICMSICMSSN102CSOSN.Item300;
                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN300.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                    return icmsSN300;
                #endregion

                #region Codigo de Situacao Tributaria 400 - Simples Nacional - Nao tributada
                // This case is the same as 102 except for the CSOSN member, Item400.
                case "400":

                    TNFeInfNFeDetImpostoICMSICMSSN102 icmsSN400 = new TNFeInfNFeDetImpostoICMSICMSSN102();
                    icmsSN400.CSOSN = TNFeInfNFeDetImpostoICMSICMSSN102CSOSN.Item400;
                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN400.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                    return icmsSN400;
                #endregion

                #region Codigo de Situacao Tributaria 201 - Simples Nacional - Com permissao de credito e com cobranca do ICMS por ST
                // CSOSN 201 combines the ST group with the Simples Nacional credit fields. It has
                // no own-operation base or rate.
                case "201":

                    TNFeInfNFeDetImpostoICMSICMSSN201 icmsSN201 = new TNFeInfNFeDetImpostoICMSICMSSN201();
                    icmsSN201.CSOSN = TNFeInfNFeDetImpostoICMSICMSSN201CSOSN.Item201;
                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN201.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                    modBcSt = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    icmsSN201.modBCST = (TNFeInfNFeDetImpostoICMSICMSSN201ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMSSN201ModBCST), modBcSt);
                    icmsSN201.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, _decimal2casas, '.');
                    icmsSN201.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, _decimal2casas, '.');
                    icmsSN201.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST, _decimal2casas, '.');
                    icmsSN201.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, _decimal2casas, '.');
                    icmsSN201.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, _decimal2casas, '.');
                    icmsSN201.pCredSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliqCredSN, _decimal4casas, '.');
                    icmsSN201.vCredICMSSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorCredSN, _decimal2casas, '.');

                    // The FCP-ST trio is written only for a same-state final consumer with a
                    // positive Prod_ValorFundoCombPobrezaST. This is the AND-only rule from case
                    // 30.
                    if (destinoConsumidorFinal && nfeItem.Prod_ValorFundoCombPobrezaST > 0)
                    {
                        icmsSN201.vBCFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFundoCombPobrezaST, _decimal2casas, '.');
                        icmsSN201.pFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFundoCombPobrezaST, _decimal2casas, '.');
                        icmsSN201.vFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFundoCombPobrezaST, _decimal2casas, '.');
                    }

                    return icmsSN201;
                #endregion

                #region Codigo de Situacao Tributaria 202 - Simples Nacional
                // Codes 202 and 203 share the ICMSSN202 class and its enums. They carry ST fields
                // but no credit fields.
                case "202":

                    TNFeInfNFeDetImpostoICMSICMSSN202 icmsSN202 = new TNFeInfNFeDetImpostoICMSICMSSN202();
                    icmsSN202.CSOSN = TNFeInfNFeDetImpostoICMSICMSSN202CSOSN.Item202;
                    modBcSt = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    // Here modBCST is parsed before the origin. The order has no effect on the
                    // result, but either parse can throw for a value with no matching enum member.
                    icmsSN202.modBCST = (TNFeInfNFeDetImpostoICMSICMSSN202ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMSSN202ModBCST), modBcSt);
                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN202.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                    icmsSN202.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, _decimal2casas, '.');
                    icmsSN202.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, _decimal2casas, '.');
                    icmsSN202.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST, _decimal2casas, '.');
                    icmsSN202.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, _decimal2casas, '.');
                    icmsSN202.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, _decimal2casas, '.');

                    if (destinoConsumidorFinal && nfeItem.Prod_ValorFundoCombPobrezaST > 0)
                    {
                        icmsSN202.vBCFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFundoCombPobrezaST, _decimal2casas, '.');
                        icmsSN202.pFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFundoCombPobrezaST, _decimal2casas, '.');
                        icmsSN202.vFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFundoCombPobrezaST, _decimal2casas, '.');
                    }

                    return icmsSN202;
                #endregion

                #region Codigo de Situacao Tributaria 203 - Simples Nacional
                // This case is the same as 202 except for the CSOSN member, Item203.
                case "203":

                    TNFeInfNFeDetImpostoICMSICMSSN202 icmsSN203 = new TNFeInfNFeDetImpostoICMSICMSSN202();
                    icmsSN203.CSOSN = TNFeInfNFeDetImpostoICMSICMSSN202CSOSN.Item203;
                    modBcSt = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    icmsSN203.modBCST = (TNFeInfNFeDetImpostoICMSICMSSN202ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMSSN202ModBCST), modBcSt);
                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN203.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                    icmsSN203.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, _decimal2casas, '.');
                    icmsSN203.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, _decimal2casas, '.');
                    icmsSN203.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST, _decimal2casas, '.');
                    icmsSN203.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, _decimal2casas, '.');
                    icmsSN203.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, _decimal2casas, '.');

                    if (destinoConsumidorFinal && nfeItem.Prod_ValorFundoCombPobrezaST > 0)
                    {
                        icmsSN203.vBCFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFundoCombPobrezaST, _decimal2casas, '.');
                        icmsSN203.pFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFundoCombPobrezaST, _decimal2casas, '.');
                        icmsSN203.vFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFundoCombPobrezaST, _decimal2casas, '.');
                    }

                    return icmsSN203;
                #endregion

                #region Codigo de Situacao Tributaria 500 - Simples Nacional - ICMS cobrado anteriormente por ST
                // CSOSN 500 mirrors the non-fuel branch of CST 60: retained ST values, the
                // substitute value, the summed pST, and the optional retained FCP and
                // effective-ICMS blocks.
                case "500":

                    TNFeInfNFeDetImpostoICMSICMSSN500 icmsSN500 = new TNFeInfNFeDetImpostoICMSICMSSN500();

                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN500.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                    icmsSN500.CSOSN = TNFeInfNFeDetImpostoICMSICMSSN500CSOSN.Item500;
                    icmsSN500.vBCSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCRetST, _decimal2casas, '.');
                    icmsSN500.vICMSSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorRetST, _decimal2casas, '.');
                    icmsSN500.vICMSSubstituto = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorSubstituto, _decimal2casas, '.');

                    // This is the same sum as in CST 60. For example, 18 plus 2 gives a pST of 20
                    // formatted with _decimal2casas.
                    percSt = nfeItem.Prod_PercAliquotaST + nfeItem.Prod_PercFundoCombPobreza;
                    icmsSN500.pST = ValidarCampo.ValidarCampoDecimal(percSt, _decimal2casas, '.');

                    // The retained FCP-ST fields are written only for a same-state final consumer
                    // with a positive Prod_ValorFCPSTRet.
                    if (destinoConsumidorFinal && nfeItem.Prod_ValorFCPSTRet > 0)
                    {
                        icmsSN500.vBCFCPSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFCPSTRet, _decimal2casas, '.');
                        icmsSN500.pFCPSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFCPSTRet, _decimal2casas, '.');
                        icmsSN500.vFCPSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFCPSTRet, _decimal2casas, '.');
                    }

                    // The four effective-ICMS fields depend only on Prod_ValorIcmsEfet being
                    // positive.
                    if (nfeItem.Prod_ValorIcmsEfet > 0)
                    {
                        icmsSN500.pRedBCEfet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercRedBCEfet, _decimal2casas, '.');
                        icmsSN500.vBCEfet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCEfet, _decimal2casas, '.');
                        icmsSN500.pICMSEfet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercIcmsEfet, _decimal2casas, '.');
                        icmsSN500.vICMSEfet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorIcmsEfet, _decimal2casas, '.');
                    }

                    return icmsSN500;
                #endregion

                #region Codigo de Situacao Tributaria 900 - Simples Nacional - Outros
                // CSOSN 900 fills the widest group: both base methods, the own-operation and ST
                // values, and the credit fields.
                case "900":

                    TNFeInfNFeDetImpostoICMSICMSSN900 icmsSN900 = new TNFeInfNFeDetImpostoICMSICMSSN900();

                    origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN900.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                    icmsSN900.CSOSN = TNFeInfNFeDetImpostoICMSICMSSN900CSOSN.Item900;
                    modBc = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                    icmsSN900.modBC = (TNFeInfNFeDetImpostoICMSICMSSN900ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMSSN900ModBC), modBc);
                    modBcSt = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    icmsSN900.modBCST = (TNFeInfNFeDetImpostoICMSICMSSN900ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMSSN900ModBCST), modBcSt);
                    icmsSN900.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC, _decimal2casas, '.');
                    icmsSN900.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor, _decimal2casas, '.');
                    icmsSN900.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, _decimal2casas, '.');
                    icmsSN900.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, _decimal2casas, '.');
                    // These three optional percentages become null unless they are positive. Zero
                    // or negative values are therefore not written, while the remaining fields are
                    // formatted even at zero.
                    icmsSN900.pMVAST = nfeItem.Prod_IcmsPercMargValAdST > 0 ? ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, _decimal2casas, '.') : null;
                    icmsSN900.pRedBC = nfeItem.Prod_IcmsPercReducaoBC > 0 ? ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercReducaoBC, _decimal2casas, '.') : null;
                    icmsSN900.pRedBCST = nfeItem.Prod_IcmsPercRedBCST > 0 ? ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST, _decimal2casas, '.') : null;
                    icmsSN900.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, _decimal2casas, '.');
                    icmsSN900.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, _decimal2casas, '.');
                    // The credit rate again uses _decimal4casas, matching cases 101 and 201.
                    icmsSN900.pCredSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliqCredSN, _decimal4casas, '.');
                    icmsSN900.vCredICMSSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorCredSN, _decimal2casas, '.');

                    // The FCP-ST trio is written for a same-state final consumer with a positive
                    // ST FCP value, as in cases 201 to 203.
                    if (destinoConsumidorFinal && nfeItem.Prod_ValorFundoCombPobrezaST > 0)
                    {
                        icmsSN900.vBCFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorBCFundoCombPobrezaST, _decimal2casas, '.');
                        icmsSN900.pFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PercFundoCombPobrezaST, _decimal2casas, '.');
                        icmsSN900.vFCPST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorFundoCombPobrezaST, _decimal2casas, '.');
                    }

                    return icmsSN900;
                    #endregion

            }
            // This is reached only when no case matched, for example a padded code such as "61" or
            // "02". The caller gets null, just as it does for a service item.
            return null;
        }
        #endregion
    }

}
