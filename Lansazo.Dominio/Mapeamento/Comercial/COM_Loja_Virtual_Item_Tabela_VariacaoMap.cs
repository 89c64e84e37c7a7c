/*
 * Maps COM_Loja_Virtual_Item_Tabela_Variacao to its table with a native key and two required
 * many-to-one links, one to the store and one to the variation table.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Loja_Virtual_Item_Tabela_VariacaoMap : ClassMap<COM_Loja_Virtual_Item_Tabela_Variacao>
    {
        public COM_Loja_Virtual_Item_Tabela_VariacaoMap()
        {
            this.Table("loja_virtual_item_tabela_variacao");
            this.Id(x => x.Id_Loja_Virtual_Item_Tabela_Variacao, "id_loja_virtual_item_tabela_variacao").GeneratedBy.Native();
            this.References<COM_Loja_Virtual>(x => x.Loja_Virtual, "id_loja_virtual").Not.Nullable();
            // COM_Loja_Virtual_Tabela_Variacao holds its own Loja_Virtual reference, and nothing
            // in this mapping ties that store to the one set on Loja_Virtual above.
            this.References<COM_Loja_Virtual_Tabela_Variacao>(x => x.Loja_Virtual_Tabela_Variacao, "id_tabela_variacao_loja_virtual").Not.Nullable();
            this.Map(x => x.Codigo_Loja_Virtual, "codigo_loja_virtual");
            this.Map(x => x.Descricao, "descricao");
            this.Map(x => x.Partner_id, "partner_id");
            this.Map(x => x.Situacao_Loja_Virtual, "situacao_loja_virtual");
        }
    }
}
