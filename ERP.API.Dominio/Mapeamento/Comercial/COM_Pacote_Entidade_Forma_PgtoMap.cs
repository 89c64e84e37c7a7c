/*
 * Maps package payment entries to pacote_entidade_forma_pgto. Each row has a database-generated
 * key, two required links and one optional link, plus columns for value, document, installment and
 * due date.
 */
using ERP.API.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    /// <summary>
    /// Mapeamento da tabela de forma de pagamento dos pacotes.
    /// </summary>
    public class COM_Pacote_Entidade_Forma_PgtoMap : ClassMap<COM_Pacote_Entidade_Forma_Pgto>
    {
        /// <summary>
        /// Construtor da classe
        /// </summary>
        public COM_Pacote_Entidade_Forma_PgtoMap()
        {
            Table("pacote_entidade_forma_pgto");

            Id(x => x.Id_Pacote_Entidade_Forma_Pgto, "id_pacote_entidade_forma_pgto").GeneratedBy.Native();

            // Not.Nullable on a reference makes NHibernate reject a null association at flush and
            // emit NOT NULL on schema export. The card operator link below has no such rule and
            // may be null.
            References(x => x.Pacote_Entidade, "id_pacote_entidade").Not.Nullable();
            References(x => x.Finalizador_Pdv, "id_finalizador").Not.Nullable();
            References(x => x.Operadora_Cartao, "id_operadora_cartao");

            // Precision 12 with scale 2 keeps two decimals and at most ten integer digits, so the
            // largest value is 9999999999.99.
            Map(x => x.Valor, "valor").Precision(12).Scale(2);
            Map(x => x.Documento, "documento").Length(50);
            Map(x => x.Parcela, "parcela");
            Map(x => x.Data_Vencimento, "data_vencimento");
        }
    }
}
