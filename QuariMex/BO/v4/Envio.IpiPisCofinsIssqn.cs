/*
 * Builds the XML serialization objects for one item's IPI, PIS, COFINS and ISSQN tax groups from
 * an NFe_Item, and checks the item's fuel product code against a fixed list. Each CriarTag_ method
 * reads fields from the item and creates a new object. Code values become enum members by
 * prefixing "Item" to the value's text and calling Enum.Parse, and amounts are formatted through
 * ValidarCampo.ValidarCampoDecimal. The only instance member these methods read is _decimal2casas,
 * so they keep no state between calls and need no call order. The IPI non-taxed and ISSQN builders
 * can return null instead of an object, and callers must allow for that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuariMex.Schemas.v4.leiauteNFe_v4;
using System.Xml.Serialization;
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Util;
using System.Xml.Schema;
using QuariMex.BO.v4;

namespace QuariMex.BO.v4
{
    public partial class Envio
    {
        /// <summary>
        /// Cria o schema da tag TIpiIPITrib  do produto/serviço enviado
        /// </summary>
        /// <param name="nfeItem">NFe_Item.</param>
        /// <returns>O schema da tag TIpiIPITrib  do produto/serviço enviado.</returns>
        private object CriarTag_IPITrib(NFe_Item nfeItem)
        {
            // Builds the taxed IPI group: the CST enum, the tax value, and the base and rate
            // carried as a choice list. The CST text is padded on the right, so a CST printing as
            // "5" becomes "50" and then "Item50", while a two-character CST is unchanged.
            TIpiIPITrib ipiTrib = new TIpiIPITrib();

            //IPI
            string strCST = "Item" + nfeItem.Prod_IpiCST.ToString().PadRight(2, '0');
            // Enum.Parse throws ArgumentException when the built name is not a member of
            // TIpiIPITribCST, so an unknown CST stops the build instead of yielding a tag without
            // a CST.
            ipiTrib.CST = (TIpiIPITribCST)Enum.Parse(typeof(TIpiIPITribCST), strCST);
            // vIPI is set directly on the object, outside the choice list built below.
            ipiTrib.vIPI = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IpiValor, _decimal2casas, '.');

            // Items and ItemsElementName are parallel arrays used by XmlSerializer's choice
            // mechanism. Entry i of ItemsElementName names the element written for entry i of
            // Items, so every Add to one list must be paired with an Add to the other, in the same
            // order.
            IList<string> outrIpiTrib = new List<string>();
            IList<ItemsChoiceType> choiceType = new List<ItemsChoiceType>();

            // The base goes in first and is tagged vBC. The rate follows and is tagged pIPI, so
            // the element order in the output follows the order of these Add calls.
            outrIpiTrib.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IpiValorBC, _decimal2casas, '.'));
            choiceType.Add(ItemsChoiceType.vBC);
            outrIpiTrib.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IpiAliquota, _decimal2casas, '.'));
            choiceType.Add(ItemsChoiceType.pIPI);

            // Both arrays are taken only after every pair has been added. Converting earlier would
            // leave the later pairs out of the serialized tag.
            ipiTrib.Items = outrIpiTrib.ToArray();
            ipiTrib.ItemsElementName = choiceType.ToArray();

            return ipiTrib;
        }

        /// <summary>
        /// Cria o schema da tag TIpiIPINT  do produto/serviço enviado
        /// </summary>
        /// <param name="nfeItem">NFe_Item.</param>
        /// <returns>O schema da tag TIpiIPINT  do produto/serviço enviado.</returns>

        private object CriarTag_IPIINT(NFe_Item nfeItem)
        {
            // The object is created before the CST check, and it is simply discarded when the
            // method returns null below.
            TIpiIPINT ipiNT = new TIpiIPINT();

            // Returns null for these four CST strings, so no non-taxed IPI group is produced for
            // them. The comparison uses the ToString form, so a CST that prints as "0" rather than
            // "00" does not match here and goes on to parsing.
            if (nfeItem.Prod_IpiCST.ToString() == "00" || nfeItem.Prod_IpiCST.ToString() == "49"
                || nfeItem.Prod_IpiCST.ToString() == "50" || nfeItem.Prod_IpiCST.ToString() == "99")
                return null;

            // Left padding with '0' turns a CST of 3 into "03" and then "Item03". Codes already
            // two characters long pass through unchanged.
            string strCST = "Item" + nfeItem.Prod_IpiCST.ToString().PadLeft(2, '0');
            ipiNT.CST = (TIpiIPINTCST)Enum.Parse(typeof(TIpiIPINTCST), strCST);
            return ipiNT;
        }

        /// <summary>
        /// Cria o schema da tag TNFeInfNFeDetImpostoPISPISAliq  do produto/serviço enviado
        /// </summary>
        /// <param name="nfeItem">NFe_Item.</param>
        /// <returns>O schema da tag TNFeInfNFeDetImpostoPISPISAliq  do produto/serviço enviado.</returns>
        private object CriarTag_PISAliq(NFe_Item nfeItem)
        {
            // Builds the PIS-by-rate group. The CST, base, percentage and value are all plain
            // properties, with no choice arrays. The value comes from Prod_Pis_Valor, which the
            // quantity and other-PIS builders also read, so all three report the same stored
            // amount.
            TNFeInfNFeDetImpostoPISPISAliq pisAliq = new TNFeInfNFeDetImpostoPISPISAliq();

            // This uses the same padding as the other PIS builders: a CST of 1 becomes "Item01". A
            // name missing from the target enum makes Enum.Parse throw.
            string strCST = "Item" + nfeItem.Prod_PisCst.ToString().PadLeft(2, '0');
            pisAliq.CST = (TNFeInfNFeDetImpostoPISPISAliqCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoPISPISAliqCST), strCST);
            pisAliq.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisAliq_ValorBC, _decimal2casas, '.');
            pisAliq.pPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisAliq_PercAliquota, _decimal2casas, '.');
            pisAliq.vPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Pis_Valor, _decimal2casas, '.');
            return pisAliq;
        }

        /// <summary>
        /// Cria o schema da tag TNFeInfNFeDetImpostoPISPISQtde  do produto/serviço enviado
        /// </summary>
        /// <param name="nfeItem">NFe_Item.</param>
        /// <returns>O schema da tag TNFeInfNFeDetImpostoPISPISQtde  do produto/serviço enviado.</returns>

        private object CriarTag_PISQtde(NFe_Item nfeItem)
        {
            // Builds the PIS-by-quantity group. The CST is handled as in the rate variant. The
            // quantity base and the per-unit rate go through ValidarCampoDecimal with the same
            // _decimal2casas argument as the monetary fields.
            TNFeInfNFeDetImpostoPISPISQtde pisQtde = new TNFeInfNFeDetImpostoPISPISQtde();
            string strCST = "Item" + nfeItem.Prod_PisCst.ToString().PadLeft(2, '0');
            pisQtde.CST = (TNFeInfNFeDetImpostoPISPISQtdeCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoPISPISQtdeCST), strCST);
            pisQtde.qBCProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisQ_QuantBCProd, _decimal2casas, '.');
            pisQtde.vAliqProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisQ_ValorAliquota, _decimal2casas, '.');
            pisQtde.vPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Pis_Valor, _decimal2casas, '.');
            return pisQtde;
        }

        /// <summary>
        /// Cria o schema da tag TNFeInfNFeDetImpostoPISPISNT  do produto/serviço enviado
        /// </summary>
        /// <param name="nfeItem">NFe_Item.</param>
        /// <returns>O schema da tag TNFeInfNFeDetImpostoPISPISNT  do produto/serviço enviado.</returns>
        private object CriarTag_PISNt(NFe_Item nfeItem)
        {
            // Builds the non-taxed PIS group, which carries only the CST. A CST with no member in
            // TNFeInfNFeDetImpostoPISPISNTCST makes Enum.Parse throw.
            TNFeInfNFeDetImpostoPISPISNT pisNt = new TNFeInfNFeDetImpostoPISPISNT();
            string strCST = "Item" + nfeItem.Prod_PisCst.ToString().PadLeft(2, '0');
            pisNt.CST = (TNFeInfNFeDetImpostoPISPISNTCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoPISPISNTCST), strCST);

            return pisNt;
        }

        /// <summary>
        /// Cria o schema da tag TNFeInfNFeDetImpostoPISPISOutr  do produto/serviço enviado
        /// </summary>
        /// <param name="nfeItem">NFe_Item.</param>
        /// <returns>O schema da tag TNFeInfNFeDetImpostoPISPISOutr  do produto/serviço enviado.</returns>

        private object CriarTag_PISOutr(NFe_Item nfeItem)
        {
            // Builds the other-PIS group. The base and percentage go through the choice arrays,
            // first vBC and then pPIS, typed by ItemsChoiceType1, while vPIS is set directly on
            // the object.
            TNFeInfNFeDetImpostoPISPISOutr pisOutrQtde = new TNFeInfNFeDetImpostoPISPISOutr();
            string strCST = "Item" + nfeItem.Prod_PisCst.ToString().PadLeft(2, '0');
            pisOutrQtde.CST = (TNFeInfNFeDetImpostoPISPISOutrCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoPISPISOutrCST), strCST);

            // Keep these two lists the same length and in matching order. A mismatch would pair a
            // value with the wrong element name when the object is serialized.
            IList<string> outrList = new List<string>();
            IList<ItemsChoiceType1> choiceType = new List<ItemsChoiceType1>();

            outrList.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisOut_ValorBC, _decimal2casas, '.'));
            choiceType.Add(ItemsChoiceType1.vBC);
            outrList.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisOut_PercAliquota, _decimal2casas, '.'));
            choiceType.Add(ItemsChoiceType1.pPIS);

            pisOutrQtde.vPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Pis_Valor, _decimal2casas, '.');
            pisOutrQtde.Items = outrList.ToArray();
            pisOutrQtde.ItemsElementName = choiceType.ToArray();

            return pisOutrQtde;
        }

        /// <summary>
        /// Cria o schema da tag TNFeInfNFeDetImpostoPISST  do produto/serviço enviado
        /// </summary>
        /// <param name="nfeItem">NFe_Item.</param>
        /// <returns>O schema da tag TNFeInfNFeDetImpostoPISST  do produto/serviço enviado.</returns>

        private object CriarTag_PISST(NFe_Item nfeItem)
        {
            // Builds the PIS substitution group, which has no CST. It reads the separate
            // Prod_PisST_ fields rather than the Prod_Pis_ ones, including its own value
            // Prod_PisST_Valor. The vBC/pPIS pair is tagged with ItemsChoiceType2.
            TNFeInfNFeDetImpostoPISST pisSt = new TNFeInfNFeDetImpostoPISST();

            IList<string> pisInfo = new List<string>();
            IList<ItemsChoiceType2> choiceType = new List<ItemsChoiceType2>();

            pisInfo.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisST_ValorBC, _decimal2casas, '.'));
            choiceType.Add(ItemsChoiceType2.vBC);
            pisInfo.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisST_PercAliquota, _decimal2casas, '.'));
            choiceType.Add(ItemsChoiceType2.pPIS);

            pisSt.vPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisST_Valor, _decimal2casas, '.');
            pisSt.Items = pisInfo.ToArray();
            pisSt.ItemsElementName = choiceType.ToArray();

            return pisSt;
        }
        /// <summary>
        /// Cria o schema da tag TNFeInfNFeDetImpostoCOFINSCOFINSAliq  do produto/serviço enviado
        /// </summary>
        /// <param name="nfeItem">NFe_Item.</param>
        /// <returns>O schema da tag TNFeInfNFeDetImpostoCOFINSCOFINSAliq  do produto/serviço enviado.</returns>

        private object CriarTag_COFINSAliq(NFe_Item nfeItem)
        {
            // Builds the COFINS-by-rate group in the same way as the PIS rate builder, using the
            // Prod_Cofins fields. vCOFINS comes from Prod_Cofins_Valor, which the quantity and
            // other-COFINS builders share.
            TNFeInfNFeDetImpostoCOFINSCOFINSAliq cofinsAliq = new TNFeInfNFeDetImpostoCOFINSCOFINSAliq();
            string strCST = "Item" + nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0');
            cofinsAliq.CST = (TNFeInfNFeDetImpostoCOFINSCOFINSAliqCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoCOFINSCOFINSAliqCST), strCST);
            cofinsAliq.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsAliq_ValorBC, _decimal2casas, '.');
            cofinsAliq.pCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsAliq_PercAliquota, _decimal2casas, '.');
            cofinsAliq.vCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Cofins_Valor, _decimal2casas, '.');
            return cofinsAliq;
        }

        /// <summary>
        /// Cria o schema da tag TNFeInfNFeDetImpostoCOFINSCOFINSQtde  do produto/serviço enviado
        /// </summary>
        /// <param name="nfeItem">NFe_Item.</param>
        /// <returns>O schema da tag TNFeInfNFeDetImpostoCOFINSCOFINSQtde  do produto/serviço enviado.</returns>
        private object CriarTag_COFINSQtde(NFe_Item nfeItem)
        {
            // Builds the COFINS-by-quantity group. It uses the CST handling shared by the COFINS
            // builders and fills the quantity base and per-unit rate from the Prod_CofinsQ_
            // fields.
            TNFeInfNFeDetImpostoCOFINSCOFINSQtde cofinsQtde = new TNFeInfNFeDetImpostoCOFINSCOFINSQtde();
            string strCST = "Item" + nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0');
            cofinsQtde.CST = (TNFeInfNFeDetImpostoCOFINSCOFINSQtdeCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoCOFINSCOFINSQtdeCST), strCST);
            cofinsQtde.qBCProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsQ_QuantBCProd, _decimal2casas, '.');
            cofinsQtde.vAliqProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsQ_ValorAliProd, _decimal2casas, '.');
            cofinsQtde.vCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Cofins_Valor, _decimal2casas, '.');
            return cofinsQtde;
        }

        /// <summary>
        /// Cria o schema da tag TNFeInfNFeDetImpostoCOFINSCOFINSNT  do produto/serviço enviado
        /// </summary>
        /// <param name="nfeItem">NFe_Item.</param>
        /// <returns>O schema da tag TNFeInfNFeDetImpostoCOFINSCOFINSNT  do produto/serviço enviado.</returns>
        private object CriarTag_COFINSNT(NFe_Item nfeItem)
        {
            // Builds the non-taxed COFINS group, which holds only the parsed CST. An unknown code
            // throws from Enum.Parse.
            TNFeInfNFeDetImpostoCOFINSCOFINSNT cofinsNt = new TNFeInfNFeDetImpostoCOFINSCOFINSNT();
            string strCST = "Item" + nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0');
            cofinsNt.CST = (TNFeInfNFeDetImpostoCOFINSCOFINSNTCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoCOFINSCOFINSNTCST), strCST);
            return cofinsNt;
        }

        /// <summary>
        /// Cria o schema da tag TNFeInfNFeDetImpostoCOFINSCOFINSOutr  do produto/serviço enviado
        /// </summary>
        /// <param name="nfeItem">NFe_Item.</param>
        /// <returns>O schema da tag TNFeInfNFeDetImpostoCOFINSCOFINSOutr  do produto/serviço enviado.</returns>
        private object CriarTag_COFINSOutr(NFe_Item nfeItem)
        {
            // Builds the other-COFINS group. The base and percentage are written through choice
            // arrays tagged vBC and pCOFINS with ItemsChoiceType3, and both lists must stay
            // aligned entry for entry.
            TNFeInfNFeDetImpostoCOFINSCOFINSOutr cofinsOutr = new TNFeInfNFeDetImpostoCOFINSCOFINSOutr();
            string strCST = "Item" + nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0');
            cofinsOutr.CST = (TNFeInfNFeDetImpostoCOFINSCOFINSOutrCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoCOFINSCOFINSOutrCST), strCST);
            IList<string> list = new List<string>();
            IList<ItemsChoiceType3> choiceType = new List<ItemsChoiceType3>();

            list.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsOut_ValorBC, _decimal2casas, '.'));
            choiceType.Add(ItemsChoiceType3.vBC);
            list.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsOut_PercAliq, _decimal2casas, '.'));
            choiceType.Add(ItemsChoiceType3.pCOFINS);

            cofinsOutr.vCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Cofins_Valor, _decimal2casas, '.');
            cofinsOutr.Items = list.ToArray();
            cofinsOutr.ItemsElementName = choiceType.ToArray();
            return cofinsOutr;
        }

        /// <summary>
        /// Cria o schema da tag TNFeInfNFeDetImpostoCOFINSST  do produto/serviço enviado
        /// </summary>
        /// <param name="nfeItem">NFe_Item.</param>
        /// <returns>O schema da tag TNFeInfNFeDetImpostoCOFINSST  do produto/serviço enviado.</returns>
        private object CriarTag_COFINSST(NFe_Item nfeItem)
        {
            // Builds the COFINS substitution group, which has no CST. It reads only the
            // Prod_CofinsST_ fields and tags its vBC/pCOFINS pair with ItemsChoiceType4.
            TNFeInfNFeDetImpostoCOFINSST cofinsST = new TNFeInfNFeDetImpostoCOFINSST();
            IList<string> list = new List<string>();
            IList<ItemsChoiceType4> choiceType = new List<ItemsChoiceType4>();

            list.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsST_ValorBC, _decimal2casas, '.'));
            choiceType.Add(ItemsChoiceType4.vBC);
            list.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsST_PercAliquota, _decimal2casas, '.'));
            choiceType.Add(ItemsChoiceType4.pCOFINS);

            cofinsST.vCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsST_Valor, _decimal2casas, '.');
            cofinsST.Items = list.ToArray();
            cofinsST.ItemsElementName = choiceType.ToArray();
            return cofinsST;
        }

        /// <summary>
        /// Cria o schema da tag TNFeInfNFeDetImpostoISSQN  do produto/serviço enviado
        /// </summary>
        /// <param name="nfeItem">NFe_Item.</param>
        /// <returns>O schema da tag TNFeInfNFeDetImpostoISSQN  do produto/serviço enviado.</returns>
        private TNFeInfNFeDetImpostoISSQN CriarTag_ISSQN(NFe_Item nfeItem)
        {
            // Returns null for items that are not services, so an ISSQN group exists only when
            // Prod_IsServico is true. None of the ISSQN fields below are read otherwise.
            if (!nfeItem.Prod_IsServico)
                return null;

            TNFeInfNFeDetImpostoISSQN issqn = new TNFeInfNFeDetImpostoISSQN();

            // The base, rate and tax value are always assigned for services, even when they are
            // zero.
            issqn.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Issqn_ValorBC, _decimal2casas, '.');
            issqn.vAliq = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Issqn_ValorAliquota, _decimal2casas, '.');
            issqn.vISSQN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Issqn_Valor, _decimal2casas, '.');
            issqn.cMunFG = nfeItem.Prod_Issqn_CodMunGerador.ToString();
            // Dots are removed and the result is padded on the left to four characters: "14.01"
            // becomes "1401" and then "Item1401", and "1.01" becomes "101", then "0101", then
            // "Item0101". A null code throws NullReferenceException at Replace.
            string str = "Item" + nfeItem.Prod_Issqn_CodListServ.Replace(".", "").PadLeft(4, '0');
            issqn.cListServ = (TCListServ)Enum.Parse(typeof(TCListServ), str);

            //campos opcionais
            if (nfeItem.Prod_Issqn_ValorDeducao > 0)
                issqn.vDeducao = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Issqn_ValorDeducao, _decimal2casas, '.');
            // Each optional amount, including the deduction just above, is assigned only when it
            // is strictly positive. Zero or negative values leave the property at its default.
            if (nfeItem.Prod_Issqn_ValorOutro > 0)
                issqn.vOutro = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Issqn_ValorOutro, _decimal2casas, '.');
            if (nfeItem.Prod_Issqn_ValorDescontoIncondicional > 0)
                issqn.vDescIncond = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Issqn_ValorDescontoIncondicional, _decimal2casas, '.');
            if (nfeItem.Prod_Issqn_ValorDescontoCondicional > 0)
                issqn.vDescCond = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Issqn_ValorDescontoCondicional, _decimal2casas, '.');
            if (nfeItem.Prod_Issqn_ValorRetencao > 0)
                issqn.vISSRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Issqn_ValorRetencao, _decimal2casas, '.');

            //outros dados
            string strIndISS = "Item" + nfeItem.Prod_Issqn_IndicadorExigibilidade;
            // No padding is applied here, unlike the CST codes, so an indicator of 1 yields
            // "Item1". Enum.Parse throws if the built name has no matching member.
            issqn.indISS =
                (TNFeInfNFeDetImpostoISSQNIndISS)Enum.Parse(typeof(TNFeInfNFeDetImpostoISSQNIndISS), strIndISS);

            // The municipal service code is copied as is. The municipality and country codes are
            // converted with ToString.
            issqn.cServico = nfeItem.Prod_Issqn_CodigoServicoMunicipio;
            issqn.cMun = nfeItem.Prod_Issqn_CodigoMunicipio.ToString();
            issqn.cPais = nfeItem.Prod_Issqn_CodigoPais.ToString();
            // The process number alone goes through ValidarString, with 0 as the second argument.
            issqn.nProcesso = ValidarCampo.ValidarString(nfeItem.Prod_Issqn_NumeroProcesso, 0);
            string strIndIncentivo = "Item" + nfeItem.Prod_Issqn_IndicadorIncentivo;
            // The incentive indicator follows the same unpadded "Item" prefix rule as indISS.
            issqn.indIncentivo =
                (TNFeInfNFeDetImpostoISSQNIndIncentivo)Enum.Parse(typeof(TNFeInfNFeDetImpostoISSQNIndIncentivo), strIndIncentivo);

            return issqn;
        }

        /// <summary>
        /// Verificar se o código ANP da TAG COMBUSTÍVEL existe na lista de Códigos ANP para Combustíveis
        /// </summary>
        /// <param name="nfeItem">NFe_Item.</param>
        /// <returns>Se o código ANP da TAG COMBUSTÍVEL existe na lista de Códigos ANP para Combustíveis.</returns>
        private bool ValidarCodigoANP(NFe_Item nfeItem)
        {
            // Documents of model "65" return false before the code is examined, so those documents
            // never count as holding a listed code.
            if (nfeItem.NFe.Ide_ModeloDocumento.Equals("65"))
            {
                //NFCE
                return false;
            }

            // A null or empty ANP code returns false without building the list.
            if (String.IsNullOrEmpty(nfeItem.Prod_Comb_CodProdANP))
                return false;

            // The list is rebuilt on every call. List.Contains does an exact, case-sensitive
            // string comparison, so extra spaces, separators or missing leading digits in the
            // item's code make the lookup fail.
            List<string> listaCodigosValidosANP = new List<string>();
            listaCodigosValidosANP.Add("210203001");
            listaCodigosValidosANP.Add("320101001");
            listaCodigosValidosANP.Add("320101002");
            listaCodigosValidosANP.Add("320102002");
            listaCodigosValidosANP.Add("320102001");
            listaCodigosValidosANP.Add("320102003");
            listaCodigosValidosANP.Add("320102005");
            listaCodigosValidosANP.Add("320201001");
            listaCodigosValidosANP.Add("320103001");
            listaCodigosValidosANP.Add("220102001");
            listaCodigosValidosANP.Add("320301001");
            listaCodigosValidosANP.Add("820101032");
            listaCodigosValidosANP.Add("820101026");
            listaCodigosValidosANP.Add("820101027");
            listaCodigosValidosANP.Add("320103002");
            listaCodigosValidosANP.Add("820101004");
            listaCodigosValidosANP.Add("820101005");
            listaCodigosValidosANP.Add("820101022");
            listaCodigosValidosANP.Add("820101031");
            listaCodigosValidosANP.Add("820101030");
            listaCodigosValidosANP.Add("820101014");
            listaCodigosValidosANP.Add("820101006");
            listaCodigosValidosANP.Add("820101016");
            listaCodigosValidosANP.Add("820101015");
            listaCodigosValidosANP.Add("820101025");
            listaCodigosValidosANP.Add("820101017");
            listaCodigosValidosANP.Add("820101018");
            listaCodigosValidosANP.Add("820101019");
            listaCodigosValidosANP.Add("820101020");
            listaCodigosValidosANP.Add("820101021");
            listaCodigosValidosANP.Add("420105001");
            listaCodigosValidosANP.Add("420101005");
            listaCodigosValidosANP.Add("420101004");
            listaCodigosValidosANP.Add("420102005");
            listaCodigosValidosANP.Add("420102004");
            listaCodigosValidosANP.Add("420104001");
            listaCodigosValidosANP.Add("820101033");
            listaCodigosValidosANP.Add("820101034");
            listaCodigosValidosANP.Add("420106001");
            listaCodigosValidosANP.Add("820101011");
            listaCodigosValidosANP.Add("820101003");
            listaCodigosValidosANP.Add("820101013");
            listaCodigosValidosANP.Add("820101012");
            listaCodigosValidosANP.Add("420106002");
            listaCodigosValidosANP.Add("830101001");
            listaCodigosValidosANP.Add("420301004");
            listaCodigosValidosANP.Add("420202001");
            listaCodigosValidosANP.Add("420301001");
            listaCodigosValidosANP.Add("420301002");
            listaCodigosValidosANP.Add("410103001");
            listaCodigosValidosANP.Add("410101001");
            listaCodigosValidosANP.Add("410102001");
            listaCodigosValidosANP.Add("430101004");
            listaCodigosValidosANP.Add("510101001");
            listaCodigosValidosANP.Add("510101002");
            listaCodigosValidosANP.Add("510102001");
            listaCodigosValidosANP.Add("510102002");
            listaCodigosValidosANP.Add("510201001");
            listaCodigosValidosANP.Add("510201003");
            listaCodigosValidosANP.Add("510301003");
            listaCodigosValidosANP.Add("510103001");
            listaCodigosValidosANP.Add("510301001");

            // Returns true only when the item's code equals one of the entries added above.
            return listaCodigosValidosANP.Contains(nfeItem.Prod_Comb_CodProdANP);
        }
    }

}
