/*
 * Computes per-item tax values and document totals for an NFe object, writing every result back
 * onto that same object and its items. CalcularTotalNFE is the public entry point: it returns
 * without changes for a null document, a null item list or an empty one, and otherwise picks a
 * private routine by Emit_CodigoRegimeTributario. Each routine first loops over the items to fill
 * derived fields, then sums the items into local totals, builds the document value Icms_ValorNF
 * and stores each total rounded to two decimals. The summing step reads the item fields the loop
 * has just written, so the loop must run first. Each routine throws when no item is a non-service
 * product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelreNex.Dominio.Entidades;

namespace SelreNex.Dominio.BO.Calculos
{
    /// <summary>
    /// Holds no state; every method is static and works only on the NFe passed in, mutating it in
    /// place.
    /// </summary>
    public class SELRENEX_Calc

    {
        /// <summary>
        /// Regime codes 2 and 3 share one routine, 1 splits by document model, and any other code
        /// returns with the document unchanged.
        /// </summary>
        public static void CalcularTotalNFE(NFe nfe)
        {
            // All three guards return quietly instead of throwing, so a caller cannot tell a
            // skipped calculation from a finished one.
            if (nfe == null)
                return;
            if (nfe.Produtos == null)
                return;
            if (nfe.Produtos.Count == 0)
                return;

            switch (nfe.Emit_CodigoRegimeTributario)
            {
                case 1:

                    // Only the exact string "65" selects the NFC-e routine; any other model value,
                    // including null, goes to the NFe routine.
                    if (nfe.Ide_ModeloDocumento == "65")
                        CalcularTotalNFCe_CRT_1(nfe);
                    else
                        CalcularTotalNFE_CRT_1(nfe);
                    return;

                case 3:
                case 2:
                    CalcularTotalNFE_CRT_3(nfe);
                    return;
            }
        }

        /// <summary>
        /// Per item it sets the item total, IPI, PIS and COFINS, then rewrites Prod_IcmsCst from a
        /// two-digit code to a three-digit one according to Lansazo_Enquadramento_SN. The totals
        /// are summed only after every item has been updated.
        /// </summary>
        private static void CalcularTotalNFE_CRT_1(NFe nfe)
        {
            foreach (var prod in nfe.Produtos)
            {
                //=====================================================
                //Preenchimento de valores total da NFE

                //Valor total dos produtos.
                prod.Prod_ValorTotalProdutos = Math.Round(prod.Prod_QuantidadeComercial * prod.Prod_ValorUnitario, 2);

                if (prod.NFe.Ide_ModeloDocumento == "65") //NFC-e
                {
                    prod.Prod_IcmsValor = 0;
                    prod.Prod_IcmsValorBC = 0;
                    prod.Prod_IcmsValorBCST = 0;
                }

                // IPI
                decimal ValorBCIPI = prod.Prod_IpiValorBC;
                // The IPI base is taken as stored on the item, not derived from the item total:
                // base 200 at rate 5 gives 200 × 0.05 = 10.00.
                prod.Prod_IpiValor = Math.Round(ValorBCIPI * (prod.Prod_IpiAliquota / 100), 2);

                // PIS
                prod.Prod_Pis_Valor = Math.Round(prod.Prod_PisAliq_ValorBC * (prod.Prod_PisAliq_PercAliquota / 100), 2);

                // COFINS
                prod.Prod_Cofins_Valor = Math.Round(prod.Prod_CofinsAliq_ValorBC * (prod.Prod_CofinsAliq_PercAliquota / 100), 2);

                //Converção das tagas de SIMPLES NACIONAL padrão D
                IList<int> ListcstVirtual = new List<int>();

                // The code checks run in sequence on the value as updated so far. None of the
                // three-digit results (101, 102, 103, 201, 202, 203, 300, 400, 500, 900) appears
                // in a later list, so each item is remapped at most once per pass, and codes in no
                // list pass through unchanged.
                ListcstVirtual.Add(0);
                ListcstVirtual.Add(20);
                if (ListcstVirtual.Contains(prod.Prod_IcmsCst))
                {
                    // With a value of 1, 2 or 3 the CST becomes 103, 101 or 102. When the value is
                    // null it becomes 101. Any other value matches no case, so 0 or 20 stays as it
                    // was.
                    if (nfe.Lansazo_Enquadramento_SN.HasValue)
                        switch (nfe.Lansazo_Enquadramento_SN.Value)
                        {
                            case 1: prod.Prod_IcmsCst = 103; break;
                            case 2:
                                prod.Prod_IcmsCst = 101;

                                // Only under value 2 does the recipient indicator matter: when
                                // Dest_IndicadorIE.Equals(9) holds, the 101 just set is replaced
                                // by 102.
                                if (nfe.Dest_IndicadorIE.Equals(9))
                                    prod.Prod_IcmsCst = 102;

                                break;

                            case 3: prod.Prod_IcmsCst = 102; break;
                        }
                    else
                        prod.Prod_IcmsCst = 101;
                }

                // One list is reused for every group. It is cleared before each refill, so only
                // the codes of the current group are tested.
                ListcstVirtual.Clear();
                ListcstVirtual.Add(10);
                ListcstVirtual.Add(30);
                ListcstVirtual.Add(70);

                // Codes 10, 30 and 70 become 203, 201 or 202 for values 1, 2 or 3, and 201 when
                // the value is null. An out-of-range value again leaves the code unchanged.
                if (ListcstVirtual.Contains(prod.Prod_IcmsCst))
                {
                    if (nfe.Lansazo_Enquadramento_SN.HasValue)
                        switch (nfe.Lansazo_Enquadramento_SN.Value)
                        {
                            case 1: prod.Prod_IcmsCst = 203; break;
                            case 2: prod.Prod_IcmsCst = 201; break;
                            case 3: prod.Prod_IcmsCst = 202; break;
                        }
                    else
                        prod.Prod_IcmsCst = 201;
                }

                ListcstVirtual.Clear();
                ListcstVirtual.Add(41);
                // 41 maps to 300, separately from 40, which joins 50 and 51 below.
                if (ListcstVirtual.Contains(prod.Prod_IcmsCst))
                    prod.Prod_IcmsCst = 300;

                ListcstVirtual.Clear();
                ListcstVirtual.Add(40);
                ListcstVirtual.Add(50);
                ListcstVirtual.Add(51);
                if (ListcstVirtual.Contains(prod.Prod_IcmsCst))
                    prod.Prod_IcmsCst = 400;

                ListcstVirtual.Clear();
                ListcstVirtual.Add(60);
                if (ListcstVirtual.Contains(prod.Prod_IcmsCst))
                    prod.Prod_IcmsCst = 500;

                ListcstVirtual.Clear();
                ListcstVirtual.Add(90);
                if (ListcstVirtual.Contains(prod.Prod_IcmsCst))
                    prod.Prod_IcmsCst = 900;
            }

            // Items flagged as services are left out of the product total and counted in the ISSQN
            // totals further down. The query is lazy, so Count and Sum each enumerate the item
            // list again. A document whose items are all services throws here, after the items
            // have already been modified.
            var prodNormal = nfe.Produtos.Where(x => !x.Prod_IsServico);
            if (prodNormal.Count() == 0)
                throw new Exception("NFe/NFC-e sem produto informado");

            // vNF covers only non-service items, while every other sum in this block runs over all
            // items, services included.
            decimal vNF = prodNormal.Sum(x => x.Prod_ValorTotalProdutos);
            decimal vBC = nfe.Produtos.Sum(x => x.Prod_IcmsValorBC);
            decimal IcmsValorTotalDesconto = nfe.Produtos.Sum(x => x.Prod_ValorTotalDesconto);
            decimal IcmsValorTotalFrete = nfe.Produtos.Sum(x => x.Prod_ValorTotalFrete);
            decimal IcmsValorTotalSeguro = nfe.Produtos.Sum(x => x.Prod_ValorTotalSeguro);
            decimal IcmsValorTotalOutro = nfe.Produtos.Sum(x => x.Prod_ValorOutro);
            decimal IcmsValorTotalICMS = nfe.Produtos.Sum(x => x.Prod_IcmsValor);
            decimal IcmsValorTotalICMSDes = nfe.Produtos.Sum(x => x.Prod_IcmsValorDes);
            decimal vBCST = nfe.Produtos.Sum(x => x.Prod_IcmsValorBCST);
            decimal IcmsValorTotalST = nfe.Produtos.Sum(x => x.Prod_IcmsValorST);
            decimal IcmsValorTotalIi = nfe.Produtos.Sum(x => x.Prod_IiValor);

            decimal IcmsValorTotalIPI = nfe.Produtos.Sum(x => x.Prod_IpiValor);

            decimal IcmsValorTotalPIS = nfe.Produtos.Sum(x => x.Prod_Pis_Valor);
            decimal IcmsValorTotalCOFINS = nfe.Produtos.Sum(x => x.Prod_Cofins_Valor);
            decimal IcmsValorTotalFundoPobreza = nfe.Produtos.Sum(x => x.Prod_ValorFundoCombPobreza);
            decimal IcmsValorTotalFundoPobrezaST = nfe.Produtos.Sum(x => x.Prod_ValorFundoCombPobrezaST);
            decimal IcmsValorTotalFundoPobrezaSTRet = nfe.Produtos.Sum(x => x.Prod_ValorFCPSTRet);
            decimal IcmsValorTotalIpiDevolvido = nfe.Produtos.Sum(x => x.Prod_IpiDevolvido);

            // Despite its name, this sums Prod_IiValorDespAdu over all items, and the value is
            // used only in the import formula below.
            decimal IcmsValorTotalIssqn = nfe.Produtos.Sum(x => x.Prod_IiValorDespAdu);

            //Totalizados de ISSQN
            decimal issValorTotalProdServico = 0;
            decimal issValorTotalBaseCalculo = 0;
            decimal issValorTotal = 0;
            decimal issValorTotalDeducao = 0;
            decimal issvValorTotalOutro = 0;
            decimal issValorTotalDescCond = 0;
            decimal issValorTotalDescIncond = 0;
            decimal issValorTotalPIS = 0;
            decimal issValorTotalCOFINS = 0;

            //Produtos do item de ISSQN
            var prodISSQN = nfe.Produtos.Where(x => x.Prod_IsServico);
            // With no service item, every ISSQN total stays at zero.
            if (prodISSQN.Count() > 0)
            {
                issValorTotalProdServico = prodISSQN.Sum(x => x.Prod_ValorTotalProdutos);
                issValorTotalBaseCalculo = prodISSQN.Sum(x => x.Prod_Issqn_ValorBC);
                issValorTotal = prodISSQN.Sum(x => x.Prod_Issqn_Valor);
                issValorTotalDeducao = prodISSQN.Sum(x => x.Prod_Issqn_ValorDeducao);
                issvValorTotalOutro = prodISSQN.Sum(x => x.Prod_Issqn_ValorOutro);
                issValorTotalDescCond = prodISSQN.Sum(x => x.Prod_Issqn_ValorDescontoCondicional);
                issValorTotalDescIncond = prodISSQN.Sum(x => x.Prod_Issqn_ValorDescontoIncondicional);
                // Service PIS and COFINS are summed here as well as in the all-item totals above,
                // so a service item's values count in both.
                issValorTotalPIS = prodISSQN.Sum(x => x.Prod_Pis_Valor);
                issValorTotalCOFINS = prodISSQN.Sum(x => x.Prod_Cofins_Valor);
            }



            decimal vNF2;
            // Example: goods 100, discount 10, ST 5, freight 8, insurance 2, other 1, IPI 4, II 0,
            // FCP-ST 0, returned IPI 0 and services 50 give 100 − 10 + 5 + 8 + 2 + 1 + 4 + 50 =
            // 160.
            vNF2 = vNF - IcmsValorTotalDesconto + IcmsValorTotalST + IcmsValorTotalFrete + IcmsValorTotalSeguro + IcmsValorTotalOutro + IcmsValorTotalIPI +
					IcmsValorTotalIi + IcmsValorTotalFundoPobrezaST + IcmsValorTotalIpiDevolvido +
					issValorTotalProdServico;


            //Calculo especial para importação
            if (nfe.Ide_IdentLocalDestino == 3)
            {
                // When Ide_IdentLocalDestino is 3, this replaces the general formula rather than
                // adjusting it. Freight, insurance, other, FCP-ST, returned IPI and services are
                // dropped, while PIS, COFINS, ICMS and the Prod_IiValorDespAdu sum are added.
                // Example: goods 1000, IPI 50, II 100, PIS 20, COFINS 90, ICMS 180 and 30 from
                // that sum, with no discount or ST, give 1470.
                vNF2 = vNF - IcmsValorTotalDesconto + IcmsValorTotalST + IcmsValorTotalIPI +
                    IcmsValorTotalIi + IcmsValorTotalPIS + IcmsValorTotalCOFINS + IcmsValorTotalICMS +
                    IcmsValorTotalIssqn;
            }


            // This runs after whichever formula applied. Continuing the first example, a relieved
            // ICMS of 3 turns 160 into 157 unless Lansazo_NaoDescontarIcmsDesoneradoTotal is set.
            if (!nfe.Lansazo_NaoDescontarIcmsDesoneradoTotal)
                vNF2 -= IcmsValorTotalICMSDes;


            // Totals are rounded again because some summed item fields, such as discount or
            // freight, are not rounded by this code. Icms_ValorNF is rounded once after all its
            // terms are combined. The ISSQN fields that follow are assigned only when their sum is
            // positive, so a zero sum leaves whatever value the document already held there.
            nfe.Icms_ValorTotalProdServicos = Math.Round(vNF, 2);
            nfe.Icms_ValorTotalBaseCalculo = Math.Round(vBC, 2);
            nfe.Icms_ValorTotalDesconto = Math.Round(IcmsValorTotalDesconto, 2);
            nfe.Icms_ValorTotalFrete = Math.Round(IcmsValorTotalFrete, 2);
            nfe.Icms_ValorTotalSeguro = Math.Round(IcmsValorTotalSeguro, 2);
            nfe.Icms_ValorTotal = Math.Round(IcmsValorTotalICMS, 2);
            nfe.Icms_ValorTotalST = Math.Round(IcmsValorTotalST, 2);
            nfe.Icms_ValorTotalOutro = Math.Round(IcmsValorTotalOutro, 2);
            nfe.Icms_ValorTotalDesonerado = Math.Round(IcmsValorTotalICMSDes, 2);
            nfe.Icms_ValorBCST = Math.Round(vBCST, 2);
            nfe.Icms_ValorTotalImpostoImportacao = Math.Round(IcmsValorTotalIi, 2);
            nfe.Icms_ValorTotalIPI = Math.Round(IcmsValorTotalIPI, 2);
            nfe.Icms_ValorTotalPIS = Math.Round(IcmsValorTotalPIS, 2);
            nfe.Icms_ValorTotalCOFINS = Math.Round(IcmsValorTotalCOFINS, 2);
            nfe.Icms_ValorNF = Math.Round(vNF2, 2);
            nfe.Icms_ValorFundoPobreza = Math.Round(IcmsValorTotalFundoPobreza, 2);
            nfe.Icms_ValorFundoPobrezaST = Math.Round(IcmsValorTotalFundoPobrezaST, 2);
            nfe.Icms_ValorFundoPobrezaSTRet = Math.Round(IcmsValorTotalFundoPobrezaSTRet, 2);
            nfe.Icms_ValorIpiDevolvido = Math.Round(IcmsValorTotalIpiDevolvido, 2);

            //ISSQN - Valor total dos serviços.
            if (issValorTotalProdServico > 0)
                nfe.Issqn_ValorTotalServico = Math.Round(issValorTotalProdServico, 2);
            //ISSQN - Base de cálculo do ISS
            if (issValorTotalBaseCalculo > 0)
                nfe.Issqn_ValorTotalBaseCalculo = Math.Round(issValorTotalBaseCalculo, 2);
            //ISSQN - Valor total do ISS
            if (issValorTotal > 0)
                nfe.Issqn_ValorTotal = Math.Round(issValorTotal, 2);
            //ISSQN - Valor total do PIS sobre serviços
            if (issValorTotalPIS > 0)
                nfe.Issqn_ValorTotalPIS = Math.Round(issValorTotalPIS, 2);
            //ISSQN - Valor total do COFINS sobre serviços
            if (issValorTotalCOFINS > 0)
                nfe.Issqn_ValorTotalCOFINS = Math.Round(issValorTotalCOFINS, 2);
            //ISSQN - Valor total para dedução da base de cálculo
            if (issValorTotalDeducao > 0)
                nfe.Issqn_ValorDeducao = Math.Round(issValorTotalDeducao, 2);
            //ISSQN - Valor total de outra retenção
            if (issvValorTotalOutro > 0)
                nfe.Issqn_Outro = Math.Round(issvValorTotalOutro, 2);
            //ISSQN - Valor total do desconto condicionado
            if (issValorTotalDescCond > 0)
                nfe.Issqn_ValorDescCond = Math.Round(issValorTotalDescCond, 2);
            //ISSQN - Valor total do desconto incondicionado
            if (issValorTotalDescIncond > 0)
                nfe.Issqn_ValorDescIncond = Math.Round(issValorTotalDescIncond, 2);
        }

        /// <summary>
        /// Like the NFe routine for this regime, but with a fixed CST table that ignores
        /// Lansazo_Enquadramento_SN, item ICMS values forced to zero, IPI computed from the item
        /// total, and no import formula.
        /// </summary>
        private static void CalcularTotalNFCe_CRT_1(NFe nfe)
        {
            foreach (var prod in nfe.Produtos)
            {
                //=====================================================
                //Preenchimento de valores total da NFE

                //Valor total dos produtos.
                prod.Prod_ValorTotalProdutos = (decimal)Math.Round((double)prod.Prod_QuantidadeComercial * (double)prod.Prod_ValorUnitario, 2);

                // Zeroing these on every item makes Icms_ValorTotal, Icms_ValorTotalBaseCalculo
                // and Icms_ValorBCST come out as zero for this document type.
                prod.Prod_IcmsValor = 0;
                prod.Prod_IcmsValorBC = 0;
                prod.Prod_IcmsValorBCST = 0;

                // IPI
                prod.Prod_IpiValor = Math.Round(prod.Prod_ValorTotalProdutos * (prod.Prod_IpiAliquota / 100), 2);

                // PIS
                prod.Prod_Pis_Valor = Math.Round(prod.Prod_PisAliq_ValorBC * (prod.Prod_PisAliq_PercAliquota / 100), 2);

                // COFINS
                prod.Prod_Cofins_Valor = Math.Round(prod.Prod_CofinsAliq_ValorBC * (prod.Prod_CofinsAliq_PercAliquota / 100), 2);


                //Converção das tags de SIMPLES NACIONAL para NFCe padrão D / Existe em NFe
                IList<int> ListcstVirtual = new List<int>();

                // The table is 0/20 to 101, 50/51 to 102, 10/70 to 201, 30 to 202, 40/41 to 400,
                // 60 to 500 and 90 to 900. No result appears in a later list, so each item is
                // remapped at most once.
                ListcstVirtual.Add(0);
                ListcstVirtual.Add(20);
                if (ListcstVirtual.Contains(prod.Prod_IcmsCst))
                {
                    prod.Prod_IcmsCst = 101;
                }

                ListcstVirtual.Clear();
                ListcstVirtual.Add(50);
                ListcstVirtual.Add(51);
                if (ListcstVirtual.Contains(prod.Prod_IcmsCst))
                    prod.Prod_IcmsCst = 102;

                ListcstVirtual.Clear();
                ListcstVirtual.Add(10);
                ListcstVirtual.Add(70);
                if (ListcstVirtual.Contains(prod.Prod_IcmsCst))
                    prod.Prod_IcmsCst = 201;

                ListcstVirtual.Clear();
                ListcstVirtual.Add(30);
                if (ListcstVirtual.Contains(prod.Prod_IcmsCst))
                    prod.Prod_IcmsCst = 202;

                ListcstVirtual.Clear();
                ListcstVirtual.Add(40);
                ListcstVirtual.Add(41);
                if (ListcstVirtual.Contains(prod.Prod_IcmsCst))
                    prod.Prod_IcmsCst = 400;

                ListcstVirtual.Clear();
                ListcstVirtual.Add(60);
                if (ListcstVirtual.Contains(prod.Prod_IcmsCst))
                    prod.Prod_IcmsCst = 500;

                ListcstVirtual.Clear();
                ListcstVirtual.Add(90);
                if (ListcstVirtual.Contains(prod.Prod_IcmsCst))
                    prod.Prod_IcmsCst = 900;
            }

            //Somente Produtos
            var prodNormal = nfe.Produtos.Where(x => !x.Prod_IsServico);
            // As in the NFe routine, a document with only service items throws, after the item
            // loop has already changed the items.
            if (prodNormal.Count() == 0)
                throw new Exception("NFe/NFC-e sem produto informado");

            decimal vNF = prodNormal.Sum(x => x.Prod_ValorTotalProdutos);
            decimal vBC = nfe.Produtos.Sum(x => x.Prod_IcmsValorBC);
            decimal IcmsValorTotalDesconto = nfe.Produtos.Sum(x => x.Prod_ValorTotalDesconto);
            decimal IcmsValorTotalFrete = nfe.Produtos.Sum(x => x.Prod_ValorTotalFrete);
            decimal IcmsValorTotalSeguro = nfe.Produtos.Sum(x => x.Prod_ValorTotalSeguro);
            decimal IcmsValorTotalOutro = nfe.Produtos.Sum(x => x.Prod_ValorOutro);
            decimal IcmsValorTotalICMS = nfe.Produtos.Sum(x => x.Prod_IcmsValor);
            decimal IcmsValorTotalICMSDes = nfe.Produtos.Sum(x => x.Prod_IcmsValorDes);
            decimal vBCST = nfe.Produtos.Sum(x => x.Prod_IcmsValorBCST);
            decimal IcmsValorTotalST = nfe.Produtos.Sum(x => x.Prod_IcmsValorST);
            decimal IcmsValorTotalIi = nfe.Produtos.Sum(x => x.Prod_IiValor);

            decimal IcmsValorTotalIPI = nfe.Produtos.Sum(x => x.Prod_IpiValor);

            decimal IcmsValorTotalPIS = nfe.Produtos.Sum(x => x.Prod_Pis_Valor);
            decimal IcmsValorTotalCOFINS = nfe.Produtos.Sum(x => x.Prod_Cofins_Valor);
            decimal IcmsValorTotalFundoPobreza = nfe.Produtos.Sum(x => x.Prod_ValorFundoCombPobreza);
            decimal IcmsValorTotalFundoPobrezaST = nfe.Produtos.Sum(x => x.Prod_ValorFundoCombPobrezaST);
            decimal IcmsValorTotalFundoPobrezaSTRet = nfe.Produtos.Sum(x => x.Prod_ValorFCPSTRet);
            decimal IcmsValorTotalIpiDevolvido = nfe.Produtos.Sum(x => x.Prod_IpiDevolvido);

            //Totalizados de ISSQN
            decimal issValorTotalProdServico = 0;
            decimal issValorTotalBaseCalculo = 0;
            decimal issValorTotal = 0;
            decimal issValorTotalDeducao = 0;
            decimal issvValorTotalOutro = 0;
            decimal issValorTotalDescCond = 0;
            decimal issValorTotalDescIncond = 0;
            decimal issValorTotalPIS = 0;
            decimal issValorTotalCOFINS = 0;

            //Produtos do item de ISSQN
            var prodISSQN = nfe.Produtos.Where(x => x.Prod_IsServico);
            if (prodISSQN.Count() > 0)
            {
                issValorTotalProdServico = prodISSQN.Sum(x => x.Prod_ValorTotalProdutos);
                issValorTotalBaseCalculo = prodISSQN.Sum(x => x.Prod_Issqn_ValorBC);
                issValorTotal = prodISSQN.Sum(x => x.Prod_Issqn_Valor);
                issValorTotalDeducao = prodISSQN.Sum(x => x.Prod_Issqn_ValorDeducao);
                issvValorTotalOutro = prodISSQN.Sum(x => x.Prod_Issqn_ValorOutro);
                issValorTotalDescCond = prodISSQN.Sum(x => x.Prod_Issqn_ValorDescontoCondicional);
                issValorTotalDescIncond = prodISSQN.Sum(x => x.Prod_Issqn_ValorDescontoIncondicional);
                issValorTotalPIS = prodISSQN.Sum(x => x.Prod_Pis_Valor);
                issValorTotalCOFINS = prodISSQN.Sum(x => x.Prod_Cofins_Valor);
            }


            decimal vNF2;
            // Same general formula as the other routines, but there is no branch for
            // Ide_IdentLocalDestino 3, and Prod_IiValorDespAdu is never summed here.
            vNF2 = vNF - IcmsValorTotalDesconto + IcmsValorTotalST + IcmsValorTotalFrete + IcmsValorTotalSeguro + IcmsValorTotalOutro
                    + IcmsValorTotalIPI + IcmsValorTotalIi + IcmsValorTotalFundoPobrezaST + IcmsValorTotalIpiDevolvido + issValorTotalProdServico;


            // Relieved ICMS is subtracted unless the flag says not to.
            if (!nfe.Lansazo_NaoDescontarIcmsDesoneradoTotal)
                vNF2 -= IcmsValorTotalICMSDes;


            nfe.Icms_ValorTotalProdServicos = Math.Round(vNF, 2);
            nfe.Icms_ValorTotalBaseCalculo = Math.Round(vBC, 2);
            nfe.Icms_ValorTotalDesconto = Math.Round(IcmsValorTotalDesconto, 2);
            nfe.Icms_ValorTotalFrete = Math.Round(IcmsValorTotalFrete, 2);
            nfe.Icms_ValorTotalSeguro = Math.Round(IcmsValorTotalSeguro, 2);
            nfe.Icms_ValorTotal = Math.Round(IcmsValorTotalICMS, 2);
            nfe.Icms_ValorTotalST = Math.Round(IcmsValorTotalST, 2);
            nfe.Icms_ValorTotalOutro = Math.Round(IcmsValorTotalOutro, 2);
            nfe.Icms_ValorTotalDesonerado = Math.Round(IcmsValorTotalICMSDes, 2);
            nfe.Icms_ValorBCST = Math.Round(vBCST, 2);
            nfe.Icms_ValorTotalImpostoImportacao = Math.Round(IcmsValorTotalIi, 2);
            nfe.Icms_ValorTotalIPI = Math.Round(IcmsValorTotalIPI, 2);
            nfe.Icms_ValorTotalPIS = Math.Round(IcmsValorTotalPIS, 2);
            nfe.Icms_ValorTotalCOFINS = Math.Round(IcmsValorTotalCOFINS, 2);
            nfe.Icms_ValorNF = Math.Round(vNF2, 2);
            nfe.Icms_ValorFundoPobreza = Math.Round(IcmsValorTotalFundoPobreza, 2);
            nfe.Icms_ValorFundoPobrezaST = Math.Round(IcmsValorTotalFundoPobrezaST, 2);
            nfe.Icms_ValorFundoPobrezaSTRet = Math.Round(IcmsValorTotalFundoPobrezaSTRet, 2);
            nfe.Icms_ValorIpiDevolvido = Math.Round(IcmsValorTotalIpiDevolvido, 2);

            //ISSQN - Valor total dos serviços.
            if (issValorTotalProdServico > 0)
                nfe.Issqn_ValorTotalServico = Math.Round(issValorTotalProdServico, 2);
            //ISSQN - Base de cálculo do ISS
            if (issValorTotalBaseCalculo > 0)
                nfe.Issqn_ValorTotalBaseCalculo = Math.Round(issValorTotalBaseCalculo, 2);
            //ISSQN - Valor total do ISS
            if (issValorTotal > 0)
                nfe.Issqn_ValorTotal = Math.Round(issValorTotal, 2);
            //ISSQN - Valor total do PIS sobre serviços
            if (issValorTotalPIS > 0)
                nfe.Issqn_ValorTotalPIS = Math.Round(issValorTotalPIS, 2);
            //ISSQN - Valor total do COFINS sobre serviços
            if (issValorTotalCOFINS > 0)
                nfe.Issqn_ValorTotalCOFINS = Math.Round(issValorTotalCOFINS, 2);
            //ISSQN - Valor total para dedução da base de cálculo
            if (issValorTotalDeducao > 0)
                nfe.Issqn_ValorDeducao = Math.Round(issValorTotalDeducao, 2);
            //ISSQN - Valor total de outra retenção
            if (issvValorTotalOutro > 0)
                nfe.Issqn_Outro = Math.Round(issvValorTotalOutro, 2);
            //ISSQN - Valor total do desconto condicionado
            if (issValorTotalDescCond > 0)
                nfe.Issqn_ValorDescCond = Math.Round(issValorTotalDescCond, 2);
            //ISSQN - Valor total do desconto incondicionado
            if (issValorTotalDescIncond > 0)
                nfe.Issqn_ValorDescIncond = Math.Round(issValorTotalDescIncond, 2);
        }

        /// <summary>
        /// Used for regime codes 2 and 3. It computes each item's ICMS base and value from its CST
        /// and rate instead of remapping CST codes. When Lansazo_NotaAvulsa is set, the item loop
        /// is skipped entirely and the totals are built from item values exactly as stored,
        /// including Prod_ValorTotalProdutos.
        /// </summary>
        private static void CalcularTotalNFE_CRT_3(NFe nfe)
        {
            if (!nfe.Lansazo_NotaAvulsa)
            {
                foreach (var prod in nfe.Produtos)
                {
                    //=====================================================
                    //Preenchimento de valores total da NFE

                    //Valor total dos produtos.
                    prod.Prod_ValorTotalProdutos = (decimal)Math.Round((double)prod.Prod_QuantidadeComercial * (double)prod.Prod_ValorUnitario, 2);

                    IList<int> ListcstAbaterBase = new List<int>();
                    ListcstAbaterBase.Add(0);
                    ListcstAbaterBase.Add(10);
                    ListcstAbaterBase.Add(70);

                    // For CST 0, 10 and 70 a base is derived only when none is stored, so a
                    // nonzero Prod_IcmsValorBC is kept. Example: total 100, discount 10, freight
                    // 5, other 0 and insurance 0 give a base of 95.
                    if (ListcstAbaterBase.Contains(prod.Prod_IcmsCst))
                        if (prod.Prod_IcmsValorBC == 0)
                        {
                            prod.Prod_IcmsValorBC = prod.Prod_ValorTotalProdutos - prod.Prod_ValorTotalDesconto + prod.Prod_ValorTotalFrete + prod.Prod_ValorOutro +
                                prod.Prod_ValorTotalSeguro;
                        }

                    // These CSTs force the base to zero even when one was stored, so their
                    // computed ICMS becomes zero. CST 51 is not in this list and keeps its base.
                    IList<int> cstZero = new List<int>();
                    cstZero.Add(30);
                    cstZero.Add(40);
                    cstZero.Add(41);
                    cstZero.Add(50);
                    cstZero.Add(60);
                    if (cstZero.Contains(prod.Prod_IcmsCst))
                        prod.Prod_IcmsValorBC = 0;

                    // For CST 51 the stored Prod_IcmsValor is kept as given. Every other CST,
                    // including codes in neither list such as 20 or 90, gets base × rate / 100: 95
                    // at 18 gives 17.10.
                    if (prod.Prod_IcmsCst != 51)
                        prod.Prod_IcmsValor = Math.Round(prod.Prod_IcmsValorBC * (prod.Prod_IcmsAliquota / 100), 2);

                    //IPI
                    decimal ValorBCIPI = prod.Prod_IpiValorBC + prod.Prod_IiValor;
                    prod.Prod_IpiValor = Math.Round(ValorBCIPI * (prod.Prod_IpiAliquota / 100), 2);

                    // PIS
                    prod.Prod_Pis_Valor = Math.Round(prod.Prod_PisAliq_ValorBC * (prod.Prod_PisAliq_PercAliquota / 100), 2);

                    // COFINS
                    prod.Prod_Cofins_Valor = Math.Round(prod.Prod_CofinsAliq_ValorBC * (prod.Prod_CofinsAliq_PercAliquota / 100), 2);
                }
            }

            var prodNormal = nfe.Produtos.Where(x => !x.Prod_IsServico);
            if (prodNormal.Count() == 0)
                throw new Exception("NFe/NFC-e sem produto informado");

            decimal vNF = prodNormal.Sum(x => x.Prod_ValorTotalProdutos);
            decimal vBC = nfe.Produtos.Sum(x => x.Prod_IcmsValorBC);
            decimal IcmsValorTotalDesconto = nfe.Produtos.Sum(x => x.Prod_ValorTotalDesconto);
            decimal IcmsValorTotalFrete = nfe.Produtos.Sum(x => x.Prod_ValorTotalFrete);
            decimal IcmsValorTotalSeguro = nfe.Produtos.Sum(x => x.Prod_ValorTotalSeguro);
            decimal IcmsValorTotalOutro = nfe.Produtos.Sum(x => x.Prod_ValorOutro);
            decimal IcmsValorTotalICMS = nfe.Produtos.Sum(x => x.Prod_IcmsValor);
            decimal IcmsValorTotalICMSDes = nfe.Produtos.Sum(x => x.Prod_IcmsValorDes);
            decimal vBCST = nfe.Produtos.Sum(x => x.Prod_IcmsValorBCST);
            decimal IcmsValorTotalST = nfe.Produtos.Sum(x => x.Prod_IcmsValorST);
            decimal IcmsValorTotalIi = nfe.Produtos.Sum(x => x.Prod_IiValor);

            decimal IcmsValorTotalIPI = 0;
            // Per-item IPI is still computed and stored for model "65", but it is left out of the
            // IPI total and therefore out of Icms_ValorNF.
            if (nfe.Ide_ModeloDocumento != "65")
                IcmsValorTotalIPI = nfe.Produtos.Sum(x => x.Prod_IpiValor);

            decimal IcmsValorTotalPIS = nfe.Produtos.Sum(x => x.Prod_Pis_Valor);
            decimal IcmsValorTotalCOFINS = nfe.Produtos.Sum(x => x.Prod_Cofins_Valor);
            decimal IcmsValorTotalFundoPobreza = nfe.Produtos.Sum(x => x.Prod_ValorFundoCombPobreza);
            decimal IcmsValorTotalFundoPobrezaST = nfe.Produtos.Sum(x => x.Prod_ValorFundoCombPobrezaST);
            decimal IcmsValorTotalFundoPobrezaSTRet = nfe.Produtos.Sum(x => x.Prod_ValorFCPSTRet);
            decimal IcmsValorTotalIpiDevolvido = nfe.Produtos.Sum(x => x.Prod_IpiDevolvido);

            decimal IcmsValorTotalIssqn = nfe.Produtos.Sum(x => x.Prod_IiValorDespAdu);

            //Totalizados de ISSQN
            decimal issValorTotalProdServico = 0;
            decimal issValorTotalBaseCalculo = 0;
            decimal issValorTotal = 0;
            decimal issValorTotalDeducao = 0;
            decimal issvValorTotalOutro = 0;
            decimal issValorTotalDescCond = 0;
            decimal issValorTotalDescIncond = 0;
            decimal issValorTotalPIS = 0;
            decimal issValorTotalCOFINS = 0;

            //Produtos do item de ISSQN
            var prodISSQN = nfe.Produtos.Where(x => x.Prod_IsServico);
            if (prodISSQN.Count() > 0)
            {
                issValorTotalProdServico = prodISSQN.Sum(x => x.Prod_ValorTotalProdutos);
                issValorTotalBaseCalculo = prodISSQN.Sum(x => x.Prod_Issqn_ValorBC);
                issValorTotal = prodISSQN.Sum(x => x.Prod_Issqn_Valor);
                issValorTotalDeducao = prodISSQN.Sum(x => x.Prod_Issqn_ValorDeducao);
                issvValorTotalOutro = prodISSQN.Sum(x => x.Prod_Issqn_ValorOutro);
                issValorTotalDescCond = prodISSQN.Sum(x => x.Prod_Issqn_ValorDescontoCondicional);
                issValorTotalDescIncond = prodISSQN.Sum(x => x.Prod_Issqn_ValorDescontoIncondicional);
                issValorTotalPIS = prodISSQN.Sum(x => x.Prod_Pis_Valor);
                issValorTotalCOFINS = prodISSQN.Sum(x => x.Prod_Cofins_Valor);
            }



            decimal vNF2;
            vNF2 = vNF - IcmsValorTotalDesconto + IcmsValorTotalST + IcmsValorTotalFrete + IcmsValorTotalSeguro + IcmsValorTotalOutro + IcmsValorTotalIPI +
					IcmsValorTotalIi + IcmsValorTotalFundoPobrezaST + IcmsValorTotalIpiDevolvido +
					issValorTotalProdServico;


            //Calculo especial para importação
            if (nfe.Ide_IdentLocalDestino == 3)
            {
                // Same import override as in the NFe routine for regime 1: freight, insurance,
                // other, FCP-ST, returned IPI and services are replaced by PIS, COFINS, ICMS and
                // the Prod_IiValorDespAdu sum.
                vNF2 = vNF - IcmsValorTotalDesconto + IcmsValorTotalST + IcmsValorTotalIPI +
                    IcmsValorTotalIi + IcmsValorTotalPIS + IcmsValorTotalCOFINS + IcmsValorTotalICMS +
                    IcmsValorTotalIssqn;
            }

            // Applied after either formula, exactly as in the other two routines.
            if (!nfe.Lansazo_NaoDescontarIcmsDesoneradoTotal)
                vNF2 -= IcmsValorTotalICMSDes;


            // Each total is rounded to two decimals as stored. The ISSQN fields below are written
            // only when their sums are positive.
            nfe.Icms_ValorTotalProdServicos = Math.Round(vNF, 2);
            nfe.Icms_ValorTotalBaseCalculo = Math.Round(vBC, 2);
            nfe.Icms_ValorTotalDesconto = Math.Round(IcmsValorTotalDesconto, 2);
            nfe.Icms_ValorTotalFrete = Math.Round(IcmsValorTotalFrete, 2);
            nfe.Icms_ValorTotalSeguro = Math.Round(IcmsValorTotalSeguro, 2);
            nfe.Icms_ValorTotal = Math.Round(IcmsValorTotalICMS, 2);
            nfe.Icms_ValorTotalST = Math.Round(IcmsValorTotalST, 2);
            nfe.Icms_ValorTotalOutro = Math.Round(IcmsValorTotalOutro, 2);
            nfe.Icms_ValorTotalDesonerado = Math.Round(IcmsValorTotalICMSDes, 2);
            nfe.Icms_ValorBCST = Math.Round(vBCST, 2);
            nfe.Icms_ValorTotalImpostoImportacao = Math.Round(IcmsValorTotalIi, 2);
            nfe.Icms_ValorTotalIPI = Math.Round(IcmsValorTotalIPI, 2);
            nfe.Icms_ValorTotalPIS = Math.Round(IcmsValorTotalPIS, 2);
            nfe.Icms_ValorTotalCOFINS = Math.Round(IcmsValorTotalCOFINS, 2);
            nfe.Icms_ValorNF = Math.Round(vNF2, 2);
            nfe.Icms_ValorFundoPobreza = Math.Round(IcmsValorTotalFundoPobreza, 2);
            nfe.Icms_ValorFundoPobrezaST = Math.Round(IcmsValorTotalFundoPobrezaST, 2);
            nfe.Icms_ValorFundoPobrezaSTRet = Math.Round(IcmsValorTotalFundoPobrezaSTRet, 2);
            nfe.Icms_ValorIpiDevolvido = Math.Round(IcmsValorTotalIpiDevolvido, 2);

            //ISSQN - Valor total dos serviços.
            if (issValorTotalProdServico > 0)
                nfe.Issqn_ValorTotalServico = Math.Round(issValorTotalProdServico, 2);
            //ISSQN - Base de cálculo do ISS
            if (issValorTotalBaseCalculo > 0)
                nfe.Issqn_ValorTotalBaseCalculo = Math.Round(issValorTotalBaseCalculo, 2);
            //ISSQN - Valor total do ISS
            if (issValorTotal > 0)
                nfe.Issqn_ValorTotal = Math.Round(issValorTotal, 2);
            //ISSQN - Valor total do PIS sobre serviços
            if (issValorTotalPIS > 0)
                nfe.Issqn_ValorTotalPIS = Math.Round(issValorTotalPIS, 2);
            //ISSQN - Valor total do COFINS sobre serviços
            if (issValorTotalCOFINS > 0)
                nfe.Issqn_ValorTotalCOFINS = Math.Round(issValorTotalCOFINS, 2);
            //ISSQN - Valor total para dedução da base de cálculo
            if (issValorTotalDeducao > 0)
                nfe.Issqn_ValorDeducao = Math.Round(issValorTotalDeducao, 2);
            //ISSQN - Valor total de outra retenção
            if (issvValorTotalOutro > 0)
                nfe.Issqn_Outro = Math.Round(issvValorTotalOutro, 2);
            //ISSQN - Valor total do desconto condicionado
            if (issValorTotalDescCond > 0)
                nfe.Issqn_ValorDescCond = Math.Round(issValorTotalDescCond, 2);
            //ISSQN - Valor total do desconto incondicionado
            if (issValorTotalDescIncond > 0)
                nfe.Issqn_ValorDescIncond = Math.Round(issValorTotalDescIncond, 2);
        }
    }
}
