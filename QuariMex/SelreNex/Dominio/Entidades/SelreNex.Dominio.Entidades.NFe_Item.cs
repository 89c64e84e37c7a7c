using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SelreNex.Dominio.Enumerados;
using Newtonsoft.Json;

namespace SelreNex.Dominio.Entidades
{
    /// <summary>
    /// G001: Detalhamento de Produtos e Serviços da NF-e - Representação do XML
    /// </summary>
    [Serializable]
    public class NFe_Item : Lansazo.Framework.Util.IEntidade, Lansazo.Util.XmlParse.ISerializavel
    {
        /// <summary>
        /// Both child lists start empty, so a new item can take declarations or trace entries
        /// without a null check. The virtual setters still let a loader put in its own collection.
        /// </summary>
        public NFe_Item()
        {
            this.ItensDeclaracaoImportacao = new List<NFe_Item_Di>();
            this.Rastreabilidade = new List<QuariMex.Entidades.NFe_Item_Rastro>();
        }

        #region Subgrupos filhos (Detalhe da NFe_Item)

        /// <summary>
        /// Left out of JSON in both directions, so a serialized item carries none of its import
        /// declarations. Deserializing from JSON leaves this as the empty list the constructor
        /// made.
        /// </summary>
        [JsonIgnore]
        public virtual IList<NFe_Item_Di> ItensDeclaracaoImportacao { get; set; }

        /// <summary>
        /// Also left out of JSON; an item read back from JSON keeps the empty list from the
        /// constructor, not the traces it was saved with.
        /// </summary>
        [JsonIgnore]
        public virtual IList<QuariMex.Entidades.NFe_Item_Rastro> Rastreabilidade { get; set; }

        #endregion

        /// <summary>
        /// Chave identitária.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// Nota fiscal eletrônica relacionado a este item.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public virtual SelreNex.Dominio.Entidades.NFe NFe { get; set; }

        /// <summary>
        /// Referência direta a chave identitária da NF-e (este campo existe apenas no Lansazo).
        /// </summary>
        public virtual int Id_NFE { get { return this.NFe != null ? this.NFe.Id : 0; } }

        #region [Campos exclusivos do Infra]
        /// <summary>
        /// Infra-only block. Unlike the G/N/O groups below, these fields have no layout field code.
        /// </summary>
        public virtual int Empresa { get; set; }

        public virtual string ChaveAcesso { get; set; }

        public virtual int NumeroSeqNF { get; set; }

        public virtual int NumeroSequencialItem { get; set; }

        #endregion

        #region [Produto e Serviço]

        //G002 - Produto e Serviço - Código do produto ou serviço
        public virtual string Prod_Codigo { get; set; }

        //G003 - Produto e Serviço - GTIN do Produto
        public virtual string Prod_CodigoEAN { get; set; }

        //G004 - Produto e Serviço - Descrição do produto ou serviço
        public virtual string Prod_Descricao { get; set; }

        //G005 - Produto e Serviço - Código NCM (8 posições 
        public virtual string Prod_NCM { get; set; }

        //G006 - Produto e Serviço - Código EX TIPI
        public virtual string Prod_CodigoExTIPI { get; set; }

        //G007 - Produto e Serviço - CFOP - Código Fiscal de Operações e Prestações
        public virtual int Prod_CFOP { get; set; }

        //G008 - Produto e Serviço - Unidade Comercial
        public virtual string Prod_UnidadeComercial { get; set; }

        //G009 - Produto e Serviço - Quantidade Comercial
        public virtual decimal Prod_QuantidadeComercial { get; set; }

        //G010 - Produto e Serviço - Valor Unitário de comercialização 
        public virtual decimal Prod_ValorUnitario { get; set; }

        //G011 - Produto e Serviço - Valor Total Bruto dos Produtos ou Serviços 
        public virtual decimal Prod_ValorTotalProdutos { get; set; }

        //G012 -Produto e Serviço - (NT 2011.004) GTIN Unidade Tributável 
        public virtual string Prod_CodEANTrib { get; set; }

        //G013 - Produto e Serviço - Unidade Tributável 
        public virtual string Prod_UnidadeTributavel { get; set; }

        //G014 - Produto e Serviço - Quantidade Tributável 
        public virtual decimal Prod_QuantidadeTributavel { get; set; }

        //G015 - Produto e Serviço - Valor Unitário de tributação 
        public virtual decimal Prod_ValorUnitarioTrib { get; set; }

