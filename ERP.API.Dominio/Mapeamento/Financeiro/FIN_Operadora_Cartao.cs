/*
 * Maps a card operator to operadora_cartao. The name, network name and transaction type are
 * required. The days to the first due date, administration rate, usage type, invoice code, active,
 * default and credit-anticipation flags, and days until credit are optional. The operator is
 * linked to a person through id_entidade.
 */
namespace ERP.API.Dominio.Mapeamento.Financeiro
{
    using System;
    using FluentNHibernate.Mapping;
    using ERP.API.Dominio.Entidades.Financeiro;

    public class FIN_Operadora_CartaoMap : ClassMap<FIN_Operadora_Cartao>
    {
        public FIN_Operadora_CartaoMap()
        {

            Table("operadora_cartao");

            Id(x => x.Id_Operadora_Cartao).Column("id_operadora_cartao").GeneratedBy.Native();

            Map(x => x.Nome).Column("nome").Length(30).Not.Nullable();
            Map(x => x.Nome_Rede).Column("nome_rede").Length(20).Not.Nullable();
            Map(x => x.Tipo_Transacao).Column("tipo_transacao").Not.Nullable();
            Map(x => x.Quantidade_Dias_Primeiro_Venc).Column("quantidade_dias_primeiro_venc");
            // Scale 2 keeps the rate to two decimal places, so 2.5 fits but 2.375 cannot be stored
            // exactly.
            Map(x => x.Taxa_Adm_Operadora).Column("taxa_adm_operadora").Precision(12).Scale(2);
            Map(x => x.Tipo_Utilizacao).Column("tipo_utilizacao").CustomType<Enumerados.TipoUtilizacaoOperadoraCartao>().Nullable();
            Map(x => x.Codigo_Nota_Fiscal).Column("codigo_nota_fiscal");
            Map(x => x.Ativa).Column("ativa");
            Map(x => x.Padrao).Column("padrao");
            Map(x => x.Antecipar_Credito).Column("antecipar_credito");
            Map(x => x.Dias_Credito_Valor).Column("dias_credito_valor");

            References(x => x.Pessoa).Column("id_entidade");
            

        }
    }
}
