/*
 * Builds and saves the line items of an operation, computing quantities, values, discount and
 * taxes for each. SalvarOperacaoItem handles one product variation. It converts the commercial
 * quantity into the product's base unit and spreads any discount over the unit prices. It then
 * takes ICMS, IPI, ICMS ST, PIS and COFINS figures from the tax lookup in FIS_TributacaoRN, then
 * saves and flushes the row. SalvarOperacaoItemKit spreads a kit's price and discount over its
 * components by list-price share and calls SalvarOperacaoItem once per component. The last
 * component absorbs the rounding differences. Every call numbers its item from the current maximum
 * sequence of the operation, so items are numbered in call order.
 */
#region using...
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.Operacao;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using ERP.API.Framework;
using ERP.API.RegraDeNegocio.Regras.Fiscal;
using ERP.API.RegraDeNegocio.Regras.Logistica;
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Linq;
#endregion

namespace ERP.API.RegraDeNegocio.Regras.Operacao
{
    public class OPR_OperacaoItemRN : EntidadeRN
    {
        #region "Construtores"
        public OPR_OperacaoItemRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
            : base(model, tipoVal, inconformidades) { }
        #endregion

        /// <summary>
        /// Adds no checks of its own: it returns the inconformity list handed to the constructor as
        /// it stands.
        /// </summary>
        public override IList<RegraInvalida> Validar()
        {
            return _inconformidades;
        }