        //G016 - Produto e Serviço - Valor Total do Frete 
        public virtual decimal Prod_ValorTotalFrete { get; set; }

        //G017 - Produto e Serviço - Valor Total do Seguro 
        public virtual decimal Prod_ValorTotalSeguro { get; set; }

        //G018 - Produto e Serviço - Valor do Desconto 
        public virtual decimal Prod_ValorTotalDesconto { get; set; }

        //G019 - Produto e Serviço - Outras despesas acessórias
        public virtual decimal Prod_ValorOutro { get; set; }

        //G020 - Produto e Serviço - Indica se valor do Item (vProd) entra no valor total da NF-e (vProd)
        public virtual int Prod_IndicadorTotal { get; set; }

        //G059 - Detalhamento de Produtos e Serviços - Número do Pedido de Compra
        public virtual string Prod_Ped_Codigo { get; set; }

        //G060 - Detalhamento de Produtos e Serviços - Item do Pedido de Compra
        public virtual string Prod_Ped_SequenciaItem { get; set; }

        //G097 - Detalhamento de Produtos e Serviços - Medicamentos e de matérias-primas farmacêuticas customizados - Representação do XML
        //G097 - Detalhamento de Produtos e Serviços - Medicamentos e de matérias-primas farmacêuticas customizados - Código de Produto da ANVISA
        public virtual string Prod_Med_CodigoAnvisa { get; set; }

        //G097 - Detalhamento de Produtos e Serviços - Medicamentos e de matérias-primas farmacêuticas customizados - Motivo de Isenção de Registro na ANVISA
        public virtual string Prod_Med_MotivoIsencaoAnvisa { get; set; }

        //M002 - Detalhamento de Tributos por Item de NF-e (Lei da transparência de Impostos) - Valor aproximado total de tributos federais, estaduais e municipais.
        public virtual decimal Prod_ValorTotalTributos { get; set; }
        #endregion

        #region [Icms]

        //N11C- Tributação do ICMS do Simples Nacional – Informação da Partilha do ICMS - Percentual da aliquota de ICMS entre a UF de origem e interestadual
        public virtual decimal Prod_IcmsAliquotaInterUfDest { get; set; }
                
        // N11D - Tributação do ICMS do Simples Nacional – Informações para a UF de destino - Aliquota suportada pelo Consumidor Final 
        public virtual decimal Prod_PercAliquotaST { get; set; }


        //N09 - Tributação do ICMS Origem da mercadoria: 
        public virtual int Prod_IcmsOrig { get; set; }

        //N12 - Tributação do ICMS – Ecf R01 - Tributação pelo ICMS CST = 00
        public virtual int Prod_IcmsCst { get; set; }

        //N13 - Tributação do ICMS 00 (Alíquota do imposto de importação)- Modalidade de determinação da BC do ICMS
        public virtual int Prod_IcmsModBaseCalculo { get; set; }

        //N27 - Tributação do ICMS 20 (Alíquota do imposto de importação) - Motivo da desoneração do ICMS
        public virtual int Prod_IcmsMotDes { get; set; }

        //N28 - Tributação do ICMS 20 - Valor do ICMS desonerado 
        public virtual decimal Prod_IcmsValorDes { get; set; }

        //N14 - Tributação do ICMS 00 (Alíquota do imposto de importação) - Percentual da Redução de BC
        public virtual decimal Prod_IcmsPercReducaoBC { get; set; }

        //N15 - Tributação do ICMS 00 (Alíquota do imposto de importação)- Valor da BC do ICMS
        public virtual decimal Prod_IcmsValorBC { get; set; }

        //N16 - Tributação do ICMS 00 (Alíquota do imposto de importação)- Alíquota do imposto
        public virtual decimal Prod_IcmsAliquota { get; set; }

        //N17 - Tributação do ICMS 00 (Alíquota do imposto de importação) - Valor do ICMS
        public virtual decimal Prod_IcmsValor { get; set; }

        //N18 - Tributação do ICMS 10/30/70 - Modalidade de determinação da BC do ICMS ST
        public virtual int Prod_IcmsModBCST { get; set; }

        //N19 - Tributação do ICMS 10/30/70 - Percentual da margem de valor adicionado do ICMS ST
        public virtual decimal Prod_IcmsPercMargValAdST { get; set; }

        //N20 - Tributação do ICMS 10/30/70 - Percentual da Redução de BC do ICMS ST 
        public virtual decimal Prod_IcmsPercRedBCST { get; set; }

