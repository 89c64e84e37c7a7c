/*
 * Maps COM_Caixa_Comanda_Lancamento onto caixa_comanda_lancamento, tying each row to one
 * caixa_comanda row and one finalizer record through required foreign keys; every column except
 * observacao is declared not null.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Caixa_Comanda_LancamentoMap : ClassMap<COM_Caixa_Comanda_Lancamento>
    {
        public COM_Caixa_Comanda_LancamentoMap()
        {
            Table("caixa_comanda_lancamento");
            Id(x => x.Id_Caixa_Comanda_Lancamento, "id_caixa_comanda_lancamento").GeneratedBy.Native();

            References(x => x.Caixa_Comanda, "id_caixa_comanda").Not.Nullable();
            References(x => x.Finalizador, "id_finalizador").Not.Nullable();
            Map(x => x.Tipo_Lancamento, "tipo_lancamento").Not.Nullable();
            Map(x => x.Tipo_Operacao, "tipo_operacao").Not.Nullable();
            Map(x => x.Valor, "valor").Not.Nullable();
            Map(x => x.Data_Hora_Lancamento, "data_hora_lancamento").Not.Nullable();
            // Capped at 200 characters in the generated schema, and the only optional column in
            // this mapping.
            Map(x => x.Observacao, "observacao").Length(200);
        }
    }
}
