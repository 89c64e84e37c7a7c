/*
 * Maps promocao_filial rows, each tying a Promocao to a Filial under its own generated id.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Promocao_FilialMap : ClassMap<COM_Promocao_Filial>
    {
        public COM_Promocao_FilialMap()
        {
            base.Table("promocao_filial");
            base.Id(x => x.Id_Promocao_Filial, "id_promocao_filial").GeneratedBy.Native();
            base.References(x => x.Promocao, "id_promocao").Not.Nullable();
            // Only Promocao is required; id_filial may be null.
            base.References(x => x.Filial, "id_filial");
        }
    }
}