        //N21 - Tributação do ICMS 10/30/70 - Valor da BC do ICMS ST
        public virtual decimal Prod_IcmsValorBCST { get; set; }

        //N22 - Tributação do ICMS 10/30/70 - Alíquota do imposto do ICMS ST”
        public virtual decimal Prod_IcmsPercAliquotaST { get; set; }

        //N23 - Tributação do ICMS 10/30/70 - Valor do ICMS ST
        public virtual decimal Prod_IcmsValorST { get; set; }

        //N26 - Tributação do ICMS 51- Valor do ICMS da Operação
        public virtual decimal Prod_IcmsValorOperacao { get; set; }

        //N26 - Tributação do ICMS 51 - Percentual do diferimento
        public virtual decimal Prod_IcmsPercDeferimento { get; set; }

        // N26 - Tributação do ICMS 51 - Valor do ICMS diferido
        public virtual decimal Prod_IcmsValorDeferido { get; set; }


        //N27 - Tributação do ICMS 60 - Valor do ICMS ST retido
        public virtual decimal Prod_IcmsValorRetST { get; set; }

        //N27 - Tributação do ICMS 60 - Valor da BC do ICMS ST retido
        public virtual decimal Prod_IcmsValorBCRetST { get; set; }
        
        //N27a - Tributação do ICMS 60 - Valor do ICMS próprio do Substituto
        public virtual decimal Prod_IcmsValorSubstituto { get; set; }

        //N30 - Tributação do ICMS 90 - Código de Situação da Operação – Simples Nacional
        public virtual int Prod_IcmsCodSitOpeSN { get; set; }

        //N29 - Tributação do ICMS 90 - Alíquota aplicável de cálculo do crédito (Simples Nacional)
        public virtual decimal Prod_IcmsAliqCredSN { get; set; }
        
        //N30 - Tributação do ICMS 90 - Valor crédito do ICMS que pode ser aproveitado nos termos do artigo 23 da LC 123 (Simples Nacional)
        public virtual decimal Prod_IcmsValorCredSN { get; set; }


        // N23a - Tributação do ICMS 10/30/70 / 900 - Fundo de Combate à Pobreza
        public virtual decimal FundoPobreza { get; set; }

        // NA03: Fundo de Combate à Pobreza (FCP) - Percentual do ICMS relativo ao Fundo de Combate à Pobreza (FCP)
        public virtual decimal Prod_PercFundoCombPobreza { get; set; }
        // NA04: Fundo de Combate à Pobreza (FCP) - Valor do ICMS relativo ao Fundo de Combate à Pobreza (FCP).
        public virtual decimal Prod_ValorFundoCombPobreza { get; set; }
        // NA05: Fundo de Combate à Pobreza (FCP) - Valor da BC do FCP.
        public virtual decimal Prod_ValorBCFundoCombPobreza { get; set; }
        // NA06: Fundo de Combate à Pobreza (FCP) por Substituição Tributária - Percentual do Fundo de Combate à Pobreza (FCP) retido por substituição tributária.
        public virtual decimal Prod_PercFundoCombPobrezaST { get; set; }
        // NA07: Fundo de Combate à Pobreza (FCP) por Substituição Tributária - Valor do Fundo de Combate à Pobreza (FCP) retido por substituição tributária.
        public virtual decimal Prod_ValorFundoCombPobrezaST { get; set; }
        // NA08: Fundo de Combate à Pobreza (FCP) por Substituição Tributária - Valor da BC do FCP ST
        public virtual decimal Prod_ValorBCFundoCombPobrezaST { get; set; }


        //N11B - Tributação do ICMS na Operação Própria e ST com Fundo de combate a pobreza
        public virtual decimal Prod_ValorBCFCPSTRet { get; set; }
        /// <summary>
        /// Percentual do ICMS relativo ao Fundo de Combate à Pobreza (FCP) retido anteriormente por substituição tributária.
        /// Aliquota suportada pelo Consumidor Final
        /// </summary>
        public virtual decimal Prod_PercFCPSTRet { get; set; }
        /// <summary>
        /// Valor do ICMS relativo ao Fundo de Combate à Pobreza(FCP) retido anteriormente por substituição tributária.
        /// </summary>
        public virtual decimal Prod_ValorFCPSTRet { get; set; }
        /// <summary>
        /// Effective-ICMS group: reduction percentage, base, rate and value. Each is stored as
        /// given, and nothing here ties the value to the base and rate, so whoever fills the item
        /// must keep them consistent.
        /// </summary>
        public virtual decimal Prod_PercRedBCEfet { get; set; }
        public virtual decimal Prod_ValorBCEfet { get; set; }
        public virtual decimal Prod_PercIcmsEfet { get; set; }
        public virtual decimal Prod_ValorIcmsEfet { get; set; }
        #endregion

