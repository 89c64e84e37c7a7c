/*
 * Maps despesa_servico_comanda, a row with a native id that ties one Comanda_Servico to one
 * Documento_Receber_Gerado.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial {
    public class COM_Despesa_Servico_ComandaMap : ClassMap<COM_Despesa_Servico_Comanda> {
        public COM_Despesa_Servico_ComandaMap() {
            Table("despesa_servico_comanda");
            Id(x => x.Id_Despesa_Servico_Comanda, "id_despesa_servico_comanda").GeneratedBy.Native();

            // Both references are marked not-null, so a row cannot exist without both links.
            References(x => x.Comanda_Servico, "id_comanda_servico").Not.Nullable();
            References(x => x.Documento_Receber_Gerado, "id_documento_receber_gerado").Not.Nullable();
        }
    }
}
