/*
 * Fluent NHibernate maps tying GRS_NFSe and GRS_NFSe_Item to their tables column by column. The
 * two maps meet at id_nfse. The note declares its Itens collection as inverse with cascade, and
 * the item declares the non-nullable many-to-one that actually writes that column. Both use
 * database-generated keys, so ids exist only after insert. Money columns use precision 13 and
 * scale 2, and item quantity and unit value use 15 and 4.
 */
using FluentNHibernate.Mapping;
using QuariMex.Entidades.NFSe;
using SelreNex.Dominio.Enumerados;

namespace QuariMex.Mapeamento
{
    /// <summary>
    /// NHibernate reads the whole mapping from this constructor, so a property with no line here is
    /// not persisted.
    /// </summary>
    public class GRS_NFSeMap : ClassMap<GRS_NFSe>
    {
        public GRS_NFSeMap()
        {
            // Table and column names are spelled out, so renaming a property keeps its column, and
            // renaming a column means changing it here.
            Table("GRS_NFSe");
            // Native uses the database's own identity or sequence, so the key is known only after
            // NHibernate inserts the row.
            Id(x => x.Id_Grs_Nfse).GeneratedBy.Native().Column("id_grs_nfse");
            // Nullable properties like Ambiente and Numero_NFSe map with no Not.Nullable, so null
            // passes straight to the column.
            Map(x => x.Ambiente).Column("ambiente");
            // Length sets the declared size used when the schema is generated from these maps;
            // NHibernate does not check it when saving.
            Map(x => x.Modelo_Documento).Column("modelo_documento").Length(255);
            Map(x => x.Serie_Documento).Column("serie_documento").Length(255);
            Map(x => x.Numero_NFSe).Column("numero_nfse");
            Map(x => x.Data_Hora_Emissao).Column("data_hora_emissao");
            Map(x => x.Chave_Documento_Fiscal).Column("chave_documento_fiscal").Length(255);
            Map(x => x.Codigo_NOP).Column("codigo_nop");
            Map(x => x.Codigo_Cnae).Column("codigo_cnae").Length(255);
            Map(x => x.Serie_Rps).Column("serie_rps").Length(255);
            Map(x => x.Numero_Rps).Column("numero_rps");
            Map(x => x.Data_Hora_Emissa_Rps).Column("data_hora_emissa_rps");
            // The only text column in this map sized beyond 255 characters.
            Map(x => x.InformacoesAdicionais).Column("informacoesadicionais").Length(2000);
            Map(x => x.Informar_Dados_Obra).Column("informar_dados_obra");
            Map(x => x.Prest_Cnpj).Column("prest_cnpj").Length(255);
            Map(x => x.Prest_Nome).Column("prest_nome").Length(255);
            Map(x => x.Prest_Nome_Fantasia).Column("prest_nome_fantasia").Length(255);
            Map(x => x.Prest_Im).Column("prest_im").Length(255);
            Map(x => x.Prest_Ie).Column("prest_ie").Length(255);
            Map(x => x.Prest_Regime_Trib).Column("prest_regime_trib").Length(255);
            Map(x => x.Prest_Email).Column("prest_email").Length(255);
            Map(x => x.Prest_Site).Column("prest_site").Length(255);
            Map(x => x.Prest_Fone_Ddd).Column("prest_fone_ddd").Length(255);
            Map(x => x.Prest_Fone_Numero).Column("prest_fone_numero").Length(255);
            Map(x => x.Prest_Logradouro).Column("prest_logradouro").Length(255);
            Map(x => x.Prest_Numero).Column("prest_numero").Length(255);
            Map(x => x.Prest_Complemento).Column("prest_complemento").Length(255);
            Map(x => x.Prest_Bairro).Column("prest_bairro").Length(255);
            Map(x => x.Prest_Cep).Column("prest_cep").Length(255);
            Map(x => x.Prest_Cod_Ibge_Cidade).Column("prest_cod_ibge_cidade");
            Map(x => x.Prest_Desc_Cidade).Column("prest_desc_cidade").Length(255);
            Map(x => x.Prest_Cod_Ibge_Uf).Column("prest_cod_ibge_uf").Length(255);
            Map(x => x.Prest_Sigla_Uf).Column("prest_sigla_uf").Length(255);
            Map(x => x.Prest_Cod_Ibge_Pais).Column("prest_cod_ibge_pais").Length(255);
            Map(x => x.Prest_Desc_Pais).Column("prest_desc_pais").Length(255);
            Map(x => x.Tom_Cnpj).Column("tom_cnpj").Length(255);
            Map(x => x.Tom_Cpf).Column("tom_cpf").Length(255);
            Map(x => x.Tom_Nome).Column("tom_nome").Length(255);
            Map(x => x.Tom_Im).Column("tom_im").Length(255);
            Map(x => x.Tom_Ie).Column("tom_ie").Length(255);
            Map(x => x.Tom_Email).Column("tom_email").Length(255);
            Map(x => x.Tom_Fone_Ddd).Column("tom_fone_ddd").Length(255);
            Map(x => x.Tom_Fone_Numero).Column("tom_fone_numero").Length(255);
            Map(x => x.Tom_Logradouro).Column("tom_logradouro").Length(255);
            Map(x => x.Tom_Numero).Column("tom_numero").Length(255);
            Map(x => x.Tom_Complemento).Column("tom_complemento").Length(255);
            Map(x => x.Tom_Bairro).Column("tom_bairro").Length(255);
            Map(x => x.Tom_Cep).Column("tom_cep").Length(255);
            Map(x => x.Tom_Cod_Ibge_Cidade).Column("tom_cod_ibge_cidade");
            Map(x => x.Tom_Desc_Cidade).Column("tom_desc_cidade").Length(255);
            Map(x => x.Tom_Sigla_Uf).Column("tom_sigla_uf").Length(255);
            Map(x => x.Tom_Cod_Ibge_Pais).Column("tom_cod_ibge_pais").Length(255);
            Map(x => x.Tom_Desc_Pais).Column("tom_desc_pais").Length(255);
            // Precision 13 and scale 2 leave eleven digits before the point, so the largest amount
            // is 99,999,999,999.99. The same limit holds for every total and withholding below.
            Map(x => x.Tot_Valor_Servico).Column("tot_valor_servico").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Reducao_Bc_Contrucao_Civil).Column("tot_valor_reducao_bc_contrucao_civil").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Desconto).Column("tot_valor_desconto").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Deducao).Column("tot_valor_deducao").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Total_Nota).Column("tot_valor_total_nota").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Total_Liquido).Column("tot_valor_total_liquido").Precision(13).Scale(2);
            Map(x => x.Tot_Total_Aprox_Tributos).Column("tot_total_aprox_tributos").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Bc_Iss).Column("tot_valor_bc_iss").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Iss).Column("tot_valor_iss").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_Bc_St_Iss).Column("tot_valor_bc_st_iss").Precision(13).Scale(2);
            Map(x => x.Tot_Valor_St_Iss).Column("tot_valor_st_iss").Precision(13).Scale(2);
            // Note-level withholdings have their own columns, and this map does not compute them
            // from the item withholding columns.
            Map(x => x.Ret_Cofins).Column("ret_cofins").Precision(13).Scale(2);
            Map(x => x.Ret_Csll).Column("ret_csll").Precision(13).Scale(2);
            Map(x => x.Ret_Inss).Column("ret_inss").Precision(13).Scale(2);
            Map(x => x.Ret_Ir).Column("ret_ir").Precision(13).Scale(2);
            Map(x => x.Ret_Pispasep).Column("ret_pispasep").Precision(13).Scale(2);
            // CustomType with the enum itself stores StatusNFSe as its number rather than its
            // name, so renumbering the enum changes how existing rows read.
            Map(x => x.StatusNFSe).Column("statusnfse").CustomType<StatusNFSe>();
            Map(x => x.Situacao).Column("situacao").Length(255);
            Map(x => x.Motivo).Column("motivo").Length(255);
            Map(x => x.Numero_Lote).Column("numero_lote").Length(255);
            Map(x => x.Numero_Protocolo).Column("numero_protocolo").Length(255);
            Map(x => x.Codigo_Verificao).Column("codigo_verificao").Length(255);
            Map(x => x.Data_Hora_Cancelamento).Column("data_hora_cancelamento");
            // Inverse leaves id_nfse to the reference in GRS_NFSe_ItemMap, so each item's NFSe
            // must point at this note. AllDeleteOrphan saves and deletes items with the note, and
            // deletes an item's row once it leaves Itens.
            HasMany(x => x.Itens).KeyColumn("id_nfse").Cascade.AllDeleteOrphan().Inverse();
        }
    }

    /// <summary>
    /// Maps each service line with the same explicit names, and declares no collections of its own.
    /// </summary>
    public class GRS_NFSe_ItemMap : ClassMap<GRS_NFSe_Item>
    {
        public GRS_NFSe_ItemMap()
        {
            Table("GRS_NFSe_Item");
            // Each item row gets its own generated key, separate from the note key it carries in
            // id_nfse.
            Id(x => x.Id_Grs_Nfse_Item).GeneratedBy.Native().Column("id_grs_nfse_item");
            Map(x => x.Cod_Municipal_Servico).Column("cod_municipal_servico").Length(255);
            Map(x => x.Cod_Servico_LC).Column("cod_servico_lc").Length(255);
            Map(x => x.Desc_Servico).Column("desc_servico").Length(255);
            Map(x => x.Cod_Ibge_Local_Tributacao).Column("cod_ibge_local_tributacao").Length(255);
            Map(x => x.Unidade_Trib).Column("unidade_trib").Length(255);
            // Scale 4 keeps a quantity of 2.5 as 2.5000 and a unit price of 0.1234 exactly, with
            // eleven digits before the point.
            Map(x => x.Qtd_Trib).Column("qtd_trib").Precision(15).Scale(4);
            Map(x => x.Valor_Uni).Column("valor_uni").Precision(15).Scale(4);
            Map(x => x.Valor_Servico).Column("valor_servico").Precision(13).Scale(2);
            Map(x => x.Valor_Desconto).Column("valor_desconto").Precision(13).Scale(2);
            Map(x => x.Valor_Deducao).Column("valor_deducao").Precision(13).Scale(2);
            Map(x => x.Valor_Bciss).Column("valor_bciss").Precision(13).Scale(2);
            // Percentages use the same 13,2 shape as amounts, so only two decimals of a rate are
            // kept.
            Map(x => x.Perc_Iss).Column("perc_iss").Precision(13).Scale(2);
            Map(x => x.Valor_Iss).Column("valor_iss").Precision(13).Scale(2);
            Map(x => x.Valor_Retencao_Iss).Column("valor_retencao_iss").Precision(13).Scale(2);
            Map(x => x.Valor_Reducao_Bc_Iss).Column("valor_reducao_bc_iss").Precision(13).Scale(2);
            Map(x => x.Valor_Bcinss).Column("valor_bcinss").Precision(13).Scale(2);
            Map(x => x.Perc_Ret_Inss).Column("perc_ret_inss").Precision(13).Scale(2);
            Map(x => x.Valor_Ret_Inss).Column("valor_ret_inss").Precision(13).Scale(2);
            Map(x => x.Valor_Bcretir).Column("valor_bcretir").Precision(13).Scale(2);
            Map(x => x.Perc_Retencao_Ir).Column("perc_retencao_ir").Precision(13).Scale(2);
            Map(x => x.Valor_Retencao_Ir).Column("valor_retencao_ir").Precision(13).Scale(2);
            Map(x => x.Valor_Bc_Cofins).Column("valor_bc_cofins").Precision(13).Scale(2);
            Map(x => x.Perc_Retencao_Cofins).Column("perc_retencao_cofins").Precision(13).Scale(2);
            Map(x => x.Valor_Retencao_Cofins).Column("valor_retencao_cofins").Precision(13).Scale(2);
            Map(x => x.Valor_Bc_Csll).Column("valor_bc_csll").Precision(13).Scale(2);
            Map(x => x.Perc_Retencao_Csll).Column("perc_retencao_csll").Precision(13).Scale(2);
            Map(x => x.Valor_Retencao_Csll).Column("valor_retencao_csll").Precision(13).Scale(2);
            Map(x => x.Valor_Bc_Pispasep).Column("valor_bc_pispasep").Precision(13).Scale(2);
            Map(x => x.Perc_Retencao_Pispasep).Column("perc_retencao_pispasep").Precision(13).Scale(2);
            Map(x => x.Valor_Retencao_Pispasep).Column("valor_retencao_pispasep").Precision(13).Scale(2);
            Map(x => x.Valor_Reducao_Bc_ISSST).Column("valor_reducao_bc_issst").Precision(13).Scale(2);
            Map(x => x.Valor_BC_ISSST).Column("valor_bc_issst").Precision(13).Scale(2);
            Map(x => x.Perc_ISSST).Column("perc_issst").Precision(13).Scale(2);
            Map(x => x.Valor_ISSST).Column("valor_issst").Precision(13).Scale(2);
            Map(x => x.Total_Aprox_Tributos).Column("total_aprox_tributos").Precision(13).Scale(2);
            // Not.Nullable makes id_nfse required, so an item flushed without its NFSe fails. This
            // reference writes the column that the note's inverse collection reads.
            References(x => x.NFSe).Column("id_nfse").Not.Nullable();
        }
    }
}