        #region [Ipi]

       //O02 - Grupo de Imposto sobre produtos Industrializados
        public virtual string Prod_IpiClasseEnquad { get; set; }

        //O03 - Grupo de Imposto sobre produtos Industrializados
        public virtual string Prod_IpiCodEnquadra { get; set; }
  
        //O04 - Grupo de Imposto sobre produtos Industrializados
        public virtual int Prod_IpiCST { get; set; }

        //O10 - Informações do IPI – Valor da BC do IPI
        public virtual decimal Prod_IpiValorBC { get; set; }

        //O11 - Informações do IPI – Quantidade total na unidade padrão para tributação(somente para os produtos tributados por unidade) 
        public virtual decimal Prod_IpiQuantUnid { get; set; }

        //O12 - Informações do IPI - Valor por Unidade Tributável
        public virtual decimal Prod_IpiValorUnid { get; set; }

        //O13 - Informações do IPI - Alíquota do IPI
        public virtual decimal Prod_IpiAliquota { get; set; }

        //O14 - Informações do IPI – Valor do IPI
        public virtual decimal Prod_IpiValor { get; set; }

        //O14a - Informações do IPI Devolvido 
        public virtual decimal Prod_IpiDevolvido { get; set; }

        #region [CNPJ Produtor]
        //O01 - Grupo de Imposto sobre produtos Industrializados
        public virtual string Prod_IpiCNPJProdutor { get; set; }
        #endregion
        #region [Cod Selo]
        //O06 - Grupo de Imposto sobre produtos Industrializados
        public virtual string Prod_IpiCodSelo { get; set; }
        #endregion
        #region [Qtd Selo]
        //O07 - Grupo de Imposto sobre produtos Industrializados
        public virtual string Prod_IpiQuatSelo { get; set; }

        #endregion

        #endregion

        #region [Imposto de Importação]

        //P02 - Imposto de Importação - Valor da BC do Imposto de Importação
        public virtual decimal Prod_IiValorBC { get; set; }

        //P03 - Imposto de Importação - Valor das despesas aduaneiras
        public virtual decimal Prod_IiValorDespAdu { get; set; }

        //P04 - Imposto de Importação - Valor do Imposto de Importação
        public virtual decimal Prod_IiValor { get; set; }

        //P05 - Imposto de Importação - Valor do Imposto sobre Operações Financeiras
        public virtual decimal Prod_IiValorOperFinanc { get; set; }

        #endregion

        #region [Pis]

        //Q06 - PIS TRIBUTÁVEL - Valor Fixo Por Unidade
        public virtual decimal Prod_PisQ_ValorAliquota { get; set; }

        //Q07 - PIS TRIBUTÁVEL - Quantidade Vendida
        public virtual decimal Prod_PisQ_QuantBCProd { get; set; }

        //Q09 - PIS TRIBUTADO PELA ALÍQUOTA - Percentual Adicional do PIS)
        public virtual decimal Prod_PisAliq_PercAliquota { get; set; }

        //Q10 - PIS TRIBUTADO PELA ALÍQUOTA – Valor do PIS BC Produto
        public virtual decimal Prod_PisAliq_ValorBC { get; set; }

        //Q11 - PIS TRIBUTADO PELA ALÍQUOTA – Valor do PIS 
        public virtual decimal Prod_Pis_Valor { get; set; }

        //R09 - PIS OUTRAS OPERAÇÕES - Percentual Adicional PIS)
        public virtual decimal Prod_PisOut_PercAliquota { get; set; }

        //R08 - PIS OUTRAS OPERAÇÕES - Valor da BC do PIS
        public virtual decimal Prod_PisOut_ValorBC { get; set; }

        //R17 - PIS SUBSTITUIÇÃO TRIBUTÁRIA - Valor da BC PIS ST
        public virtual decimal Prod_PisST_ValorBC { get; set; }

        //R18 - PIS SUBSTITUIÇÃO TRIBUTÁRIA - Percentual Adicional PIS ST)
        public virtual decimal Prod_PisST_PercAliquota { get; set; }

        //R19 - PIS SUBSTITUIÇÃO TRIBUTÁRIA - Quantidade Vendida PIS ST
        public virtual decimal Prod_PisST_QtdBCProd { get; set; }

