/*
 * Maps the etiquetas_termicas_pedido table to its entity. Its columns come in pairs: a var_ column
 * and a nome_label_ column for each order field, such as customer, freight, carrier, delivery date
 * and total. A maximum text size completes the row, and every row must reference a thermal label
 * through id_etiqueta_termica.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Geral;
using Lansazo.Dominio.Entidades.GER;

namespace Lansazo.Dominio.Mapeamento.Geral
{
    public class GER_Etiquetas_Termicas_PedidoMap : ClassMap<GER_Etiquetas_Termicas_Pedido>
    {
        public GER_Etiquetas_Termicas_PedidoMap()
        {
            Table("etiquetas_termicas_pedido");
            // The key is generated natively by the database, so it is filled in on insert and not
            // set by callers.
            Id(x => x.Id_Etiqueta_Pedido, "id_etiqueta_pedido").GeneratedBy.Native();
            Map(x => x.Var_Nsu, "var_nsu");
            Map(x => x.Nome_Label_Nsu, "nome_label_nsu");
            Map(x => x.Var_Vendedor, "var_vendedor");
            Map(x => x.Nome_Label_Vendedor, "nome_label_vendedor");
            Map(x => x.Var_Nome_Cliente, "var_nome_cliente");
            Map(x => x.Nome_Label_Cliente, "nome_label_cliente");
            Map(x => x.Var_Endereco_Cliente, "var_endereco_cliente");
            Map(x => x.Nome_Label_Endereco, "nome_label_endereco");
            Map(x => x.Var_Tipo_Frete, "var_tipo_frete");
            Map(x => x.Nome_Label_Tipo_Frete, "nome_label_tipo_frete");            
            Map(x => x.Var_Valor_Frete, "var_valor_frete");
            Map(x => x.Nome_Label_Valor_Frete, "nome_label_valor_frete");
            Map(x => x.Var_Transportadora, "var_transportadora");
            Map(x => x.Nome_Label_Transportadora, "nome_label_transportadora");
            Map(x => x.Var_Data_Entrega, "var_data_entrega");
            Map(x => x.Nome_Label_Data_Entrega, "nome_label_data_entrega");
            Map(x => x.Var_Quantidade_Itens, "var_quantidade_itens");
            Map(x => x.Nome_Label_Quantidade_Itens, "nome_label_quantidade_itens");
            Map(x => x.Var_Valor_Total, "var_valor_total");
            Map(x => x.Nome_Label_Valor_Total, "nome_label_valor_total");
            Map(x => x.Var_Observacao, "var_observacao");
            Map(x => x.Nome_Label_Observacao, "nome_label_observacao");
            Map(x => x.Tamanho_Maximo_Texto, "tamanho_maximo_texto");
            // Not.Nullable makes NHibernate reject a row saved without its label, and marks the
            // column NOT NULL when the schema is generated from this map.
            References(x => x.Etiqueta, "id_etiqueta_termica").Not.Nullable();
        }
    }
}
