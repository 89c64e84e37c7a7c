/*
 * Maps FIS_Nop to table nop, binding its flags, rates and revenue codes as columns and its links
 * to seven other records as foreign keys, with a database-generated key.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;
using System;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_NopMap : ClassMap<FIS_Nop>
    {
        public FIS_NopMap()
        {
            Table("nop");

            Id(x => x.Id_Nop, "id_nop").GeneratedBy.Native();
            // Both strings are required: codigo_nop holds up to 6 characters and nome up to 40.
            Map(x => x.Codigo_Nop).Column("codigo_nop").Length(6).Not.Nullable();
            Map(x => x.Nome).Column("nome").Length(40).Not.Nullable();
            Map(x => x.Ativa).Column("ativa").Not.Nullable();
            Map(x => x.Tipo_Valoracao).Column("tipo_valoracao");
            Map(x => x.Id_Cme).Column("id_cme");
            Map(x => x.Incide_Pis).Column("incide_pis").Not.Nullable();
            Map(x => x.Incide_Cofins).Column("incide_cofins").Not.Nullable();
            Map(x => x.Incide_Ipi).Column("incide_ipi").Not.Nullable();
            Map(x => x.Tipo_Nop).Column("tipo_nop");
            Map(x => x.Operacao_Nop).Column("operacao_nop");
            // Each rate is decimal(5,2), so 999.99 is the largest value that can be stored.
            Map(x => x.Aliquota_Pis).Column("aliquota_pis").Precision(5).Scale(2);
            Map(x => x.Aliquota_Cofins).Column("aliquota_cofins").Precision(5).Scale(2);
            Map(x => x.Aliquota_Ipi).Column("aliquota_ipi").Precision(5).Scale(2);
            Map(x => x.Cod_Nat_Receita_Pis).Column("cod_nat_receita_pis").Length(10);
            Map(x => x.Cod_Nat_Receita_Cofins).Column("cod_nat_receita_cofins").Length(10);
            // Default adds a column default of True to generated schema, which applies to rows
            // inserted outside NHibernate; NHibernate itself writes the property's value.
            Map(x => x.Movimenta_Estoque).Column("movimenta_estoque").Not.Nullable().Default("True");
            // Only Cfop is required; the other six references may be null.
            References(x => x.Cfop, "id_cfop").Not.Nullable();
            References(x => x.Regra_Tributacao, "id_regra_tributacao");
            References(x => x.Nop_Contrapartida_Externa, "id_nop_contrapartida_externa");
            References(x => x.Plano_De_Contas, "id_conta");
            References(x => x.Situacao_Tributaria_Pis, "id_situacao_tributaria_pis");
            References(x => x.Situacao_Tributaria_Cofins, "id_situacao_tributaria_cofins");
            References(x => x.Situacao_Tributaria_Ipi, "id_situacao_tributaria_ipi");
        }
    }
}