        //R20 - PIS SUBSTITUIÇÃO TRIBUTÁRIA - Alíquota em Reais PIS ST)
        public virtual decimal Prod_PisST_ValorAliquota { get; set; }

        //R21 - PIS SUBSTITUIÇÃO TRIBUTÁRIA - Valor do PIS ST)
        public virtual decimal Prod_PisST_Valor { get; set; }

        //Q04 - PIS - CST - Código de Situação Tributária do PIS
        public virtual int Prod_PisCst { get; set; }
        #endregion

        #region [Cofins]

        //T04 - COFINS TRIBUTÁVEL - Percentual Adicional
        public virtual decimal Prod_CofinsAliq_PercAliquota { get; set; }

        //T05 - COFINS TRIBUTÁVEL - Quantidade Vendida
        public virtual decimal Prod_CofinsQ_QuantBCProd { get; set; }

        //T06 - COFINS TRIBUTÁVEL - Valor Fixo Por Unidade
        public virtual decimal Prod_CofinsQ_ValorAliProd { get; set; }

        //T07 - COFINS TRIBUTÁVEL - Valor da BC do COFINS)
        public virtual decimal Prod_CofinsAliq_ValorBC { get; set; }

        //T10 - COFINS TRIBUTÁVEL - Valor do COFINS)
        public virtual decimal Prod_Cofins_Valor { get; set; }

        //T09 - COFINS OUTRAS OPERAÇÕES - Percentual Adicional
        public virtual decimal Prod_CofinsOut_PercAliq { get; set; }

        //T08 - COFINS OUTRAS OPERAÇÕESValor da BC do COFINS
        public virtual decimal Prod_CofinsOut_ValorBC { get; set; }

        //T16 - COFINS SUBSTITUIÇÃO - Valor Base de Cálculo
        public virtual decimal Prod_CofinsST_ValorBC { get; set; }

        //T17 - COFINS SUBSTITUIÇÃO - Percentual Adicional
        public virtual decimal Prod_CofinsST_PercAliquota { get; set; }

        //T18 - COFINS SUBSTITUIÇÃO - Alíquota em reais
        public virtual decimal Prod_CofinsST_ValorAliquota { get; set; }

        //T19 - COFINS SUBSTITUIÇÃO - Valor
        public virtual decimal Prod_CofinsST_Valor { get; set; }

        //T21 - COFINS SUBSTITUIÇÃO - Quantidade Vendida
        public virtual decimal Prod_CofinsST_QtdBCProd { get; set; }

        //T03 - COFINS - CST - Código de Situação Tributária do COFINS
        public virtual int Prod_CofinsCst { get; set; }
        #endregion

        #region [Issqn]

        //U02 - Valor da BC do ISSQN
        public virtual decimal Prod_Issqn_ValorBC { get; set; }

        //U03 - Aliquota do ISSQN
        public virtual decimal Prod_Issqn_ValorAliquota { get; set; }

        //U04 - Valor do ISSQN
        public virtual decimal Prod_Issqn_Valor { get; set; }

        //U07 - Código do Município de Ocorrência do Fato Gerador do ISSQN”
        public virtual int Prod_Issqn_CodMunGerador { get; set; }

        //U06 - Código da Lista do Serviço – Conforme Lista Federal de Serviços
        public virtual string Prod_Issqn_CodListServ { get; set; }

        //I05C - Produtos e Serviços - Serviço
        public virtual bool Prod_IsServico { get; set; }

        //W50 - ISSQN - Valor Total da Dedução
        public virtual decimal Prod_Issqn_ValorDeducao { get; set; }
        
        //W51 - ISSQN - Valor Total Outras Retenções
        public virtual decimal Prod_Issqn_ValorOutro { get; set; }

        //W52 - ISSQN - Valor Total Desconto Incondicionado
        public virtual decimal Prod_Issqn_ValorDescontoIncondicional { get; set; }

        //W53 - ISSQN - Valor Total Desconto Condicionado	
        public virtual decimal Prod_Issqn_ValorDescontoCondicional { get; set; }

        //W54 - ISSQN - Valor Total Retenção ISS	
        public virtual decimal Prod_Issqn_ValorRetencao { get; set; }

        /// <summary>
        /// The exigibility indicator is a raw short, not an enum, so any number is accepted here.
        /// Keeping it within the layout's codes is up to the caller.
        /// </summary>
        public virtual short Prod_Issqn_IndicadorExigibilidade { get; set; }

