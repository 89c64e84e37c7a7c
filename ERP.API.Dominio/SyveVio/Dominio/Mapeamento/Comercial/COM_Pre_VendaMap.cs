using ERP.API.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;
using System;

namespace SyveVio.Dominio.Mapeamento.Comercial
{
    /// <summary>
    /// NHibernate mapping of pre_venda. The column names must match the table that the update
    /// scripts alter, such as the service fee columns added in 2483 and 2484.
    /// </summary>
    public class COM_Pre_VendaMap : ClassMap<COM_Pre_Venda>
    {
        public COM_Pre_VendaMap()
        {
            Table("pre_venda");
            // Native uses the database's own key generation, so the id is known only after insert.
            Id(x => x.Id_Pre_Venda, "id_pre_venda").GeneratedBy.Native();
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
            Map(x => x.Id_Usuario_Alteracao, "id_usuario_alteracao");
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            Map(x => x.Situacao, "situacao").Not.Nullable();
            Map(x => x.Nsu, "nsu");
            // Length and Not.Nullable describe the column to NHibernate. A longer value is
            // rejected by the database, not trimmed here.
            Map(x => x.Codigo_Localizador, "codigo_localizador").Length(20).Not.Nullable();
            Map(x => x.Data_Hora_Cancelamento, "data_hora_cancelamento");
            Map(x => x.Data_Hora_Conclusao, "data_hora_conclusao");
            // 14 characters fit a CNPJ written as digits only, and a CPF (11 digits) too.
            Map(x => x.Cpf_Cnpj_Entidade_Cliente, "cpf_cnpj_entidade_cliente").Length(14).Not.Nullable();
            Map(x => x.Situacao_Replicacao_Multiloja, "situacao_replicacao_multiloja").Not.Nullable();
            Map(x => x.Id_Tabela_Preco, "id_tabela_preco");
            Map(x => x.Nome_Lugar, "nome_lugar").Length(100);
            // Default sets the column default only in schema that NHibernate generates.
            Map(x => x.Entregue, "entregue").Not.Nullable().Default("True");
            Map(x => x.Data_Final_Entrega, "data_final_entrega").Default("CURRENT_TIMESTAMP");
            // decimal(7,4) in the database per script 2483. Valor_Taxa_Servico is decimal(12,2)
            // per 2484.
            Map(x => x.Percentual_Taxa_Servico, "percentual_taxa_servico").Nullable();
            Map(x => x.Valor_Taxa_Servico, "valor_taxa_servico").Nullable();
            References(x => x.Filial, "id_filial").Not.Nullable();
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro").Not.Nullable();
            References(x => x.Pessoa_Cliente, "id_entidade_cliente");
            References(x => x.Usuario_Cancelamento, "id_usuario_cancelamento");
            // Inverse means the item side writes id_pre_venda, so each item must reference its
            // pre_venda. AllDeleteOrphan deletes items removed from the collection, and all items
            // when the pre_venda is deleted.
            HasMany(x => x.ItensPreVenda).Inverse().KeyColumn("id_pre_venda").Cascade.AllDeleteOrphan();
        }
    }
}
