using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    /// <summary>
    /// ItensPreVenda is inverse with AllDeleteOrphan, so each item must reference its pre_venda,
    /// and items removed from the collection are deleted.
    /// </summary>
    public class COM_Pre_VendaMap : ClassMap<COM_Pre_Venda>
    {
        public COM_Pre_VendaMap()
        {
            base.Table("pre_venda");
            base.Id(x => x.Id_Pre_Venda, "id_pre_venda").GeneratedBy.Native();
            base.Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
            base.Map(x => x.Id_Usuario_Alteracao, "id_usuario_alteracao");
            base.Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            base.Map(x => x.Situacao, "situacao").Not.Nullable();
            base.Map(x => x.Nsu, "nsu");
            base.Map(x => x.Codigo_Localizador, "codigo_localizador").Length(20).Not.Nullable();
            base.Map(x => x.Data_Hora_Cancelamento, "data_hora_cancelamento");
            base.Map(x => x.Data_Hora_Conclusao, "data_hora_conclusao");
            // A length of 14 fits a bare CNPJ, and a bare 11-digit CPF as well.
            base.Map(x => x.Cpf_Cnpj_Entidade_Cliente, "cpf_cnpj_entidade_cliente").Length(14).Not.Nullable();
            base.Map(x => x.Situacao_Replicacao_Multiloja, "situacao_replicacao_multiloja").Not.Nullable();
            base.Map(x => x.Id_Tabela_Preco, "id_tabela_preco");
            base.Map(x => x.Nome_Lugar, "nome_lugar").Length(100);
            // Default values affect only the generated DDL. Inserts still write the property
            // value, so a null Data_Final_Entrega is stored as null, not as the current time.
            base.Map(x => x.Entregue, "entregue").Not.Nullable().Default("True");
            base.Map(x => x.Data_Final_Entrega, "data_final_entrega").Default("CURRENT_TIMESTAMP");
            base.Map(x => x.Id_Mesa, "id_mesa").Nullable();
            base.Map(x => x.Percentual_Taxa_Servico, "percentual_taxa_servico").Nullable();
            base.Map(x => x.Valor_Taxa_Servico, "valor_taxa_servico").Nullable();
            base.Map(x => x.Observacoes, "observacoes");
            base.References(x => x.Filial, "id_filial").Not.Nullable();
            base.References(x => x.Usuario_Cadastro, "id_usuario_cadastro").Not.Nullable();
            base.References(x => x.Entidade_Cliente, "id_entidade_cliente");
            base.References(x => x.Usuario_Cancelamento, "id_usuario_cancelamento");
            base.HasMany(x => x.ItensPreVenda).KeyColumn("id_pre_venda").Inverse().Cascade.AllDeleteOrphan();
        }
    }
}
