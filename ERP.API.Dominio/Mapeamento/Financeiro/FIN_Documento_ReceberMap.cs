/*
 * Maps receivable documents to documento_receber, with value, balance, due and settlement dates,
 * boleto fields, and optional links to a service order, carne, comanda, comanda payment,
 * commission lot and package payment. Required columns cover the registration, issue and due
 * dates, value, balance, situation, number, person, registering user, document type and generating
 * branch. Postings form a child collection that is saved and deleted along with the document.
 */
using ERP.API.Dominio.Entidades.Financeiro;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Financeiro
{
    public class FIN_Documento_ReceberMap : ClassMap<FIN_Documento_Receber>
    {
        public FIN_Documento_ReceberMap()
        {
            Table("documento_receber");

            Id(x => x.Id_Documento_Receber, "id_documento_receber").GeneratedBy.Native();

            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
            Map(x => x.Data_Emissao, "data_emissao").Not.Nullable();
            Map(x => x.Data_Vencimento, "data_vencimento").Not.Nullable();
            Map(x => x.Data_Vencimento_Original, "data_vencimento_original").Not.Nullable();
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            Map(x => x.Data_Quitacao, "data_quitacao");
            Map(x => x.Data_Hora_Estorno, "data_hora_estorno");
            // This uses the same 12,2 decimal shape as the payable mapping, so the maximum is
            // 9999999999.99; Saldo matches it.
            Map(x => x.Valor, "valor").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Saldo, "saldo").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Situacao, "situacao").Not.Nullable();
            Map(x => x.Numero_Documento_Receber, "numero_documento_receber").Length(30).Not.Nullable();
            Map(x => x.Codbarra_Carne, "codbarra_carne").Length(20);
            Map(x => x.Tem_Boleto, "tem_boleto");
            Map(x => x.Codigo_Importacao, "codigo_importacao").Length(200);
            Map(x => x.Observacao, "Observacao").Length(500);
            Map(x => x.NossoNumero, "nosso_numero").Length(100);
            Map(x => x.Situacao_Boleto, "situacao_boleto");
            Map(x => x.Quitacao_Automatica, "quitacao_automatica");

            References(x => x.Pessoa, "id_entidade").Not.Nullable();
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro").Not.Nullable();
            References(x => x.Usuario_Alteracao, "id_usuario_alteracao");
            References(x => x.Usuario_Quitacao, "id_usuario_quitacao");
            References(x => x.Usuario_Estorno, "id_usuario_estorno");
            References(x => x.Ordem_Servico, "id_ordem_servico");
            // Joins through id_carne to the table mapped in FIN_CarneMap and is nullable, so a
            // receivable need not belong to a carne.
            References(x => x.Carne, "id_carne");
            References(x => x.Conta, "id_conta");
            References(x => x.Tipo_Documento_Financeiro, "id_tipo_documento_financeiro").Not.Nullable();
            References(x => x.Filial_Geracao, "id_filial_geracao").Not.Nullable();
            References(x => x.Comanda, "id_comanda");
            References(x => x.Comanda_Forma_Pgto, "id_comanda_forma_pagamento");
            References(x => x.Lote_Comissao, "id_lote_comissao");
            References(x => x.Pacote_Entidade_Forma_Pgto, "id_pacote_entidade_forma_pgto");

            // Unlike the payable mapping, this collection makes no LazyLoad call and keeps
            // NHibernate's default fetching. Inverse still puts the foreign key write on each
            // posting's reference, and AllDeleteOrphan deletes postings that are removed from the
            // collection.
            HasMany(x => x.LancamentosDocReceber).KeyColumn("id_documento_receber").Cascade.AllDeleteOrphan().Inverse();
        }
    }
}
