/*
 * Maps promocao_pacote rows, each a package under one Promocao with a Descricao, Preco_Item,
 * Desconto and Quantidade_Pagar; detail rows reference it through id_promocao_pacote.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Promocao_PacoteMap : ClassMap<COM_Promocao_Pacote>
    {
        public COM_Promocao_PacoteMap()
        {
            base.Table("promocao_pacote");
            base.Id(x => x.Id_Promocao_Pacote, "id_promocao_pacote").GeneratedBy.Native();
            base.Map(x => x.Descricao, "descricao").Length(200);
            // Precision 15 with scale 2 keeps two decimals and up to 13 digits before the point.
            base.Map(x => x.Preco_Item, "preco_item").Precision(15).Scale(2);
            base.Map(x => x.Desconto, "desconto").Precision(15).Scale(2);
            base.Map(x => x.Quantidade_Pagar, "quantidade_pagar");
            // Unlike the reference in promocao_filial, this one is not marked Not.Nullable.
            base.References(x => x.Promocao, "id_promocao");
        }
    }
}
