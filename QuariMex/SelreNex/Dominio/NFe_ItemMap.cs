/*
 * Maps the NFe_Item entity onto the nfe_item table for NHibernate, using FluentNHibernate's fluent
 * mapping API. All the work happens in the constructor, which runs when the mapping is loaded into
 * the session factory configuration. It declares the identifier, the columns with their string
 * lengths or decimal precision and scale, the required link to a parent NFe, and two child
 * collections. Those lengths, precisions and defaults shape the schema whenever NHibernate
 * generates or updates it. Each item row belongs to exactly one NFe through Id_NFE, and the rows
 * in both child collections are saved and deleted together with their item.
 */
using FluentNHibernate.Mapping;
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Enumerados;

namespace SelreNex.Dominio
{
    /// <summary>
    /// FluentNHibernate builds the NFe_Item mapping from this class. It keeps no fields of its own,
    /// so the mapping is fully described by the calls in the constructor.
    /// </summary>
    public class NFe_ItemMap : ClassMap<NFe_Item>
    {
        /// <summary>
        /// Each Map call pairs a property with a column. Where a second argument is given, it names
        /// the column explicitly; otherwise the column takes the property's name.
        /// </summary>
        public NFe_ItemMap()
        {
            Table("nfe_item");
            // Native leaves key generation to the database dialect (an identity column or a
            // sequence), so Id stays unset on a new item until NHibernate performs the insert.
            Id(x => x.Id, "Id").GeneratedBy.Native();
            Map(x => x.Empresa, "Empresa");
            // Length(255) sizes the string column in generated DDL. The string columns below that
            // use 255 follow the same rule.
            Map(x => x.ChaveAcesso, "ChaveAcesso").Length(255);
            Map(x => x.NumeroSeqNF, "NumeroSeqNF");
            Map(x => x.NumeroSequencialItem, "NumeroSequencialItem");
            Map(x => x.Prod_Codigo, "Prod_Codigo").Length(255);
            Map(x => x.Prod_CodigoEAN, "Prod_CodigoEAN").Length(255);
            Map(x => x.Prod_Descricao, "Prod_Descricao").Length(255);
            Map(x => x.Prod_NCM, "Prod_NCM").Length(255);
            Map(x => x.Prod_CodigoExTIPI, "Prod_CodigoExTIPI").Length(255);
            Map(x => x.Prod_CFOP, "Prod_CFOP");
            Map(x => x.Prod_UnidadeComercial, "Prod_UnidadeComercial").Length(255);
            // Precision 19 with scale 5 allows 14 digits before the decimal point and 5 after, so
            // a quantity such as 12.34567 is kept exactly.
            Map(x => x.Prod_QuantidadeComercial, "Prod_QuantidadeComercial").Precision(19).Scale(5);
            // Unit values get precision 21 and scale 10: 11 integer digits and 10 fractional
            // digits. This keeps a small unit price such as 0.1234567890 without losing digits
            // that precision 19 and scale 5 would drop.
            Map(x => x.Prod_ValorUnitario, "Prod_ValorUnitario").Precision(21).Scale(10);
            Map(x => x.Prod_ValorTotalProdutos, "Prod_ValorTotalProdutos").Precision(19).Scale(5);
            Map(x => x.Prod_CodEANTrib, "Prod_CodEANTrib").Length(255);
            Map(x => x.Prod_UnidadeTributavel, "Prod_UnidadeTributavel").Length(255);
            Map(x => x.Prod_QuantidadeTributavel, "Prod_QuantidadeTributavel").Precision(19).Scale(5);
            Map(x => x.Prod_ValorUnitarioTrib, "Prod_ValorUnitarioTrib").Precision(21).Scale(10);
            Map(x => x.Prod_ValorTotalFrete, "Prod_ValorTotalFrete").Precision(19).Scale(5);
            Map(x => x.Prod_ValorTotalSeguro, "Prod_ValorTotalSeguro").Precision(19).Scale(5);
            Map(x => x.Prod_ValorTotalDesconto, "Prod_ValorTotalDesconto").Precision(19).Scale(5);
            Map(x => x.Prod_ValorOutro, "Prod_ValorOutro").Precision(19).Scale(5);
            Map(x => x.Prod_IndicadorTotal, "Prod_IndicadorTotal");
            Map(x => x.Prod_ValorTotalTributos, "Prod_ValorTotalTributos").Precision(19).Scale(5);
            Map(x => x.Prod_IcmsOrig, "Prod_IcmsOrig");
            Map(x => x.Prod_IcmsCst, "Prod_IcmsCst");
            Map(x => x.Prod_IcmsModBaseCalculo, "Prod_IcmsModBaseCalculo");
            Map(x => x.Prod_IcmsModBCST, "Prod_IcmsModBCST");
            Map(x => x.Prod_IcmsMotDes, "Prod_IcmsMotDes");
            Map(x => x.Prod_IcmsValorDes, "Prod_IcmsValorDes").Precision(19).Scale(5);
            Map(x => x.Prod_IcmsPercReducaoBC, "Prod_IcmsPercReducaoBC").Precision(19).Scale(5);
            Map(x => x.Prod_IcmsValorBC, "Prod_IcmsValorBC").Precision(19).Scale(5);
            Map(x => x.Prod_IcmsAliquota, "Prod_IcmsAliquota").Precision(19).Scale(5);
            Map(x => x.Prod_IcmsValor, "Prod_IcmsValor").Precision(19).Scale(5);
            Map(x => x.Prod_IcmsPercMargValAdST, "Prod_IcmsPercMargValAdST").Precision(19).Scale(5);
            Map(x => x.Prod_IcmsPercRedBCST, "Prod_IcmsPercRedBCST").Precision(19).Scale(5);
            Map(x => x.Prod_IcmsValorBCST, "Prod_IcmsValorBCST").Precision(19).Scale(5);
            Map(x => x.Prod_IcmsPercAliquotaST, "Prod_IcmsPercAliquotaST").Precision(19).Scale(5);
            Map(x => x.Prod_IcmsValorST, "Prod_IcmsValorST").Precision(19).Scale(5);
            Map(x => x.Prod_IcmsValorRetST, "Prod_IcmsValorRetST").Precision(19).Scale(5);
            Map(x => x.Prod_IcmsValorBCRetST, "Prod_IcmsValorBCRetST").Precision(19).Scale(5);
            // Unlike the neighbouring ICMS columns, this one is declared with precision 15 and
            // scale 2, so it holds only two decimal places, for example 1234.56.
            Map(x => x.Prod_IcmsValorSubstituto, "Prod_IcmsValorSubstituto").Precision(15).Scale(2);
            Map(x => x.Prod_IcmsCodSitOpeSN, "Prod_IcmsCodSitOpeSN");
            Map(x => x.Prod_IcmsAliqCredSN, "Prod_IcmsAliqCredSN").Precision(19).Scale(5);
            Map(x => x.Prod_IcmsValorCredSN, "Prod_IcmsValorCredSN").Precision(19).Scale(5);
            Map(x => x.Prod_IpiClasseEnquad, "Prod_IpiClasseEnquad").Length(255);
            Map(x => x.Prod_IpiCNPJProdutor, "Prod_IpiCNPJProdutor").Length(255);
            Map(x => x.Prod_IpiCodSelo, "Prod_IpiCodSelo").Length(255);
            Map(x => x.Prod_IpiQuatSelo, "Prod_IpiQuatSelo").Length(255);
            Map(x => x.Prod_IpiCodEnquadra, "Prod_IpiCodEnquadra").Length(255);
            Map(x => x.Prod_IpiCST, "Prod_IpiCST");
            Map(x => x.Prod_IpiValorBC, "Prod_IpiValorBC").Precision(19).Scale(5);
            Map(x => x.Prod_IpiQuantUnid, "Prod_IpiQuantUnid").Precision(19).Scale(5);
            Map(x => x.Prod_IpiValorUnid, "Prod_IpiValorUnid").Precision(19).Scale(5);
            Map(x => x.Prod_IpiAliquota, "Prod_IpiAliquota").Precision(19).Scale(5);
            Map(x => x.Prod_IpiValor, "Prod_IpiValor").Precision(19).Scale(5);
            Map(x => x.Prod_IiValorBC, "Prod_IiValorBC").Precision(19).Scale(5);
            Map(x => x.Prod_IiValorDespAdu, "Prod_IiValorDespAdu").Precision(19).Scale(5);
            Map(x => x.Prod_IiValor, "Prod_IiValor").Precision(19).Scale(5);
            Map(x => x.Prod_IiValorOperFinanc, "Prod_IiValorOperFinanc").Precision(19).Scale(5);
            Map(x => x.Prod_PisCst, "Prod_PisCst");
            Map(x => x.Prod_Pis_Valor, "Prod_Pis_Valor").Precision(19).Scale(5);
            Map(x => x.Prod_PisAliq_ValorBC, "Prod_PisAliq_ValorBC").Precision(19).Scale(5);
            Map(x => x.Prod_PisAliq_PercAliquota, "Prod_PisAliq_PercAliquota").Precision(19).Scale(5);
            Map(x => x.Prod_PisQ_QuantBCProd, "Prod_PisQ_QuantBCProd").Precision(19).Scale(5);
            Map(x => x.Prod_PisQ_ValorAliquota, "Prod_PisQ_ValorAliquota").Precision(19).Scale(5);
            Map(x => x.Prod_PisOut_PercAliquota, "Prod_PisOut_PercAliquota").Precision(19).Scale(5);
            Map(x => x.Prod_PisOut_ValorBC, "Prod_PisOut_ValorBC").Precision(19).Scale(5);
            Map(x => x.Prod_PisST_ValorBC, "Prod_PisST_ValorBC").Precision(19).Scale(5);
            Map(x => x.Prod_PisST_PercAliquota, "Prod_PisST_PercAliquota").Precision(19).Scale(5);
            Map(x => x.Prod_PisST_QtdBCProd, "Prod_PisST_QtdBCProd").Precision(19).Scale(5);
            Map(x => x.Prod_PisST_ValorAliquota, "Prod_PisST_ValorAliquota").Precision(19).Scale(5);
            Map(x => x.Prod_PisST_Valor, "Prod_PisST_Valor").Precision(19).Scale(5);
            Map(x => x.Prod_CofinsCst, "Prod_CofinsCst");
            Map(x => x.Prod_Cofins_Valor, "Prod_Cofins_Valor").Precision(19).Scale(5);
            Map(x => x.Prod_CofinsAliq_ValorBC, "Prod_CofinsAliq_ValorBC").Precision(19).Scale(5);
            Map(x => x.Prod_CofinsAliq_PercAliquota, "Prod_CofinsAliq_PercAliquota").Precision(19).Scale(5);
            Map(x => x.Prod_CofinsQ_ValorAliProd, "Prod_CofinsQ_ValorAliProd").Precision(19).Scale(5);
            Map(x => x.Prod_CofinsQ_QuantBCProd, "Prod_CofinsQ_QuantBCProd").Precision(19).Scale(5);
            Map(x => x.Prod_CofinsOut_ValorBC, "Prod_CofinsOut_ValorBC").Precision(19).Scale(5);
            Map(x => x.Prod_CofinsOut_PercAliq, "Prod_CofinsOut_PercAliq").Precision(19).Scale(5);
            Map(x => x.Prod_CofinsST_ValorBC, "Prod_CofinsST_ValorBC").Precision(19).Scale(5);
            Map(x => x.Prod_CofinsST_PercAliquota, "Prod_CofinsST_PercAliquota").Precision(19).Scale(5);
            Map(x => x.Prod_CofinsST_ValorAliquota, "Prod_CofinsST_ValorAliquota").Precision(19).Scale(5);
            Map(x => x.Prod_CofinsST_Valor, "Prod_CofinsST_Valor").Precision(19).Scale(5);
            Map(x => x.Prod_CofinsST_QtdBCProd, "Prod_CofinsST_QtdBCProd").Precision(19).Scale(5);
            Map(x => x.Prod_Issqn_ValorAliquota, "Prod_Issqn_ValorAliquota").Precision(19).Scale(5);
            Map(x => x.Prod_Issqn_ValorBC, "Prod_Issqn_ValorBC").Precision(19).Scale(5);
            Map(x => x.Prod_Issqn_Valor, "Prod_Issqn_Valor").Precision(19).Scale(5);
            Map(x => x.Prod_Issqn_CodMunGerador, "Prod_Issqn_CodMunGerador");
            Map(x => x.Prod_Issqn_CodListServ, "Prod_Issqn_CodListServ").Length(255);
            // Default("False") only sets the column default in generated DDL. On insert,
            // NHibernate still writes the property's own value.
            Map(x => x.Prod_IsServico, "Prod_IsServico").Default("False");
            Map(x => x.Prod_Issqn_ValorDeducao, "Prod_Issqn_ValorDeducao").Precision(15).Scale(2);
            Map(x => x.Prod_Issqn_ValorOutro, "Prod_Issqn_ValorOutro").Precision(15).Scale(2);
            Map(x => x.Prod_Issqn_ValorDescontoIncondicional, "Prod_Issqn_ValorDescontoIncondicional").Precision(15).Scale(2);
            Map(x => x.Prod_Issqn_ValorDescontoCondicional, "Prod_Issqn_ValorDescontoCondicional").Precision(15).Scale(2);
            Map(x => x.Prod_Issqn_ValorRetencao, "Prod_Issqn_ValorRetencao").Precision(15).Scale(2);
            Map(x => x.Prod_Issqn_IndicadorExigibilidade, "Prod_Issqn_IndicadorExigibilidade");
            Map(x => x.Prod_Issqn_CodigoServicoMunicipio, "Prod_Issqn_CodigoServicoMunicipio");
            Map(x => x.Prod_Issqn_CodigoMunicipio, "Prod_Issqn_CodigoMunicipio");
            Map(x => x.Prod_Issqn_CodigoPais, "Prod_Issqn_CodigoPais");
            Map(x => x.Prod_Issqn_NumeroProcesso, "Prod_Issqn_NumeroProcesso");
            Map(x => x.Prod_Issqn_IndicadorIncentivo, "Prod_Issqn_IndicadorIncentivo");
            // The fuel-related strings have tight limits: 20 characters here, 30 on the next line
            // and 2 for UFCons. Longer values will not fit the generated columns.
            Map(x => x.Prod_Comb_CodProdANP, "Prod_Comb_CodProdANP").Length(20);
            Map(x => x.Prod_Comb_CodAutCODIF, "Prod_Comb_CodAutCODIF").Length(30);
            Map(x => x.Prod_Comb_UFCons, "Prod_Comb_UFCons").Length(2);
            // Precision 7 with scale 4 leaves three integer digits, so the largest value this and
            // the next two percentage columns can hold is 999.9999.
            Map(x => x.Prod_Comb_PercGLP, "Prod_Comb_PercGLP").Precision(7).Scale(4);
            Map(x => x.Prod_Comb_PercGNN, "Prod_Comb_PercGNN").Precision(7).Scale(4);
            Map(x => x.Prod_Comb_PercGNI, "Prod_Comb_PercGNI").Precision(7).Scale(4);
            // Precision 15 with scale 3 gives 12 integer digits and three decimals, for example
            // 1500.125.
            Map(x => x.Prod_Comb_ValorPartida, "Prod_Comb_ValorPartida").Precision(15).Scale(3);
            Map(x => x.Prod_Med_CodigoAnvisa, "Prod_Med_CodigoAnvisa");
            Map(x => x.Prod_Med_MotivoIsencaoAnvisa, "Prod_Med_MotivoIsencaoAnvisa");
            Map(x => x.Lansazo_IdVariacao, "Lansazo_IdVariacao");
            Map(x => x.Lansazo_NomeVariacao, "Lansazo_NomeVariacao").Length(255);
            Map(x => x.Lansazo_NomeProduto, "Lansazo_NomeProduto").Length(255);
            Map(x => x.Lansazo_IdLocalEstoque, "Lansazo_IdLocalEstoque");
            Map(x => x.Lansazo_IdNop, "Lansazo_IdNop");
            // CodigoNop is limited to six characters in the generated column.
            Map(x => x.Lansazo_CodigoNop, "Lansazo_CodigoNop").Length(6);
            Map(x => x.Lansazo_IdProduto, "Lansazo_IdProduto");
            Map(x => x.Lansazo_SitReplicacao, "Lansazo_SitReplicacao");
            Map(x => x.Lansazo_Sigla_Unidade_Medida_Primaria, "Lansazo_Sigla_Unidade_Medida_Primaria");
            Map(x => x.Lansazo_Quantidade_Original_XML, "Lansazo_Quantidade_Original_XML").Precision(19).Scale(5);
            // The observation text gets 512 characters, twice the 255 used by the other string
            // columns.
            Map(x => x.Lansazo_Observacao_Item, "Lansazo_Observacao_Item").Length(512);

            // With no column name given, this property and the next map to columns named exactly
            // after the properties.
            Map(x => x.Lansazo_IdEnderecoEstoque);

            Map(x => x.Lansazo_SiglaUnidadeLogistica);           

            // These two columns break the naming pattern used above: they are the lowercase cest
            // and fundo_pobreza. Hand-written SQL against this table must use these names, not the
            // property names.
            Map(x => x.CEST, "cest").Length(7);
            // Not.Nullable() makes the column NOT NULL, with a DDL default of 0 and room for
            // values up to 999.9999 (precision 7, scale 4).
            Map(x => x.FundoPobreza, "fundo_pobreza").Not.Nullable().Default("0").Precision(7).Scale(4);
            // Precision 8 with scale 4 allows up to 9999.9999.
            Map(x => x.Prod_IcmsAliquotaInterUfDest, "Prod_IcmsAliquotaInterUfDest").Precision(8).Scale(4);
            Map(x => x.Prod_Ped_Codigo, "Prod_Ped_Codigo");
            Map(x => x.Prod_Ped_SequenciaItem, "Prod_Ped_SequenciaItem");
            // From here on, most mappings set no length, precision or scale. Schema generation
            // therefore falls back on NHibernate's defaults for each property's type.
            Map(x => x.Prod_PercAliquotaST, "Prod_PercAliquotaST");
            Map(x => x.Prod_IcmsValorOperacao, "Prod_IcmsValorOperacao");
            Map(x => x.Prod_IcmsPercDeferimento, "Prod_IcmsPercDeferimento");
            Map(x => x.Prod_IcmsValorDeferido, "Prod_IcmsValorDeferido");
            Map(x => x.Prod_PercProdutoDevolvido, "Prod_PercProdutoDevolvido");

            Map(x => x.Prod_PercFundoCombPobreza, "Prod_PercFundoCombPobreza");
            Map(x => x.Prod_ValorFundoCombPobreza, "Prod_ValorFundoCombPobreza");
            Map(x => x.Prod_ValorBCFundoCombPobreza, "Prod_ValorBCFundoCombPobreza");
            Map(x => x.Prod_PercFundoCombPobrezaST, "Prod_PercFundoCombPobrezaST");
            Map(x => x.Prod_ValorFundoCombPobrezaST, "Prod_ValorFundoCombPobrezaST");
            Map(x => x.Prod_ValorBCFundoCombPobrezaST, "Prod_ValorBCFundoCombPobrezaST");
            Map(x => x.Prod_ValorBCFCPSTRet, "Prod_ValorBCFCPSTRet");
            Map(x => x.Prod_PercFCPSTRet, "Prod_PercFCPSTRet");
            Map(x => x.Prod_ValorFCPSTRet, "Prod_ValorFCPSTRet");

            // The value is read and written through the IndicadorEscala custom type, and
            // Nullable() lets the column hold NULL when the item carries no value.
            Map(x => x.Prod_IndicadorEscala, "Prod_IndicadorEscala").CustomType<IndicadorEscala>().Nullable();
            Map(x => x.Prod_CnpjFabricante, "Prod_CnpjFabricante");
            Map(x => x.Prod_CodBeneficioFiscal, "Prod_CodBeneficioFiscal");

            Map(x => x.Prod_IpiDevolvido, "Prod_IpiDevolvido");
            Map(x => x.Prod_Comb_DescProdANP, "Prod_Comb_DescProdANP");
            Map(x => x.Lansazo_ProdNumeroSerie, "Lansazo_ProdNumeroSerie");
            Map(x => x.Prod_PercRedBCEfet, "Prod_PercRedBCEfet");
            Map(x => x.Prod_ValorBCEfet, "Prod_ValorBCEfet");
            Map(x => x.Prod_PercIcmsEfet, "Prod_PercIcmsEfet");
            Map(x => x.Prod_ValorIcmsEfet, "Prod_ValorIcmsEfet");

            // Each item must reference its parent NFe through Id_NFE, which is declared NOT NULL.
            // An item must therefore have NFe set before it is flushed, or the insert cannot
            // satisfy the column.
            References(x => x.NFe, "Id_NFE").Not.Nullable();
            // Inverse means the child rows own Id_NFE_Item. Each child must point back to this
            // item for the key to be written, because adding it to the collection alone does not
            // set the key. AllDeleteOrphan saves and deletes the children along with the item, and
            // it deletes any child removed from the collection.
            HasMany(x => x.ItensDeclaracaoImportacao).KeyColumn("Id_NFE_Item").Cascade.AllDeleteOrphan().Inverse();
            // Follows the same rules as the collection above and uses the same key column name,
            // Id_NFE_Item, in the child table behind Rastreabilidade.
            HasMany(x => x.Rastreabilidade).KeyColumn("Id_NFE_Item").Cascade.AllDeleteOrphan().Inverse();
        }
    }
}
