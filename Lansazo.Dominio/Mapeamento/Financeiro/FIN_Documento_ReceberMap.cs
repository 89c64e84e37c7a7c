/*
 * Maps the FIN_Documento_Receber entity onto the documento_receber table with FluentNHibernate,
 * pairing each property with its column and fixing lengths, decimal precision and which columns
 * may hold nulls. Plain columns come first, then many-to-one foreign keys, then the one-to-many
 * collection of postings. That collection's foreign key is owned by the posting side, mapped in
 * FIN_Lancamento_Documento_ReceberMap. The constructor only records this configuration, and
 * NHibernate reads it when the mappings are built.
 */
using System;
using Lansazo.Dominio.Entidades.Financeiro;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.OrdemServico;

namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    public class FIN_Documento_ReceberMap:ClassMap<FIN_Documento_Receber>
    {
        public FIN_Documento_ReceberMap()
        {
            Table("documento_receber");
            // Native lets the database dialect pick the key generator, such as identity or
            // sequence, so the id comes from the database and not from application code.
            Id(x => x.Id_Documento_Receber).Column("id_documento_receber").GeneratedBy.Native();
            Map(x => x.Data_Hora_Cadastro).Column("data_hora_cadastro").Not.Nullable();
            Map(x => x.Data_Emissao).Column("data_emissao").Not.Nullable();
            Map(x => x.Data_Vencimento).Column("data_vencimento").Not.Nullable();
            Map(x => x.Data_Vencimento_Original).Column("data_vencimento_original").Not.Nullable();
            Map(x => x.Data_Hora_Alteracao).Column("data_hora_alteracao");
            Map(x => x.Data_Quitacao).Column("data_quitacao");
            Map(x => x.Data_Hora_Estorno).Column("data_hora_estorno");
            Map(x => x.Data_Hora_Agrupamento).Column("data_hora_agrupamento");
            // Precision 12 with scale 2 allows ten digits before the decimal point and two after,
            // at most 9999999999.99. Valor, Saldo and Valor_Atualizado all share this shape.
            Map(x => x.Valor).Column("valor").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Saldo).Column("saldo").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Atualizado).Column("valor_atualizado").Precision(12).Scale(2);
            Map(x => x.Situacao).Column("situacao").Not.Nullable();
            // The document number is sized to 100 characters, and Not.Nullable means a document
            // cannot be saved without one.
            Map(x => x.Numero_Documento_Receber).Column("numero_documento_receber").Length(100).Not.Nullable();
            Map(x => x.Codbarra_Carne).Column("codbarra_carne").Length(20);
            Map(x => x.Tem_Boleto).Column("tem_boleto");
            Map(x => x.Codigo_Importacao).Column("codigo_importacao").Length(200);
            Map(x => x.Observacao).Column("Observacao").Length(500);
            Map(x => x.NossoNumero).Column("nosso_numero").Length(100);
            Map(x => x.Situacao_Boleto).Column("situacao_boleto");
            Map(x => x.Quitacao_Automatica).Column("quitacao_automatica");
            Map(x => x.Data_Envio_Email_Aviso_Vencimento).Column("data_envio_email_aviso_vencimento").Nullable();
            Map(x => x.Tipo_Ocorrencia).Column("tipo_ocorrencia");
            Map(x => x.CheckNum).Column("checknum");
            Map(x => x.FitId).Column("fitid");
            Map(x => x.Enviado).Column("enviado");
            
            // Each References maps a many-to-one through the named foreign-key column. The four
            // marked Not.Nullable (Entidade, Usuario_Cadastro, Tipo_Documento_Financeiro and
            // Filial_Geracao) must be set before saving, and the rest may stay empty.
            References(x => x.Entidade).Column("id_entidade").Not.Nullable();
            References(x => x.Usuario_Cadastro).Column("id_usuario_cadastro").Not.Nullable();
            References(x => x.Usuario_Alteracao).Column("id_usuario_alteracao");
            References(x => x.Usuario_Quitacao).Column("id_usuario_quitacao");
            References(x => x.Usuario_Estorno).Column("id_usuario_estorno");
            References(x => x.Ordem_Servico).Column("id_ordem_servico");
            References(x => x.Carne).Column("id_carne");
            References(x => x.Plano_De_Contas).Column("id_conta");
            References(x => x.Tipo_Documento_Financeiro).Column("id_tipo_documento_financeiro").Not.Nullable();
            References(x => x.Filial_Geracao).Column("id_filial_geracao").Not.Nullable();
            References(x => x.Comanda).Column("id_comanda");
            References(x => x.Comanda_Forma_Pgto).Column("id_comanda_forma_pagamento");
            References(x => x.Lote_Comissao).Column("id_lote_comissao");
            References(x => x.Pacote_Entidade_Forma_Pgto).Column("id_pacote_entidade_forma_pgto");
            References(x => x.Usuario_Agrupamento).Column("id_usuario_agrupamento");
            References(x => x.Documento_Receber_Agrupado).Column("id_documento_receber_agrupado");
            // The property name differs from its column, so hand-written SQL must use
            // id_centro_custo.
            References(x => x.Centro_Receita).Column("id_centro_custo");

            // Inverse leaves the id_documento_receber foreign key to each posting's own
            // Documento_Receber reference, so a posting added here must also point back to this
            // document. AllDeleteOrphan saves and deletes postings together with the document, and
            // deletes any posting removed from the collection.
            HasMany(x => x.LancamentosDocReceber).KeyColumn("id_documento_receber")
                        .Cascade.AllDeleteOrphan().Inverse();
        }
    }
}
