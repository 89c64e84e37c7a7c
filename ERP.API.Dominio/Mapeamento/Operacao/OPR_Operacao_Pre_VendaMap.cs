/*
 * Maps the link between an operation and a pre-sale to table operacao_pre_venda, one row per pair.
 */
using ERP.API.Dominio.Entidades.Operacao;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Operacao
{
    public class OPR_Operacao_Pre_VendaMap : ClassMap<OPR_Operacao_Pre_Venda>
    {
        public OPR_Operacao_Pre_VendaMap()
        {
            Table("operacao_pre_venda");
            Id(x => x.Id_Operacao_Pre_Venda, "id_operacao_pre_venda").GeneratedBy.Native();
            // Neither reference is marked Not.Nullable, so both foreign keys may be null.
            References(x => x.Operacao, "id_operacao");
            References(x => x.Pre_Venda, "id_pre_venda");
        }
    }
}