        //U12 - Código do Serviço prestado na Cidade
        public virtual string Prod_Issqn_CodigoServicoMunicipio { get; set; }

        //U13 - Código do Município onde o serviço foi prestado
        public virtual int Prod_Issqn_CodigoMunicipio { get; set; }

        //U14 - Código do Pais onde o serviço foi prestado
        public virtual int Prod_Issqn_CodigoPais { get; set; }

        //U15 - Número do Processo Judicial ou Administrativo de suspensão da exigibilidade
        public virtual string Prod_Issqn_NumeroProcesso { get; set; }
        
        //U16 - Indicador de incentivo Fiscal
        public virtual short Prod_Issqn_IndicadorIncentivo { get; set; }

        #endregion

        #region [Combustivel]

        //L205 - Informar o código de produto de combustível segundo tabela da ANP
        public virtual string Prod_Comb_CodProdANP { get; set; }
        
        //L109 - Codigo de autorização / registro do CODIF
        public virtual string Prod_Comb_CodAutCODIF { get; set; }

        //L112 - Informar a UF de consumo regra de validação: deve ser uma UF válida
        public virtual string Prod_Comb_UFCons { get; set; }

        //L117 - Informar o percentual de Gás Liquefeito de Petróleo (GLP) no combustível 
        public virtual decimal Prod_Comb_PercGLP { get; set; }

        //L121 - Informar o percentual de Gás Natural Nacional (GNn) no combustível 
        public virtual decimal Prod_Comb_PercGNN { get; set; }

        //L125 - Informar o percentual de Gás Natural Importado (GNi) no combustível 
        public virtual decimal Prod_Comb_PercGNI { get; set; }

        //L127 - Informar o valor de partida do combustível
        public virtual decimal Prod_Comb_ValorPartida { get; set; }

        //L202 - Informar a descrição do produto de combustível segundo tabela da ANP”
        public virtual string Prod_Comb_DescProdANP { get; set; }
        #endregion

        #region [Exclusivos do Lansazo]
        /// <summary>
        /// Lansazo-only fields. The nullable ids let "not linked" (null) differ from a real id of
        /// 0, so check HasValue before using them.
        /// </summary>
        public virtual Int16? Lansazo_IdVariacao { get; set; }

        public virtual String Lansazo_NomeVariacao { get; set; }

        public virtual String Lansazo_NomeProduto { get; set; }

        public virtual Int32? Lansazo_IdLocalEstoque { get; set; }

        public virtual Int16? Lansazo_IdNop { get; set; }

        public virtual String Lansazo_CodigoNop { get; set; }

        public virtual Int32? Lansazo_IdProduto { get; set; }

        /// <summary>
        /// Nullable as well, so a row with no replication state reads as null rather than 0.
        /// </summary>
        public virtual Int32? Lansazo_SitReplicacao { get; set; }

        public virtual String Lansazo_Sigla_Unidade_Medida_Primaria { get; set; }

        /// <summary>
        /// Not nullable. An item built without an XML source reads 0 here, which cannot be told
        /// apart from an XML quantity of zero.
        /// </summary>
        public virtual Decimal Lansazo_Quantidade_Original_XML { get; set; }

        public virtual String Lansazo_Observacao_Item { get; set; }

        public virtual Int32? Lansazo_IdEnderecoEstoque { get; set; }

        public virtual String Lansazo_SiglaUnidadeLogistica { get; set; }
        #endregion

        #region [Todos são campos exclusivos do Lansazo na V4]

        /// <summary>
        /// Indicador de Escala de Relevância do ítem.
        /// </summary>
        public virtual Nullable<IndicadorEscala> Prod_IndicadorEscala { get; set; }

        /// <summary>
        /// In the V4-only block. As a string, null means the field was never filled.
        /// </summary>
        public virtual string Prod_CnpjFabricante { get; set; }

        public virtual string Prod_CodBeneficioFiscal { get; set; }

        /// <summary>
        /// Item exclusivo do Lansazo que é utilizado para o CEST.
        /// </summary>
        public virtual string CEST { get; set; }

        #endregion

        /// <summary>
        /// Outside every region. Prod_PercProdutoDevolvido is a plain decimal, so an item never set
        /// as returned reads 0.
        /// </summary>
        public virtual string Lansazo_ProdNumeroSerie { get; set; }
        public virtual decimal Prod_PercProdutoDevolvido { get; set; }
    }
}
