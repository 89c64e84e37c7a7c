/*
 * Maps PDV_Operadora_Cartao to the operadora_cartao table through FluentNHibernate. It declares a
 * database-generated key, scalar columns and three optional many-to-one references, Entidade,
 * Conta_Bancaria and Filial.
 */
using System;
using FluentNHibernate.Mapping;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Util;


namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Operadora_CartaoMap : ClassMap<PDV_Operadora_Cartao>
    {
        public PDV_Operadora_CartaoMap()
        {
            Table("operadora_cartao");
            // Column and GeneratedBy can appear in either order. Native still leaves the key value
            // to the database.
            Id(x => x.Id_Operadora_Cartao)
                .Column("id_operadora_cartao")
                .GeneratedBy.Native();
            // Nome and Nome_Rede are sized by TamanhoCampo and required on every save.
            Map(x => x.Nome)
                .Column("nome")
                .Length(TamanhoCampo<PDV_Operadora_Cartao>.Do(x => x.Nome))
                .Not.Nullable();
            Map(x => x.Nome_Rede)
                .Column("nome_rede")
                .Length(TamanhoCampo<PDV_Operadora_Cartao>.Do(x => x.Nome_Rede))
                .Not.Nullable();
            Map(x => x.Tipo_Transacao)
                .Column("tipo_transacao")
                .Not.Nullable();
            Map(x => x.Quantidade_Dias_Primeiro_Venc)
                .Column("quantidade_dias_primeiro_venc");
            Map(x => x.Taxa_Adm_Operadora)
                .Column("taxa_adm_operadora")
                .Precision(12).Scale(2);
            // CustomType with the enum type stores Tipo_Utilizacao as the enum's underlying
            // integer rather than its name. Nullable allows rows with no value.
            Map(x => x.Tipo_Utilizacao)
                .Column("tipo_utilizacao")
                .CustomType<TipoUtilizacaoOperadoraCartao>().Nullable();
            Map(x => x.Codigo_Nota_Fiscal)
                .Column("codigo_nota_fiscal");
            // Ativa and Padrao have no Not.Nullable, so the mapping allows null for them.
            Map(x => x.Ativa)
                .Column("ativa");
            Map(x => x.Padrao)
                .Column("padrao");
            Map(x => x.Antecipar_Credito)
                .Column("antecipar_credito");
            Map(x => x.Dias_Credito_Valor)
                .Column("dias_credito_valor");
            Map(x => x.Tipo_Calculo_Taxa_Cartao_Credito)
                .Column("tipo_calculo_taxa_cartao_credito");
            Map(x => x.Considerar_Mesmo_Dia_Parcelas)
                .Column("considerar_mesmo_dia_parcelas");
            Map(x => x.Nome_Cartao_Tef)
                .Column("nome_cartao_tef");
            Map(x => x.Cnpj)
                .Column("cnpj");
            Map(x => x.Obrigar_Numero_Documento)
                .Column("obrigar_numero_documento");

            // None of these references is marked Not.Nullable, so an operadora can be saved
            // without an Entidade, Conta_Bancaria or Filial.
            References(x => x.Entidade).Column("id_entidade");
            References(x => x.Conta_Bancaria).Column("id_conta_bancaria");
            References(x => x.Filial).Column("id_filial");
        }
    }
}
