/*
 * Maps the modelo_formulario table to its entity. It covers the name, type, active flag, grid size
 * in rows and columns, output type and print options, together with audit timestamps and users.
 * Creation data is required, while both alteration fields are nullable.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Geral;

namespace Lansazo.Dominio.Mapeamento.Geral
{
    public class GER_Modelo_FormularioMap : ClassMap<GER_Modelo_Formulario>
    {
        public GER_Modelo_FormularioMap()
        {
            Table("modelo_formulario");
            Id(x => x.Id_Modelo_Formulario, "id_modelo_formulario").GeneratedBy.Native();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Tipo_Formulario, "tipo_formulario").Not.Nullable();
            Map(x => x.Ativo, "ativo").Not.Nullable();
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            Map(x => x.Numero_Linhas, "numero_linhas").Not.Nullable();
            Map(x => x.Numero_Colunas, "numero_colunas").Not.Nullable();
            Map(x => x.Tipo_Saida, "tipo_saida").Not.Nullable();
            // The property name QuantidadeVias differs from its column quant_vias, so HQL must use
            // the property name and raw SQL the column name.
            Map(x => x.QuantidadeVias, "quant_vias");
            Map(x => x.Texto_Observacao, "texto_observacao");
            Map(x => x.Tamanho_Fonte_Itens, "tamanho_fonte_itens");
            Map(x => x.Itens_Apenas_Uma_Linha, "itens_apenas_uma_linha");
            Map(x => x.Imprimir_Meia_Folha, "imprimir_meia_folha");
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro").Not.Nullable();
            References(x => x.Usuario_Alteracao, "id_usuario_alteracao");           
        }
    }
}
