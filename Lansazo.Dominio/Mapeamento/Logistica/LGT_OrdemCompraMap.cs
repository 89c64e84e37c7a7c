/*
 * Maps purchase orders to ordem_compra. It covers dates, status, freight, insurance and expense
 * amounts, and links to the supplier, carrier, branch and the users who registered, bought,
 * concluded or cancelled the order. Items hang off the order as a cascaded collection, but each
 * item's own reference writes the foreign key.
 */
using FluentNHibernate.Mapping;

#region Using Entidades

using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;

#endregion

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Ordem_CompraMap : ClassMap<LGT_Ordem_Compra>
    {
        public LGT_Ordem_CompraMap()
        {
            Table("ordem_compra");
            Id(x => x.Id_Ordem_Compra, "id_ordem_compra").GeneratedBy.Native();
            Map(x => x.Data_Hora_Emissao, "data_hora_emissao");
            Map(x => x.Data_Hora_Previsao_Entrega, "data_hora_previsao_entrega");
            Map(x => x.Data_Hora_Entrega_Real, "data_hora_entrega_real");
            Map(x => x.Situacao, "situacao");
            Map(x => x.Id_Tipo_Frete, "id_tipo_frete");
            Map(x => x.Valor_Frete, "valor_frete").Precision(12).Scale(2);
            Map(x => x.Valor_Seguro, "valor_seguro").Precision(12).Scale(2);
            Map(x => x.Valor_Desesas, "valor_desesas").Precision(12).Scale(2);
            // A length of int.MaxValue lets the notes column hold long text rather than a short
            // string column.
            Map(x => x.Observacoes, "observacoes").Length(int.MaxValue);
            // Id_Local_Estoque is a plain value here, not a reference to a stock location.
            Map(x => x.Id_Local_Estoque, "id_local_estoque");
            Map(x => x.Data_Hora_Conclusao, "data_hora_conclusao");
            Map(x => x.Data_Hora_Cancelamento, "data_hora_cancelamento");

            // Each References line is a many-to-one stored in the named column, loaded as the
            // related entity.
            References(x => x.Cme, "id_cme");
            References(x => x.Entidade_Fornecedor, "id_entidade_fornecedor");
            References(x => x.Entidade_Transportadora, "id_entidade_transportadora");
            References(x => x.Usuario_Comprador, "id_usuario_comprador");
            References(x => x.Filial_Compra, "id_filial_compra");
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro");
            References(x => x.Usuario_Conclusao, "id_usuario_conclusao");
            References(x => x.Usuario_Cancelamento, "id_usuario_cancelamento");

            // With Inverse, this collection does not write id_ordem_compra; every item added must
            // have Ordem_Compra pointing to this order. AllDeleteOrphan saves items with the order
            // and deletes any item removed from the list.
            HasMany(x => x.ItensOrdemCompra)
                .KeyColumn("id_ordem_compra")
                .Cascade.AllDeleteOrphan()
                .Inverse();
        }
    }
}
