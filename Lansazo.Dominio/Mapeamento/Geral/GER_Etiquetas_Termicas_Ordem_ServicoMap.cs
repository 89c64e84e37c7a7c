/*
 * Maps GER_Etiquetas_Termicas_Ordem_Servico onto etiquetas_termicas_ordem_servico with a
 * database-generated key, a required many-to-one Etiqueta through id_etiqueta_termica, and Var_
 * and Nome_Label_ column pairs.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Geral;

namespace Lansazo.Dominio.Mapeamento.Geral
{
    public class GER_Etiquetas_Termicas_Ordem_ServicoMap : ClassMap<GER_Etiquetas_Termicas_Ordem_Servico>
    {
        public GER_Etiquetas_Termicas_Ordem_ServicoMap()
        {
            this.Table("etiquetas_termicas_ordem_servico");

            this.Id(x => x.Id_Etiqueta_Ordem_Servico, "id_etiqueta_ordem_servico").GeneratedBy.Native();
            // Not.Nullable makes NHibernate reject a save while Etiqueta is null. No cascade is
            // set, so the referenced object must already be persistent, or the flush fails with a
            // transient-object error.
            this.References(x => x.Etiqueta, "id_etiqueta_termica").Not.Nullable();
            this.Map(x => x.Var_Nsu, "var_nsu");
            this.Map(x => x.Nome_Label_Nsu, "nome_label_nsu");
            this.Map(x => x.Var_Vendedor, "var_vendedor");
            this.Map(x => x.Nome_Label_Vendedor, "nome_label_vendedor");
            this.Map(x => x.Var_Nome_Cliente, "var_nome_cliente");
            this.Map(x => x.Nome_Label_Cliente, "nome_label_cliente");
            this.Map(x => x.Var_Endereco_Cliente, "var_endereco_cliente");
            this.Map(x => x.Nome_Label_Endereco, "nome_label_endereco");
            this.Map(x => x.Var_Tecnico, "var_tecnico");
            this.Map(x => x.Nome_Label_Tecnico, "nome_label_tecnico");
            this.Map(x => x.Var_Data_Entrega, "var_data_entrega");
            this.Map(x => x.Nome_Label_Data_Entrega, "nome_label_data_entrega");
            // These columns belong only to this table, so they are separate from the columns of
            // the same name in etiquetas_termicas.
            this.Map(x => x.Var_Valor_Total, "var_valor_total");
            this.Map(x => x.Nome_Label_Valor_Total, "nome_label_valor_total");
            this.Map(x => x.Var_Observacao, "var_observacao");
            this.Map(x => x.Nome_Label_Observacao, "nome_label_observacao");
            // As with the other columns here, its type comes from the entity property, since this
            // map sets no length.
            this.Map(x => x.Tamanho_Maximo_Texto, "tamanho_maximo_texto");
        }
    }
}