        #region Métodos Utilizados
        /// <summary>
        /// Método responsável pela inserção do item na operação.
        /// </summary>
        /// <param name="session">Sessão atual</param>
        /// <param name="operacao">Operação a qual será atrelada o item da mesma</param>
        /// <param name="produto">Produto que será inserido na operação</param>
        /// <param name="promocao">Promocao que será atrelada ao item da operação. Pode vir nulo.</param>
        /// <param name="quantidadeComercial">Quantidade comercial do item na operação</param>
        /// <param name="valorUnBrutoComercial">Valor Comercial Unitario Bruto</param>
        /// <param name="valorUnLiquidoComercial">Valor Comercial Unitario Liquido</param>
        /// <param name="desconto">Desconto atrelado a venda do item</param>
        public static void SalvarOperacaoItem(ISession session, OPR_Operacao operacao, LGT_Produto produto, short idVariacao, COM_Promocao promocao, LGT_Cadastro_Logistico_Produto cadastroLogistico, decimal quantidadeComercial,
                                              decimal valorUnBrutoComercial, decimal valorUnLiquidoComercial, decimal valorUnBrutoTributavel, decimal valorUnLiquidoTributavel, decimal desconto)
        {
            OPR_Operacao_Item item = new OPR_Operacao_Item();
            item.Operacao = operacao;

            short Sequencia = 1;
            // Sequence is one past the highest already stored for this operation, or 1 when none
            // exist. For example, existing items 1, 2, 3 give 4. The cast to short? makes Max
            // yield null on an empty set instead of throwing.
            short? empresaMaxSequencia = session.Query<OPR_Operacao_Item>().Where(x => x.Operacao == operacao).Max(x => (short?)x.Sequencia);
            if (empresaMaxSequencia != null)
            {
                Sequencia = (short)empresaMaxSequencia;
                Sequencia++;
            }
            item.Sequencia = Sequencia;

            // The variation must match both the id and the product, otherwise the method throws
            // before anything is saved.
            var produtoVariacao = session.Query<LGT_Produto_Variacao>().Where(x => x.Id_Variacao == idVariacao && x.Produto == produto).FirstOrDefault();
            if (produtoVariacao == null)
            {
                throw new Exception("Variação do produto não encontrada");
            }
            item.Produto_Variacao = produtoVariacao;

            if (promocao != null)
            {
                item.Promocao = promocao;
            }
            // Units default to the product's own unit with multiplier 1. A logistics register,
            // when given, replaces the decimal places, the commercial sigla and the multiplier.
            // The taxable sigla stays the product's base unit either way.
            short casasdecimais = produtoVariacao.Produto.Unidade_Medida.Casas_Decimais;
            string sigla = produtoVariacao.Produto.Unidade_Medida.Sigla;
            decimal multiplicador = 1;
            if (cadastroLogistico != null)
            {
                casasdecimais = cadastroLogistico.Unidade_Medida.Casas_Decimais;
                sigla = cadastroLogistico.Sigla_Unidade_Logistica;
                multiplicador = cadastroLogistico.Multiplicador;
            }


            item.Quantidade_Comercial = quantidadeComercial;
            // Taxable quantity is the commercial quantity expressed in base units. For example, 2
            // boxes with multiplier 12 and 0 decimals give 24.
            item.Quantidade_Tributavel = Math.Round(item.Quantidade_Comercial * multiplicador, casasdecimais);
            item.Sigla_Unidade_Comercial = sigla;
            item.Sigla_Unidade_Tributavel = produtoVariacao.Produto.Unidade_Medida.Sigla;
            item.Valor_Unitario_Bruto_Comercial = valorUnBrutoComercial;
            item.Valor_Unitario_Liquido_Comercial = valorUnLiquidoComercial;
            item.Valor_Unitario_Bruto_Tributavel = valorUnBrutoTributavel;
            item.Valor_Unitario_Liquido_Tributavel = valorUnLiquidoTributavel;


            // Discount implied by the gap between the gross and net taxable unit prices. For
            // example, 24 units at 5.00 gross and 4.50 net give 12.00.
            decimal descontoTotal = item.Quantidade_Tributavel * (valorUnBrutoTributavel - valorUnLiquidoTributavel);

            // A zero discount argument means the implied discount is used instead, so callers
            // passing 0 still get the gross/net gap recorded.
            if (desconto == 0)
            {
                desconto = descontoTotal;
            }

            // A positive discount overrides the net unit prices passed in: each becomes gross
            // minus the discount divided by its own quantity. For example, 12.00 over 2 boxes
            // takes 6.00 off the box price and 0.50 off each of the 24 base units. A negative
            // discount leaves the passed net prices and the total discount untouched.
            if (desconto > 0)
            {
                decimal difDesconto = desconto / item.Quantidade_Comercial;
                item.Valor_Unitario_Liquido_Comercial = item.Valor_Unitario_Bruto_Comercial - difDesconto;

                decimal difDescontoTributavel = desconto / item.Quantidade_Tributavel;
                item.Valor_Unitario_Liquido_Tributavel = item.Valor_Unitario_Bruto_Tributavel - difDescontoTributavel;

                item.Valor_Total_Desconto = desconto;
            }

            //tributavel           
            item.Valor_Total_Bruto_Tributavel = System.Math.Round(item.Valor_Unitario_Bruto_Tributavel * item.Quantidade_Tributavel, 2);
            // This rounded net taxable total is the base for every tax below.
            decimal valorTotalTributavel = System.Math.Round((item.Valor_Unitario_Liquido_Tributavel * item.Quantidade_Tributavel), 2);
            item.Valor_Total_Liquido_Tributavel = valorTotalTributavel;

            //comercial
            item.Valor_Total_Bruto_Comercial = System.Math.Round(item.Valor_Unitario_Bruto_Comercial * item.Quantidade_Comercial, 2);
            decimal valorTotalComercial = System.Math.Round((item.Valor_Unitario_Liquido_Comercial * item.Quantidade_Comercial), 2);
            item.Valor_Total_Liquido_Comercial = valorTotalComercial;


            // The NOP is looked up as a sale originating from the PDV. The item stores the NOP
            // returned inside the tax result, not this variable.
            FIS_Nop nop = FIS_TributacaoRN.RetornaNopPorTipo(session, produtoVariacao.Produto, operacao.Filial, operacao.Pessoa != null ? operacao.Pessoa : null, TipoOperacaoNotaFiscal.Venda, TipoOrigemEmissaoNfe.OperacaoPdv);
            TributacaoRetorno tributacao = FIS_TributacaoRN.RetornaTributacaoProduto(session, nop, produtoVariacao.Produto, operacao.Filial, operacao.Pessoa != null ? operacao.Pessoa : null);

            item.Nop = tributacao.Nop;

            //icms
            decimal ValorBcIcms = 0;
            // A tax base is set only when its rate is positive, otherwise base and value stay 0.
            // For example, 100.00 at 18 gives 18.00. PIS and COFINS follow the same pattern.
            if (tributacao.Aliquota_ICMS > 0) ValorBcIcms = valorTotalTributavel;
            decimal ValorIcms = System.Math.Round(((ValorBcIcms * tributacao.Aliquota_ICMS) / 100), 2);

            item.Cst_Icms = tributacao.Situacao_Tributaria_Icms;
            item.Valor_Bc_Icms = ValorBcIcms;
            item.Aliquota_Icms = tributacao.Aliquota_ICMS;
            item.Valor_Icms = ValorIcms;
            //ipi
            decimal ValorBcIpi = 0;
            if (tributacao.Aliquota_IPI > 0) ValorBcIpi = valorTotalTributavel;
            decimal ValorIpi = System.Math.Round(((ValorBcIpi * tributacao.Aliquota_IPI) / 100), 2);

            item.Cst_Ipi = tributacao.Situacao_Tributaria_Ipi;
            item.Valor_Bc_Ipi = ValorBcIpi;
            item.Aliquota_Ipi = tributacao.Aliquota_IPI;
            item.Valor_Ipi = ValorIpi;
            // The IPI framing code is the fixed "999" whatever the tax result says.
            item.Codigo_Enquadramento_Ipi = "999";

            //st
            if (tributacao.Situacao_Tributaria_Icms.Id_Situacao_Tributaria_Icms == 2 || tributacao.Situacao_Tributaria_Icms.Id_Situacao_Tributaria_Icms == 10)
            {
                //Valor BC Icms ST
                if (tributacao.Mva > 0)
                {
                    // ICMS ST is computed only when the ICMS situation id is 2 or 10 and the MVA
                    // is positive. Otherwise the ST fields keep their defaults.
                    item.Mva = tributacao.Mva;
                    // Freight, insurance and other values are never set in this method, so they
                    // contribute whatever the new item holds by default. The sum is then raised by
                    // the MVA percentage. For example, 100.00 with MVA 40 gives 140.00.
                    decimal ValorBcIcmsSt = item.Valor_Total_Liquido_Tributavel + item.Valor_Ipi + item.Valor_Frete + item.Valor_Seguro + item.Valor_Outros;
                    ValorBcIcmsSt += ((ValorBcIcmsSt * item.Mva) / 100);
                    item.Valor_Bc_Icms_St = ValorBcIcmsSt;

                    //Aliquotas
                    item.Aliquota_Icms_St = tributacao.Aliquota_ICMS_ST;
                    item.Aliquota_Interestadual_Icms_St = tributacao.Aliquota_Interesdadual_ICMS_ST;

                    // ST due is the ST rate on the ST base minus the item's own ICMS base at the
                    // interstate rate, or at the ST rate when no interstate rate is set. Only the
                    // first term is rounded. For example, 140 × 18% = 25.20 minus 100 × 12% =
                    // 12.00 gives 13.20.
                    if (item.Aliquota_Interestadual_Icms_St > 0)
                        item.Valor_Icms_St = Math.Round((item.Valor_Bc_Icms_St * item.Aliquota_Icms_St) / 100, 2) - ((ValorBcIcms * item.Aliquota_Interestadual_Icms_St) / 100);
                    else
                        item.Valor_Icms_St = Math.Round((item.Valor_Bc_Icms_St * item.Aliquota_Icms_St) / 100, 2) - ((ValorBcIcms * item.Aliquota_Icms_St) / 100);
                }
            }

            //PIS
            decimal ValorBcPis = 0;
            if (tributacao.Aliquota_PIS > 0) ValorBcPis = valorTotalTributavel;
            decimal ValorPis = System.Math.Round(((ValorBcPis * tributacao.Aliquota_PIS) / 100), 2);

            item.Cst_Pis = tributacao.Situacao_Tributaria_Pis;
            item.Valor_Bc_Pis = ValorBcPis;
            item.Aliquota_Pis = tributacao.Aliquota_PIS;
            item.Valor_Pis = ValorPis;

            //cofins
            decimal ValorBcCofins = 0;
            if (tributacao.Aliquota_COFINS > 0) ValorBcCofins = valorTotalTributavel;
            decimal ValorCofins = System.Math.Round(((ValorBcCofins * tributacao.Aliquota_COFINS) / 100), 2);

            item.Cst_Cofins = tributacao.Situacao_Tributaria_Cofins;
            item.Valor_Bc_Cofins = ValorBcCofins;
            item.Aliquota_Cofins = tributacao.Aliquota_COFINS;
            item.Valor_Cofins = ValorCofins;

            // The item is marked not cancelled, then saved and flushed so the row is written
            // before the next call queries the sequence.
            item.Cancelado = false;

            session.SaveOrUpdate(item);
            session.Flush();
        }

