/*
 * Maps FIS_Nop to the nop table. It holds a required code and name, an active flag, and incidence
 * flags and rates for PIS, COFINS and IPI. It also holds a set of flags that steer XML import. The
 * entity links to one required Cfop and to many optional related records, each through its own
 * foreign key column, most of them Nop_Contrapartida_ links. Id_Cme and
 * Id_Situacao_Tributaria_Icms are kept as plain columns, so NHibernate neither loads nor checks
 * the records those ids point to.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Util;
using Lansazo.Util.Enumeradores;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_NopMap : ClassMap<FIS_Nop>
    {
        public FIS_NopMap()
        {
            Table("nop");
            Id(x => x.Id_Nop, "id_nop").GeneratedBy.Native();
            // Length sizes the text column in generated schema: six characters for the code and
            // forty for the name.
            Map(x => x.Codigo_Nop, "codigo_nop").Length(6).Not.Nullable();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Ativa, "ativa").Not.Nullable();
            Map(x => x.Tipo_Valoracao, "tipo_valoracao");
            Map(x => x.Id_Cme, "id_cme");
            Map(x => x.Id_Situacao_Tributaria_Icms, "id_situacao_tributaria_icms");
            Map(x => x.Incide_Pis, "incide_pis").Not.Nullable();
            Map(x => x.Incide_Cofins, "incide_cofins").Not.Nullable();
            Map(x => x.Incide_Ipi, "incide_ipi").Not.Nullable();           
            Map(x => x.Tipo_Nop, "tipo_nop");          
            Map(x => x.Operacao_Nop, "operacao_nop");          
            // Precision 5 with scale 2 leaves three integer digits, so a rate of 1.65 fits but
            // 1000.00 does not.
            Map(x => x.Aliquota_Pis, "aliquota_pis").Precision(5).Scale(2);
            Map(x => x.Aliquota_Cofins, "aliquota_cofins").Precision(5).Scale(2);
            Map(x => x.Aliquota_Ipi, "aliquota_ipi").Precision(5).Scale(2);            
            Map(x => x.Cod_Nat_Receita_Pis, "cod_nat_receita_pis").Length(10);
            Map(x => x.Cod_Nat_Receita_Cofins, "cod_nat_receita_cofins").Length(10);
            Map(x => x.Cod_Enquadramento_Ipi, "cod_enquadramento_ipi").Length(10);
            // The default is built from Logicos.Sim and only fills rows inserted without this
            // column, because NHibernate inserts still write the property value.
            Map(x => x.Movimenta_Estoque, "movimenta_estoque").Not.Nullable().Default(Logicos.Sim.GetHashCode().ToFormattedString());
            Map(x => x.Casas_Decimais_valor_Unitario, "casas_decimais_valor_unitario");
            Map(x => x.Codigo_Beneficio_Fiscal, "codigo_beneficio_fiscal");
            Map(x => x.Percentual_Diferimento, "percentual_diferimento");
            Map(x => x.Usar_Cst_Nop_Importacao_Xml, "usar_cst_nop_importacao_xml");
            Map(x => x.Zerar_Icms_Importacao_Xml, "zerar_icms_importacao_xml");
            Map(x => x.Zerar_Icms_St_Importacao_Xml, "zerar_icms_st_importacao_xml");
            Map(x => x.Zerar_Ipi_Importacao_Xml, "zerar_ipi_importacao_xml");
            Map(x => x.Zerar_Pis_Importacao_Xml, "zerar_pis_importacao_xml");
            Map(x => x.Zerar_Cofins_Importacao_Xml, "zerar_cofins_importacao_xml");
            Map(x => x.Usar_Cst_Ipi_Nop_Importacao_Xml, "usar_cst_ipi_nop_importacao_xml");
            Map(x => x.Usar_Cst_Pis_Nop_Importacao_Xml, "usar_cst_pis_nop_importacao_xml");
            Map(x => x.Usar_Cst_Cofins_Nop_Importacao_Xml, "usar_cst_cofins_nop_importacao_xml");
            Map(x => x.Incidir_Icms_No_Ipi, "incidir_icms_no_ipi");

            // Only this reference is required. The references below have no Not.Nullable and map
            // to nullable foreign keys, so each may be left unset.
            References(x => x.Cfop, "id_cfop").Not.Nullable();
            References(x => x.Regra_Tributacao, "id_regra_tributacao");
            References(x => x.Nop_Contrapartida_Externa, "id_nop_contrapartida_externa");
            References(x => x.Nop_Contrapartida_Venda, "id_nop_contrapartida_venda");            
            References(x => x.Nop_Contrapartida_Devolucao, "id_nop_contrapartida_devolucao");
            // Plano_De_Contas is stored under id_conta rather than a column named after the
            // property.
            References(x => x.Plano_De_Contas, "id_conta");
            References(x => x.Situacao_Tributaria_Pis, "id_situacao_tributaria_pis");
            References(x => x.Situacao_Tributaria_Cofins, "id_situacao_tributaria_cofins");
            References(x => x.Situacao_Tributaria_Ipi, "id_situacao_tributaria_ipi");
            References(x => x.Nop_Contrapartida_Consumidor_Final, "id_nop_contrapartida_consumidor_final");
            References(x => x.Nop_Contrapartida_Cliente_Regime_Normal, "id_nop_contrapartida_cliente_regime_normal");
            References(x => x.Nop_Contrapartida_Cliente_Nao_Contribuinte, "id_nop_contrapartida_cliente_nao_contribuinte");
            References(x => x.Cfop_Contrapartida_Importacao_Xml, "id_cfop_contrapartida_importacao_xml");           
            References(x => x.Nop_Contrapartida_Exportacao, "id_nop_contrapartida_exportacao");
            References(x=>x.Nop_Contrapartida_Venda_Futura, "id_nop_contrapartida_venda_futura");
        }
    }
}
