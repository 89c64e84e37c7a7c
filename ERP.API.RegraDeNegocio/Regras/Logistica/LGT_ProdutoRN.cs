/*
 * Holds the business rules for products: the insert-time checks of a product model and static
 * helpers that work out, load and change product prices. RetornarPrecoProduto is the main price
 * entry point. It picks the retail or wholesale price from the branch configuration and the
 * caller's flags, gets the base price from CarregarPrecosProduto and the promotional price from
 * CarregarPrecoPromocao, then applies a price table found by CarregarDescontoTabelaPreco.
 * Promotions and table discounts are searched first at product level and then up the product
 * hierarchy through each parent id. AtualizarPrecoProduto and ForcarPrecoAtacadoQuantidade work on
 * an NHibernate session passed in by the caller.
 */
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.Geral.Filial;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.Operacao;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Framework.Repositorio;
using NHibernate;
using NHibernate.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ERP.API.RegraDeNegocio.Regras.Logistica
{
    /// <summary>
    /// Validation rule for products. Failures are collected as RegraInvalida entries rather than
    /// thrown, so a caller sees every failing field at once.
    /// </summary>
    public class LGT_ProdutoRN : EntidadeRN
    {
        /// <summary>
        /// Takes the model to check, the kind of validation to run and the list that failures are
        /// appended to, and hands all three to EntidadeRN.
        /// </summary>
        public LGT_ProdutoRN(ERP.API.Dominio.Models.IModel model, ERP.API.Dominio.Enumerados.TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
            : base(model, tipoVal, inconformidades)
        { }

        /// <summary>
        /// Runs the checks for the validation kind given at construction. Only insertion performs
        /// checks; update and delete return the list as received. The returned list is the one the
        /// rules append to, so any entries already in it stay there.
        /// </summary>
        public override IList<RegraInvalida> Validar()
        {
            switch (this._tipoDeValidacao)
            {
                case ERP.API.Dominio.Enumerados.TipoDeValidacao.AoIncluir:
                    ValidarAoIncluir();
                    break;
                case ERP.API.Dominio.Enumerados.TipoDeValidacao.AoAtualizar:
                    break;
                case ERP.API.Dominio.Enumerados.TipoDeValidacao.AoExcluir:
                    break;
            }
            return this._inconformidades;
        }

        void ValidarAoIncluir()
        {
            ValidarInformacoes();
        }

        void ValidarAoAtualizar()
        {
            ValidarInformacoes();
        }

        /// <summary>
        /// Checks the product model field by field. Each failing rule adds its own message and the
        /// checks go on, so one call can report several problems.
        /// </summary>
        void ValidarInformacoes()
        {
            // Repository used only for the barcode lookups at the end.
            IRepositorio<ERP.API.Dominio.IEntidade> rep = RepositorioFactory<ERP.API.Dominio.IEntidade>.CriarRepositorio();
            // The model must be a ProdutoModel. With any other type the as cast gives null, and
            // the first field access throws NullReferenceException.
            Dominio.Models.Logistica.ProdutoModel produto = this._model as Dominio.Models.Logistica.ProdutoModel;

            if (string.IsNullOrEmpty(produto.Nome))
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o Nome."));
            }
            // All three prices must be strictly positive, so zero counts as not informed, the same
            // as a negative value.
            if (produto.PrecoAquisicao <= 0)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o Preço de aquisição"));
            }
            if (produto.PrecoCusto <= 0)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o Preço de custo"));
            }
            if (produto.PrecoVenda <= 0)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o Preço de venda"));
            }
            if (string.IsNullOrEmpty(produto.IdHierarquiaProduto))
            {
                this._inconformidades.Add(new RegraInvalida("- Informe a Hierarquia do produto"));
            }
            // Brand, supplier and unit ids are numeric, and 0 or less means none was chosen.
            // Hierarchy and NCM ids are strings, so those are checked for null or empty instead.
            if (produto.IdMarcaProduto <= 0)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe a Marca do produto"));
            }
            if (string.IsNullOrEmpty(produto.IdNcm))
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o NCM"));
            }
            if (produto.IdPessoaFornecedor <= 0)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o Fornecedor"));
            }
            if (produto.IdUnidadeMedida <= 0)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe a Unidade de medida"));
            }
            // TipoItem must be positive and also one of the declared TipoItem values. A number
            // outside the enum is rejected even when it is above zero.
            if (produto.TipoItem <= 0 || !Enum.IsDefined(typeof(TipoItem), produto.TipoItem))
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o Tipo de item"));
            }

            // CEST is optional and an empty value passes. A value that is given must have exactly
            // 7 characters; only the length is checked, not which characters are used.
            if (!string.IsNullOrEmpty(produto.Cest) && produto.Cest.Length != 7)
            {
                this._inconformidades.Add(new RegraInvalida("- Informado CEST inválido"));
            }

            // Every barcode of every variation in the grade is looked up among the stored product
            // synonyms. Since this runs on insertion, any stored row with the same code is a
            // clash, and each clash adds one message naming the product that already owns it. An
            // empty grade or an empty barcode list adds nothing.
            foreach (ERP.API.Dominio.Models.Logistica.ProdutoVariacaoModel variacao in produto.Grade)
            {
                foreach (ERP.API.Dominio.Models.Logistica.ProdutoSinonimoModel codigoBarra in variacao.Codigo_Barras)
                {
                    // FirstOrDefault means only one owning product is reported per code, even when
                    // several rows share it.
                    ERP.API.Dominio.Entidades.Logistica.LGT_Produto_Sinonimo codigoBarras = rep.Consulta<ERP.API.Dominio.Entidades.Logistica.LGT_Produto_Sinonimo>(x => x.Codigo_Barras == codigoBarra.Codigo).FirstOrDefault();
                    if (codigoBarras != null)
                    {
                        this._inconformidades.Add(new RegraInvalida(string.Format("- O código de barras {0} esta sendo usado no produto {1}", codigoBarras.Codigo_Barras, codigoBarras.Produto.Nome)));
                    }
                }
            }

        }

        /// <summary>
        /// Retorna os preços do produto como varejo, atacado, com promoção caso haja.
        /// </summary>
        /// <param name="idProduto">Código do produto</param>
        /// <param name="idFilial">Código da filial a ser considerada</param>
        /// <param name="precoVenda">Preço varejo ou atacado do produto</param>
        /// <param name="precoVendaPromocional"> Preço promocional</param>
        /// <param name="idPromocao">Código da promoção</param>
        /// <param name="tipoPromocao">Tipo da promoção. Promoção de venda ou nota fiscal</param>
        /// <param name="forcarTrocaTipoPreco">Se o tipo de preço for varejo, e deve trocar para atacado. Mais usado nas importações de arquivos</param>
        public static void RetornarPrecoProduto(int idProduto, short idFilial, bool forcarTrocaTipoPreco
            , short? idTabelaPreco, TipoPromocao tipoPromocao,bool usarPrecoAtacadoPorQuantidade
            , out double precoVenda, out double precoVendaPromocional, out short idPromocao)
        {
            // Repository used to read the branch configuration and, later, the header of the price
            // table.
            IRepositorio<IEntidade> rep = RepositorioFactory<IEntidade>.CriarRepositorio();
            // percentualPromocional is filled by CarregarPrecoPromocao and is used only later, for
            // a kind 3 table. tipoPreco records which price was loaded so the table lookup can
            // pick its retail or wholesale column.
            double descontoTabela = 0;
            double percentualPromocional = 0;
            TipoPrecoVenda tipoPreco = TipoPrecoVenda.PrecoVendaVarejo;
            // The branch configuration is read with idFilial as its key. When there is none, the
            // outer else below decides the price as if the branch had no price type set.
            FIL_Configuracao_Filial config = rep.Retorna<FIL_Configuracao_Filial>(idFilial);
            if (config != null)
            {
                if (config.Tipo_Preco_Venda != null)
                {
                    // A branch set to wholesale loads the wholesale price unless
                    // forcarTrocaTipoPreco swaps it to retail. Any other branch, including one
                    // with no price type or no configuration, loads retail and switches to
                    // wholesale when forcarTrocaTipoPreco or usarPrecoAtacadoPorQuantidade is set.
                    // On a wholesale branch usarPrecoAtacadoPorQuantidade has no effect.
                    if (config.Tipo_Preco_Venda == TipoPrecoVenda.PrecoVendaAtacado)
                    {
                        if (forcarTrocaTipoPreco)
                        {
                            precoVenda = LGT_ProdutoRN.CarregarPrecosProduto(idProduto, TipoPrecoProduto.PrecoVenda);
                            // The base price and the promotional price are always loaded for the
                            // same price kind, so a promotion is compared against the price it
                            // discounts.
                            precoVendaPromocional = LGT_ProdutoRN.CarregarPrecoPromocao(idProduto, TipoPrecoProduto.PrecoVenda, tipoPromocao, idFilial, out idPromocao, out percentualPromocional);
                            tipoPreco = TipoPrecoVenda.PrecoVendaVarejo;
                        }
                        else
                        {
                            precoVenda = LGT_ProdutoRN.CarregarPrecosProduto(idProduto, TipoPrecoProduto.PrecoVendaAtacado);
                            precoVendaPromocional = LGT_ProdutoRN.CarregarPrecoPromocao(idProduto, TipoPrecoProduto.PrecoVendaAtacado, tipoPromocao, idFilial, out idPromocao, out percentualPromocional);
                            tipoPreco = TipoPrecoVenda.PrecoVendaAtacado;
                        }
                    }
                    else
                    {
                        if (forcarTrocaTipoPreco)
                        {
                            precoVenda = LGT_ProdutoRN.CarregarPrecosProduto(idProduto, TipoPrecoProduto.PrecoVendaAtacado);
                            precoVendaPromocional = LGT_ProdutoRN.CarregarPrecoPromocao(idProduto, TipoPrecoProduto.PrecoVendaAtacado, tipoPromocao, idFilial, out idPromocao, out percentualPromocional);
                            tipoPreco = TipoPrecoVenda.PrecoVendaAtacado;
                        }
                        else if (usarPrecoAtacadoPorQuantidade)
                        {
                            precoVenda = LGT_ProdutoRN.CarregarPrecosProduto(idProduto, TipoPrecoProduto.PrecoVendaAtacado);
                            precoVendaPromocional = LGT_ProdutoRN.CarregarPrecoPromocao(idProduto, TipoPrecoProduto.PrecoVendaAtacado, tipoPromocao, idFilial, out idPromocao, out percentualPromocional);
                            tipoPreco = TipoPrecoVenda.PrecoVendaAtacado;
                        }
                        else
                        {
                            precoVenda = LGT_ProdutoRN.CarregarPrecosProduto(idProduto, TipoPrecoProduto.PrecoVenda);
                            precoVendaPromocional = LGT_ProdutoRN.CarregarPrecoPromocao(idProduto, TipoPrecoProduto.PrecoVenda, tipoPromocao, idFilial, out idPromocao, out percentualPromocional);
                            tipoPreco = TipoPrecoVenda.PrecoVendaVarejo;
                        }
                    }
                }
                else
                {
                    // Branch with a configuration but no price type: the same rules as a retail
                    // branch.
                    if (forcarTrocaTipoPreco)
                    {
                        precoVenda = LGT_ProdutoRN.CarregarPrecosProduto(idProduto, TipoPrecoProduto.PrecoVendaAtacado);
                        precoVendaPromocional = LGT_ProdutoRN.CarregarPrecoPromocao(idProduto, TipoPrecoProduto.PrecoVendaAtacado, tipoPromocao, idFilial, out idPromocao, out percentualPromocional);
                        tipoPreco = TipoPrecoVenda.PrecoVendaAtacado;
                    }
                    else if (usarPrecoAtacadoPorQuantidade)
                    {
                        precoVenda = LGT_ProdutoRN.CarregarPrecosProduto(idProduto, TipoPrecoProduto.PrecoVendaAtacado);
                        precoVendaPromocional = LGT_ProdutoRN.CarregarPrecoPromocao(idProduto, TipoPrecoProduto.PrecoVendaAtacado, tipoPromocao, idFilial, out idPromocao, out percentualPromocional);
                        tipoPreco = TipoPrecoVenda.PrecoVendaAtacado;
                    }
                    else
                    {
                        precoVenda = LGT_ProdutoRN.CarregarPrecosProduto(idProduto, TipoPrecoProduto.PrecoVenda);
                        precoVendaPromocional = LGT_ProdutoRN.CarregarPrecoPromocao(idProduto, TipoPrecoProduto.PrecoVenda, tipoPromocao, idFilial, out idPromocao, out percentualPromocional);
                        tipoPreco = TipoPrecoVenda.PrecoVendaVarejo;
                    }
                }

            }
            else
            {
                // No configuration for the branch: the same rules as a retail branch.
                if (forcarTrocaTipoPreco)
                {
                    precoVenda = LGT_ProdutoRN.CarregarPrecosProduto(idProduto, TipoPrecoProduto.PrecoVendaAtacado);
                    precoVendaPromocional = LGT_ProdutoRN.CarregarPrecoPromocao(idProduto, TipoPrecoProduto.PrecoVendaAtacado, tipoPromocao, idFilial, out idPromocao, out percentualPromocional);
                    tipoPreco = TipoPrecoVenda.PrecoVendaAtacado;
                }
                else if (usarPrecoAtacadoPorQuantidade)
                {
                    precoVenda = LGT_ProdutoRN.CarregarPrecosProduto(idProduto, TipoPrecoProduto.PrecoVendaAtacado);
                    precoVendaPromocional = LGT_ProdutoRN.CarregarPrecoPromocao(idProduto, TipoPrecoProduto.PrecoVendaAtacado, tipoPromocao, idFilial, out idPromocao, out percentualPromocional);
                    tipoPreco = TipoPrecoVenda.PrecoVendaAtacado;
                }
                else
                {
                    precoVenda = LGT_ProdutoRN.CarregarPrecosProduto(idProduto, TipoPrecoProduto.PrecoVenda);
                    precoVendaPromocional = LGT_ProdutoRN.CarregarPrecoPromocao(idProduto, TipoPrecoProduto.PrecoVenda, tipoPromocao, idFilial, out idPromocao, out percentualPromocional);
                    tipoPreco = TipoPrecoVenda.PrecoVendaVarejo;
                }
            }

            // Normalises the promotional price: no promotion (0), or a promotion above the regular
            // price, falls back to the regular price. Example: regular 10.00 with promotional 0
            // gives 10.00, and regular 10.00 with promotional 12.00 also gives 10.00. After this
            // step the promotional price is never above the regular one.
            if (precoVenda < precoVendaPromocional || precoVendaPromocional <= 0)
            {
                precoVendaPromocional = precoVenda;
            }

            //Caso haja tabela de preço
            if (idTabelaPreco.HasValue)
            {
                // The default of 2 is overwritten through the out parameter before it is used.
                short tipoTabela = 2;

                // The returned value is a percentage when tipoTabela is 2 and a fixed price when
                // it is 1. CarregarDescontoTabelaPreco sets the search order.
                descontoTabela = LGT_ProdutoRN.CarregarDescontoTabelaPreco(idProduto, (short)idTabelaPreco.Value, tipoPreco, out tipoTabela);
                // A zero result leaves both prices as computed above, so a table with no discount,
                // or a fixed price of 0, changes nothing.
                if (descontoTabela > 0)
                {
                    COM_Tabela_Preco tabelaPreco = rep.Retorna<COM_Tabela_Preco>(idTabelaPreco.Value);
                    if (tabelaPreco == null)
                    {
                        // Both out prices already hold the values computed above, so returning
                        // here keeps them with no table adjustment.
                        return;
                    }

                    // Table kinds 1 and 2 adjust the prices just loaded. Kind 3, below, rebuilds
                    // them from the cost price.
                    if (tabelaPreco.Tipo_Tabela_Preco == 2 || tabelaPreco.Tipo_Tabela_Preco == 1)
                    {
                        // For tipoTabela 1, both prices are replaced with the table's fixed price,
                        // which drops any promotion.
                        if (tipoTabela == 2)
                        {
                            // On a kind 1 table a percentage entry lowers both prices, rounded to
                            // 3 decimals. Example: 100.00 with 10 gives 100 * 0.9 = 90.000.
                            if (tabelaPreco.Tipo_Tabela_Preco != 2)
                            {
                                precoVenda = Math.Round((precoVenda * (1 - (descontoTabela / 100))), 3);
                                precoVendaPromocional = Math.Round((precoVendaPromocional * (1 - (descontoTabela / 100))), 3);
                            }

                            // On a kind 2 table the same percentage is added instead. Example:
                            // 100.00 with 10 gives 100 * 110 / 100 = 110.000.
                            if (tabelaPreco.Tipo_Tabela_Preco == 2)
                            {
                                precoVenda = Math.Round((precoVenda * ((100 + descontoTabela) / 100)), 3);
                                precoVendaPromocional = Math.Round((precoVendaPromocional * ((100 + descontoTabela) / 100)), 3);
                            }

                            //desconto %
                        }
                        else if (tipoTabela == 1)
                        {

                            //força preco varejo ou atacado
                            precoVenda = precoVendaPromocional = descontoTabela;
                        }
                    }
                    //promoção
                    if (tabelaPreco.Tipo_Tabela_Preco == 3)
                    {
                        // Kind 3 ignores the sale price. It marks up the cost by the table
                        // percentage, then applies the promotion percentage from
                        // CarregarPrecoPromocao. Example: cost 50.00 with table 20 gives 60.000,
                        // and a 10 percent promotion gives 54.000. A fixed-price promotion leaves
                        // percentualPromocional at 0, so the promotional price then equals the
                        // marked-up price.
                        double preco_varejo = Math.Round((LGT_ProdutoRN.CarregarPrecosProduto(idProduto, TipoPrecoProduto.PrecoCusto) * (1 + (descontoTabela / 100))), 3);
                        precoVenda = preco_varejo;
                        precoVendaPromocional = Math.Round((precoVenda * (1 - (percentualPromocional / 100))), 3);
                    }
                }
            }
        }

        /// <summary>
        /// Returns one stored price of the product as a double. It returns 0 when the product is
        /// not found or the price kind is none of the four handled. Callers treat 0 as no price,
        /// for example in the promotional fallback in RetornarPrecoProduto.
        /// </summary>
        public static double CarregarPrecosProduto(int idProduto, TipoPrecoProduto tipoPreco)
        {
            IRepositorio<IEntidade> rep = RepositorioFactory<IEntidade>.CriarRepositorio();
            LGT_Produto produto = rep.Retorna<LGT_Produto>(idProduto);

            if (produto != null)
            {

                rep.Atualizar<LGT_Produto>(produto);

                switch (tipoPreco)
                {
                    case TipoPrecoProduto.PrecoAquisicao:
                        return (double)produto.Preco_Aquisicao;
                    case TipoPrecoProduto.PrecoCusto:
                        return (double)produto.Preco_Custo;
                    case TipoPrecoProduto.PrecoVenda:
                        return (double)produto.Preco_Venda;
                    case TipoPrecoProduto.PrecoVendaAtacado:
                        return (double)produto.Preco_Venda_Atacado;
                }
            }

            return 0;
        }

        /// <summary>
        /// Works out the promotional price for one price kind. It returns 0, with idPromocao and
        /// percentual at 0, when no promotion applies. A promotion tied to the product itself is
        /// used first. Only when there is none is the hierarchy searched, from the product's own
        /// level up through its parents. percentual is set only for percentage promotions, and
        /// RetornarPrecoProduto relies on this for kind 3 tables.
        /// </summary>
        public static double CarregarPrecoPromocao(int idProduto, TipoPrecoProduto tipoPreco
            , TipoPromocao tipoPromocao, short idFilial
            , out short idPromocao, out double percentual)
        {
            IRepositorio<IEntidade> rep = RepositorioFactory<IEntidade>.CriarRepositorio();
            double preco = 0;
            percentual = 0;
            idPromocao = 0;
            // Base price for percentage promotions. It is loaded even when the promotion turns out
            // to be a fixed price.
            double precoProduto = LGT_ProdutoRN.CarregarPrecosProduto(idProduto, tipoPreco);

            //promoção por produto,
            COM_Promocao_Produto promocaoProduto = CarregarPromocaoPorProduto(idProduto, tipoPromocao, idFilial);
            if (promocaoProduto != null)
            {
                // CarregarPromocaoPorProduto already filters by promotion type, so this repeats
                // that condition.
                if (promocaoProduto.Promocao.Tipo_Promocao == (short)tipoPromocao)
                {
                    // Tipo_Desconto 1 takes the promotion's stored retail or wholesale price as it
                    // is. Tipo_Desconto 2 applies the retail or wholesale percentage to the base
                    // price, rounded to 2 decimals; for example, base 20.00 with 15 gives 20 *
                    // 0.85 = 17.00. Any other discount type, or a price kind other than sale or
                    // wholesale, leaves preco at 0 while a product promotion exists, so the
                    // hierarchy is not searched.
                    switch (promocaoProduto.Tipo_Desconto)
                    {
                        case 1:
                            switch (tipoPreco)
                            {
                                case TipoPrecoProduto.PrecoVenda:
                                    preco = (double)promocaoProduto.Preco_Promocional_Varejo;
                                    idPromocao = promocaoProduto.Promocao.Id_Promocao;
                                    break;
                                case TipoPrecoProduto.PrecoVendaAtacado:
                                    preco = (double)promocaoProduto.Preco_Promocional_Atacado;
                                    idPromocao = promocaoProduto.Promocao.Id_Promocao;
                                    break;
                            }
                            break;
                        case 2:
                            switch (tipoPreco)
                            {
                                case TipoPrecoProduto.PrecoVenda:
                                    percentual = (double)promocaoProduto.Percentual_Promocional_Varejo;
                                    preco = Math.Round(precoProduto * (1 - (percentual / 100)), 2);
                                    idPromocao = promocaoProduto.Promocao.Id_Promocao;
                                    break;
                                case TipoPrecoProduto.PrecoVendaAtacado:
                                    percentual = (double)promocaoProduto.Percentual_Promocional_Atacado;
                                    preco = Math.Round(precoProduto * (1 - (percentual / 100)), 2);
                                    idPromocao = promocaoProduto.Promocao.Id_Promocao;
                                    break;
                            }
                            break;
                    }
                }
            }
            else
            {
                LGT_Produto produto = rep.Retorna<LGT_Produto>(idProduto);
                if (produto != null)
                {
                    // Starting level of the hierarchy search.
                    string idHierarquia = produto.Hierarquia_Produto.Id_Hierarquia_Produto;
                    // The loop runs until i is set to 1, and each pass looks at one hierarchy
                    // level.
                    for (var i = 0; i < 1; )
                    {
                        // Hierarchy promotions are always percentage based. They are computed like
                        // the product ones, with 2-decimal rounding.
                        COM_Promocao_Hierarquia promocaoHierarquia = CarregarPromocaoPorHierarquia(idHierarquia, tipoPromocao, idFilial);
                        if (promocaoHierarquia != null)
                        {
                            if (promocaoHierarquia.Promocao.Tipo_Promocao == (short)tipoPromocao)
                            {
                                switch (tipoPreco)
                                {
                                    case TipoPrecoProduto.PrecoVenda:
                                        percentual = (double)promocaoHierarquia.Percentual_Promocional_Varejo;
                                        preco = Math.Round(precoProduto * (1 - (percentual / 100)), 2);
                                        idPromocao = promocaoHierarquia.Promocao.Id_Promocao;
                                        break;
                                    case TipoPrecoProduto.PrecoVendaAtacado:
                                        percentual = (double)promocaoHierarquia.Percentual_Promocional_Atacado;
                                        preco = Math.Round(precoProduto * (1 - (percentual / 100)), 2);
                                        idPromocao = promocaoHierarquia.Promocao.Id_Promocao;
                                        break;
                                }
                            }

                            if (promocaoHierarquia.Hierarquia_Produto != null)
                            {
                                if (!string.IsNullOrEmpty(promocaoHierarquia.Hierarquia_Produto.Id_Hierarquia_Produto_Pai))
                                {
                                    idHierarquia = promocaoHierarquia.Hierarquia_Produto.Id_Hierarquia_Produto_Pai;
                                }
                                else
                                {
                                    i = 1;
                                }
                            }
                            else
                            {
                                i = 1;
                            }
                            // Returns at the first level that has a promotion, so a promotion on a
                            // nearer level wins over those on its parents.
                            return preco;
                        }
                        else
                        {
                            // sem promoção neste nível, procura na hierarquia pai
                            LGT_Hierarquia_Produto hierarquia = rep.Retorna<LGT_Hierarquia_Produto>(idHierarquia);
                            // Moves up to the parent level. The search stops at a level with no
                            // parent, or when the level id is not found, leaving preco at 0.
                            // Example: for a product in level C, whose parent is B and whose root
                            // is A, the search checks C, then B, then A.
                            if (hierarquia != null && !string.IsNullOrEmpty(hierarquia.Id_Hierarquia_Produto_Pai))
                            {
                                idHierarquia = hierarquia.Id_Hierarquia_Produto_Pai;
                            }
                            else
                            {
                                i = 1;
                            }
                        }
                    }
                }
            }

            return preco;
        }

        /// <summary>
        /// Finds a product promotion of the given type that is active, covers today and is linked
        /// to the branch through COM_Promocao_Filial. It returns the first match in query order, or
        /// null when none qualifies. With several candidates, the result depends on that order.
        /// </summary>
        public static COM_Promocao_Produto CarregarPromocaoPorProduto(int idProduto, TipoPromocao tipoPromocao, short idFilial)
        {
            IRepositorio<IEntidade> rep = RepositorioFactory<IEntidade>.CriarRepositorio();

            COM_Promocao_Produto promocao = null;
            // Dates are compared with DateTime.Today, which is midnight of the current day. A
            // promotion ending today still counts, but one whose start has a time later today does
            // not count yet.
            foreach (var item in rep.Consulta<COM_Promocao_Produto>(x => x.Produto.Id_Produto == idProduto
                && x.Promocao.Ativo == true && x.Promocao.Tipo_Promocao == (short)tipoPromocao
                && (x.Promocao.Data_Inicial <= DateTime.Today && x.Promocao.Data_Final >= DateTime.Today)))
            {
                if (item != null)
                {
                    if (item.Promocao != null)
                    {
                        // One extra query per candidate promotion, to check its link to the
                        // branch.
                        if (rep.Consulta<COM_Promocao_Filial>(x => x.Promocao == item.Promocao && x.Filial.Id_Filial == idFilial).FirstOrDefault() != null)
                        {
                            promocao = item;
                            break;
                        }
                    }
                }
            }

            return promocao;
        }

        /// <summary>
        /// Same search as CarregarPromocaoPorProduto, but for one hierarchy level. It returns the
        /// first active promotion of the type that is linked to the branch, or null.
        /// </summary>
        public static COM_Promocao_Hierarquia CarregarPromocaoPorHierarquia(string idHierarquia, TipoPromocao tipoPromocao, short idFilial)
        {
            IRepositorio<IEntidade> rep = RepositorioFactory<IEntidade>.CriarRepositorio();

            COM_Promocao_Hierarquia promocao = null;
            // Today's window runs from 00:00:00 to 23:59:59. A promotion counts when its period
            // overlaps any part of today, so, unlike the product search, one that starts later
            // today already applies.
            DateTime dataIni = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            DateTime dataFim = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
            foreach (var item in rep.Consulta<COM_Promocao_Hierarquia>(x => x.Hierarquia_Produto.Id_Hierarquia_Produto == idHierarquia
                && x.Promocao.Ativo == true && x.Promocao.Tipo_Promocao == (short)tipoPromocao
                && (x.Promocao.Data_Inicial <= dataFim && x.Promocao.Data_Final >= dataIni)))
            {
                if (item != null)
                {
                    if (item.Promocao != null)
                    {
                        if (rep.Consulta<COM_Promocao_Filial>(x => x.Promocao == item.Promocao && x.Filial.Id_Filial == idFilial).FirstOrDefault() != null)
                        {
                            promocao = item;
                            break;
                        }
                    }
                }
            }

            return promocao;
        }
        /// <summary>
        /// Returns the table value for the product and sets tipoTabela to say how to read it. A
        /// tipoTabela of 2 means a percentage; otherwise the value is a fixed retail or wholesale
        /// price chosen by tipoPrecoVenda. Search order: the product's own row in the active table,
        /// then the table rows for the product's hierarchy level and each parent, then the table's
        /// own percentage. The result is 0 when nothing applies.
        /// </summary>
        public static double CarregarDescontoTabelaPreco(int idProduto, short idTabelaPreco, TipoPrecoVenda tipoPrecoVenda, out short tipoTabela)
        {
            IRepositorio<IEntidade> rep = RepositorioFactory<IEntidade>.CriarRepositorio();

            double desconto = 0;
            // Every fallback after the product row is a percentage, so 2 stays unless the product
            // row sets another type.
            tipoTabela = 2;
            LGT_Produto produto = rep.Retorna<LGT_Produto>(idProduto);

            COM_Tabela_Preco_Produto tabelaPrecoProduto = rep.Consulta<COM_Tabela_Preco_Produto>(x => x.Tabela_Preco.Id_Tabela_Preco == idTabelaPreco
                && x.Produto.Id_Produto == idProduto && x.Tabela_Preco.Ativo == true).FirstOrDefault();

            if (tabelaPrecoProduto != null)
            {
                // A product row with a percentage of 0 does not end the search; it falls through
                // to the hierarchy rows and then the table-wide discount.
                tipoTabela = tabelaPrecoProduto.Tipo_Desconto_Tabela;

                if (tipoTabela == 2)
                {
                    desconto = (double)tabelaPrecoProduto.Percentual_Desconto;
                    if (desconto > 0)
                    {
                        return desconto;
                    }
                }
                else
                {
                    // A fixed-price row is returned as found, even when the chosen price is 0.
                    if (tipoPrecoVenda == TipoPrecoVenda.PrecoVendaVarejo)
                    {
                        desconto = (double)tabelaPrecoProduto.Preco_Varejo;
                    }
                    else
                    {
                        desconto = (double)tabelaPrecoProduto.Preco_Atacado;
                    }
                    return desconto;
                }

            }

            if (produto != null)
            {
                // Walks up the hierarchy until some level's row in this table has a positive
                // percentage. Example: levels C under B under A, with a row only for A at 5
                // percent, returns 5 after checking C and B.
                string idHierarquiaProduto = produto.Hierarquia_Produto.Id_Hierarquia_Produto;
                bool sair = false;

                while (!sair)
                {
                    COM_Tabela_Preco_Hierarquia tabelaPrecoHierarquia = rep.Consulta<COM_Tabela_Preco_Hierarquia>
                        (x => x.Hierarquia_Produto.Id_Hierarquia_Produto == idHierarquiaProduto
                        && x.Tabela_Preco.Id_Tabela_Preco == idTabelaPreco && x.Tabela_Preco.Ativo == true).FirstOrDefault();

                    if (tabelaPrecoHierarquia != null)
                    {
                        desconto = (double)tabelaPrecoHierarquia.Percentual_Desconto;
                        if (desconto > 0)
                        {
                            return desconto;
                        }
                    }

                    // sem desconto neste nível, procura na hierarquia pai, tenha ou não a tabela este nível
                    LGT_Hierarquia_Produto hierarquiaProduto = rep.Retorna<LGT_Hierarquia_Produto>(idHierarquiaProduto);
                    if (hierarquiaProduto != null)
                    {
                        if (!string.IsNullOrEmpty(hierarquiaProduto.Id_Hierarquia_Produto_Pai))
                        {
                            idHierarquiaProduto = hierarquiaProduto.Id_Hierarquia_Produto_Pai;
                        }
                        else
                        {
                            sair = true;
                        }
                    }
                    else
                    {
                        sair = true;
                    }
                }
            }

            // Last fallback: the percentage set on the table itself. It is returned even when it
            // is 0, and the result is 0 when the table is inactive or not found.
            COM_Tabela_Preco tabelaPreco = rep.Consulta<COM_Tabela_Preco>
                (x => x.Id_Tabela_Preco == idTabelaPreco && x.Ativo == true).FirstOrDefault();

            if (tabelaPreco != null)
            {
                desconto = (double)tabelaPreco.Percentual_Desconto;
                return desconto;
            }

            return desconto;
        }

        /// <summary>
        /// Changes one stored price of the product and records the change in a history row stamped
        /// with the user and the current time. Only the changed price's field and its Atualizado
        /// flag are set on the history row. A price kind outside the four handled changes no price
        /// but still saves a history row.
        /// </summary>
        public static void AtualizarPrecoProduto(ISession session, LGT_Produto produto, TipoPrecoProduto tipoPrecoProduto, SIS_Usuario usuario, decimal novoValor)
        {
            LGT_Historico_Preco_Produto historicoPrecoProduto = new LGT_Historico_Preco_Produto();
            historicoPrecoProduto.Produto = produto;
            historicoPrecoProduto.Usuario_Historico = usuario;
            historicoPrecoProduto.Data_Hora_Historico = System.DateTime.Now;

            switch (tipoPrecoProduto)
            {
                case TipoPrecoProduto.PrecoAquisicao:
                    produto.Preco_Aquisicao = novoValor;
                    historicoPrecoProduto.Preco_Aquisicao = novoValor;
                    historicoPrecoProduto.Preco_Aquisicao_Atualizado = true;

                    break;
                case TipoPrecoProduto.PrecoCusto:
                    produto.Preco_Custo = novoValor;
                    historicoPrecoProduto.Preco_Custo = novoValor;
                    historicoPrecoProduto.Preco_Custo_Atualizado = true;

                    break;
                case TipoPrecoProduto.PrecoVenda:
                    produto.Preco_Venda = novoValor;
                    historicoPrecoProduto.Preco_Venda = novoValor;
                    historicoPrecoProduto.Preco_Venda_Atualizado = true;

                    break;
                case TipoPrecoProduto.PrecoVendaAtacado:
                    produto.Preco_Venda_Atacado = novoValor;
                    historicoPrecoProduto.Preco_Venda_Atacado = novoValor;
                    historicoPrecoProduto.Preco_Venda_Atacado_Atualizado = true;

                    break;
            }

            // The history row is saved before the product. Flush then sends both changes to the
            // database within the caller's session.
            session.Save(historicoPrecoProduto);
            session.SaveOrUpdate(produto);
            session.Flush();

        }

        /// <summary>
        /// Tells whether the wholesale price should be forced by quantity. The quantity already in
        /// the operation for the same variation, counting only items that are not cancelled, plus
        /// the quantity being added must reach the product's wholesale threshold. Example:
        /// threshold 12, items totalling 10 and a new quantity of 2 give 12 &gt;= 12, so the result
        /// is true. A threshold of 0 always gives false.
        /// </summary>
        public static bool ForcarPrecoAtacadoQuantidade(ISession session, OPR_Operacao operacao, LGT_Produto produto, short variacao, decimal quantidade)
        {
            bool result = false;

            if (session.Query<OPR_Operacao_Pre_Venda>().Where(x => x.Operacao == operacao).FirstOrDefault() != null)
            {
                result = false;
            }

            // The variation is looked up by product and variation id, and is then used to filter
            // the operation's items.
            LGT_Produto_Variacao produtoVariacao = session.Query<LGT_Produto_Variacao>().Where(x => x.Produto == produto && x.Id_Variacao == variacao).FirstOrDefault();
            IQueryable<OPR_Operacao_Item> lstItens = session.Query<OPR_Operacao_Item>().Where(x => x.Operacao == operacao && x.Produto_Variacao == produtoVariacao && x.Cancelado == false);
            decimal totalQuantidade = 0;
            // The sum is taken only when there are items, so an operation with none counts as 0.
            if (lstItens.Count() > 0)
            {
                // Quantidade_Tributavel is the quantity summed and compared with the threshold.
                totalQuantidade = lstItens.Sum(x => x.Quantidade_Tributavel);
            }
            //Forçar preço atacado caso esteja parametrizado no produto e tenha quantidade no total
            if (produto.Quantidade_Preco_Atacado > 0 && (totalQuantidade + quantidade >= produto.Quantidade_Preco_Atacado))
            {
                result = true;
            }

            return result;
        }
    }
}
