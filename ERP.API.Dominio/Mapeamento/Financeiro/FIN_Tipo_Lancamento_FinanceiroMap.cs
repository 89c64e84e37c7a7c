/*
 * Maps a financial entry type to tipo_lancamento_financeiro with a name, an operation, an inactive
 * flag and switches for generating a bank movement, computing interest, computing a fine and
 * changing the document amount. It references no other entity.
 */
namespace ERP.API.Dominio.Mapeamento.Financeiro
{
    using System;
    using FluentNHibernate.Mapping;
    using ERP.API.Dominio.Entidades.Financeiro;

    public class FIN_Tipo_Lancamento_FinanceiroMap : ClassMap<FIN_Tipo_Lancamento_Financeiro>
    {
        public FIN_Tipo_Lancamento_FinanceiroMap()
        {

            Table("tipo_lancamento_financeiro");

            Id(x => x.Id_Tipo_Lancamento_Financeiro).Column("id_tipo_lancamento_financeiro").GeneratedBy.Native();

            Map(x => x.Nome).Column("nome").Length(40).Not.Nullable();
            Map(x => x.Operacao).Column("operacao").Not.Nullable();
            Map(x => x.Inativo).Column("inativo").Not.Nullable();
            Map(x => x.Gerar_Movimento_Bancario).Column("gerar_movimento_bancario").Not.Nullable();
            // Calcula_Juro and Calcula_Multa are the only columns in this map left nullable.
            Map(x => x.Calcula_Juro).Column("calcula_juro");
            Map(x => x.Calcula_Multa).Column("calcula_multa");
            Map(x => x.Altera_Valor_Documento).Column("altera_valor_documento").Not.Nullable().Default("false");
        }
    }
}