        public static void SalvarOperacaoItemKit(ISession session, FIL_Filial filial, OPR_Operacao operacao, int idProduto, TipoPrecoVenda tipoPrecoVenda,
                                                COM_Promocao promocao, decimal quantidade, decimal desconto)
        {
            short? idTabelaPreco = null;
            // The kit must have at least one component row, because the parent product is read
            // from the first one.
            List<LGT_Produto_Kit> itens = session.Query<LGT_Produto_Kit>().Where(x => x.ProdutoPai.Id_Produto == idProduto).ToList();
            LGT_Produto produto = itens.FirstOrDefault().ProdutoPai;
            decimal precoKit = 0;
            double vlBrutoKit = 0;
            double vlLiquidoKit = 0;
            short casasDecimais = 0;

            if (operacao.Tabela_Preco != null)
            {
                idTabelaPreco = operacao.Tabela_Preco.Id_Tabela_Preco;
            }

            // Only retail and wholesale prices are handled. precoKit is the sum of the components'
            // list prices for that tier, while the kit's own gross and net price come from
            // RetornarPrecoProduto, with the wholesale flag matching the tier.
            if (tipoPrecoVenda == TipoPrecoVenda.PrecoVendaVarejo)
            {
                precoKit = itens.Sum(x => x.ProdutoItemKit.Preco_Venda);
                LGT_ProdutoRN.RetornarPrecoProduto(produto.Id_Produto, filial.Id_Filial, false, idTabelaPreco, TipoPromocao.Geral, false, out vlBrutoKit, out vlLiquidoKit, out casasDecimais);
            }
            if (tipoPrecoVenda == TipoPrecoVenda.PrecoVendaAtacado)
            {
                precoKit = itens.Sum(x => x.ProdutoItemKit.Preco_Venda_Atacado);
                LGT_ProdutoRN.RetornarPrecoProduto(produto.Id_Produto, filial.Id_Filial, true, idTabelaPreco, TipoPromocao.Geral, false, out vlBrutoKit, out vlLiquidoKit, out casasDecimais);
            }

            int i = 1;
            int maxItensKit = itens.Count();
            // Kit totals for the requested quantity, rounded to cents. These are the targets the
            // component totals are reconciled against on the last component.
            decimal vlBrutoCalculadoKit = Math.Round((decimal)vlBrutoKit * quantidade, 2);
            decimal vlLiquidoCalculadoKit = Math.Round((decimal)vlLiquidoKit * quantidade, 2);

            decimal vlBrutoTotalKit = 0;
            decimal vlLiquidoTotalKit = 0;
            decimal vlBrutoItem = 0;
            decimal vlLiquidoItem = 0;
            decimal vlDescontoTotalKit = 0;

            foreach (var itemKit in itens)
            {
                // Looks for a logistics register whose sigla equals the component's own unit. When
                // none exists it stays null and SalvarOperacaoItem falls back to the product's
                // unit.
                var cadastroLogistico = session.Query<LGT_Cadastro_Logistico_Produto>().Where(x => x.Id_Produto == itemKit.Id_Produto_Kit && x.Sigla_Unidade_Logistica == itemKit.ProdutoItemKit.Unidade_Medida.Sigla).FirstOrDefault();

                // Component quantity is kits times the quantity per kit. For example, 3 kits × 2
                // gives 6, and anything not positive throws.
                decimal quantidadeItem = quantidade * itemKit.Quantidade;

                if (quantidadeItem <= 0)
                {
                    throw new Exception("Item do kit com quantidade 0");
                }
                decimal valorUnItem = itemKit.ProdutoItemKit.Preco_Venda;
                if (tipoPrecoVenda == TipoPrecoVenda.PrecoVendaAtacado)
                {
                    valorUnItem = itemKit.ProdutoItemKit.Preco_Venda_Atacado;
                }
                // Component's share of the kit by list price. For example, a list price of 10 out
                // of a summed 40 gives 0.25.
                decimal valorRateio = valorUnItem / precoKit;


                // Unit price per component unit is the kit price × share ÷ quantity per kit. For
                // example, 36.00 × 0.25 ÷ 2 gives 4.50.
                decimal valorUnBrutoItem = Math.Round((decimal)vlBrutoKit * valorRateio / itemKit.Quantidade, 2);
                decimal valorUnLiquidoItem = Math.Round((decimal)vlLiquidoKit * valorRateio / itemKit.Quantidade, 2);
                decimal vlBrutoCalculadoItem = Math.Round((quantidade * itemKit.Quantidade * valorUnBrutoItem), 2);
                decimal vlLiquidoCalculadoItem = Math.Round((quantidade * itemKit.Quantidade * valorUnLiquidoItem), 2);


                // Running sums of the rounded component totals, compared against the kit totals
                // once the last component is reached.
                vlBrutoTotalKit = Math.Round((vlBrutoTotalKit + vlBrutoCalculadoItem), 2);
                vlLiquidoTotalKit = Math.Round((vlLiquidoTotalKit + vlLiquidoCalculadoItem), 2);

                vlBrutoItem = Math.Round(valorUnBrutoItem * quantidadeItem, 2);
                vlLiquidoItem = Math.Round(valorUnLiquidoItem * quantidadeItem, 2);


                // The last component absorbs the rounding gap between the summed component totals
                // and the kit totals. Its unit price moves by the gap per kit and its line total
                // by the whole gap. For example, three components at 3.33 against a 10.00 kit sum
                // to 9.99, so the last one gains 0.01.
                if (i == maxItensKit)
                {

                    decimal vlDescontoRateio = 0;
                    if (quantidade > 0)
                    {
                        // Per-kit gross excess, used only in the guard below so a downward
                        // adjustment happens only while the unit price exceeds it.
                        vlDescontoRateio = Math.Round((vlBrutoTotalKit - vlBrutoCalculadoKit) / quantidade, 3);
                    }
                    if (vlBrutoTotalKit > vlBrutoCalculadoKit && valorUnBrutoItem > vlDescontoRateio)
                    {
                        valorUnBrutoItem = Math.Round(valorUnBrutoItem - (vlBrutoTotalKit - vlBrutoCalculadoKit) / quantidade, 2);
                        vlBrutoItem = Math.Round(vlBrutoItem - (vlBrutoTotalKit - vlBrutoCalculadoKit), 2);
                    }
                    if (vlBrutoTotalKit < vlBrutoCalculadoKit)
                    {
                        valorUnBrutoItem = Math.Round(valorUnBrutoItem + (vlBrutoCalculadoKit - vlBrutoTotalKit) / quantidade, 2);
                        vlBrutoItem = Math.Round(vlBrutoItem + (vlBrutoCalculadoKit - vlBrutoTotalKit), 2);
                    }
                    if (vlLiquidoTotalKit > vlLiquidoCalculadoKit)
                    {
                        valorUnLiquidoItem = Math.Round(valorUnLiquidoItem - (vlLiquidoTotalKit - vlLiquidoCalculadoKit) / quantidade, 2);
                        vlLiquidoItem = Math.Round(vlLiquidoItem - (vlLiquidoTotalKit - vlLiquidoCalculadoKit), 2);
                    }
                    if (vlLiquidoTotalKit < vlLiquidoCalculadoKit)
                    {
                        valorUnLiquidoItem = Math.Round(valorUnLiquidoItem + (vlLiquidoCalculadoKit - vlLiquidoTotalKit) / quantidade, 2);
                        vlLiquidoItem = Math.Round(vlLiquidoItem + (vlLiquidoCalculadoKit - vlLiquidoTotalKit), 2);
                    }
                    // The last component receives the discount left after the others, so the
                    // component discounts add up exactly to the kit discount. The gross and net
                    // unit prices are passed as both commercial and taxable values.
                    SalvarOperacaoItem(session, operacao, itemKit.ProdutoItemKit, itemKit.Produto_Variacao_Item_Kit.Id_Variacao, promocao, cadastroLogistico, quantidadeItem,
                                       valorUnBrutoItem, valorUnLiquidoItem, valorUnBrutoItem, valorUnLiquidoItem, desconto - vlDescontoTotalKit);
                }
                else
                {
                    // Other components get the kit discount prorated by share and rounded to
                    // cents. For example, 10.00 × 0.25 gives 2.50. With a zero kit discount each
                    // gets 0, so SalvarOperacaoItem falls back to the gross/net gap.
                    decimal descontoItem = Math.Round(desconto * valorRateio, 2);
                    vlDescontoTotalKit += descontoItem;
                    SalvarOperacaoItem(session, operacao, itemKit.ProdutoItemKit, itemKit.Produto_Variacao_Item_Kit.Id_Variacao, promocao, cadastroLogistico, quantidadeItem,
                                       valorUnBrutoItem, valorUnLiquidoItem, valorUnBrutoItem, valorUnLiquidoItem, descontoItem);
                }
                i++;
            }
        }


        #endregion
    }
}
