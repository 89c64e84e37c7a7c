/*
 * Maps how an entity's package was paid to pacote_entidade_forma_pgto. Each row links one package
 * assignment to one payment finalizer.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Pacote_Entidade_Forma_PgtoMap : ClassMap<COM_Pacote_Entidade_Forma_Pgto>
    {
        public COM_Pacote_Entidade_Forma_PgtoMap()
        {
            Table("pacote_entidade_forma_pgto");

            Id(x => x.Id_Pacote_Entidade_Forma_Pgto, "id_pacote_entidade_forma_pgto").GeneratedBy.Native();

            References(x => x.Pacote_Entidade, "id_pacote_entidade").Not.Nullable();
            References(x => x.Finalizador_Pdv, "id_finalizador").Not.Nullable();
            // The card operator reference is optional, so payments without a card can leave it
            // null.
            References(x => x.Operadora_Cartao, "id_operadora_cartao");

            // Valor, Documento, Parcela and Data_Vencimento are all nullable. Documento is limited
            // to 50 characters.
            Map(x => x.Valor, "valor").Precision(12).Scale(2);
            Map(x => x.Documento, "documento").Length(50);
            Map(x => x.Parcela, "parcela");
            Map(x => x.Data_Vencimento, "data_vencimento");
        }
    }
}
