/*
 * Maps payable documents onto the documento_pagar table. Registration, issue and due dates, value,
 * balance, status and the authorization and commitment flags are required. Settlement, reversal,
 * authorization, commitment and change timestamps are nullable, and each is paired with a nullable
 * user reference further down. The entries collection belongs to its child rows, which hold the
 * id_documento_pagar key, and saving or deleting a document cascades to them.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Financeiro;

namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    public class FIN_Documento_PagarMap : ClassMap<FIN_Documento_Pagar>
    {
        public FIN_Documento_PagarMap()
        {
            this.Table("documento_pagar");

            this.Id(x => x.Id_Documento_Pagar, "id_documento_pagar")
                .GeneratedBy.Native();

            this.Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
            this.Map(x => x.Data_Emissao, "data_emissao").Not.Nullable();
            this.Map(x => x.Data_Vencimento, "data_vencimento").Not.Nullable();
            // Both due-date columns are required, so Data_Vencimento_Original must be set as well
            // as Data_Vencimento before the first save.
            this.Map(x => x.Data_Vencimento_Original, "data_vencimento_original").Not.Nullable();
            this.Map(x => x.Data_Quitacao, "data_quitacao");
            this.Map(x => x.Data_Hora_Estorno, "data_hora_estorno");
            // Valor and Saldo share precision 12 and scale 2, which allows up to 9999999999.99 in
            // each.
            this.Map(x => x.Valor, "valor").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Saldo, "saldo").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Situacao, "situacao").Not.Nullable();
            this.Map(x => x.Autorizado, "autorizado").Not.Nullable();
            this.Map(x => x.Data_Hora_Autorizacao, "data_hora_autorizacao");
            this.Map(x => x.Compromisso, "compromisso").Not.Nullable();
            this.Map(x => x.Data_Hora_Compromisso, "data_hora_compromisso");
            this.Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            // The document number is required and limited to 100 characters.
            this.Map(x => x.Numero_Documento_Pagar, "numero_documento_pagar").Length(100).Not.Nullable();
            this.Map(x => x.Id_Importacao, "id_importacao").Length(100);
            this.Map(x => x.Observacao, "Observacao").Length(500);
            this.Map(x => x.Codigo_Importacao, "codigo_importacao").Length(200);
            this.Map(x => x.Tipo_Ocorrencia, "tipo_ocorrencia");
            this.Map(x => x.CheckNum, "checknum");
            this.Map(x => x.FitId, "fitid");

            // Type, entity, generating branch, registering user and cost center must be set on
            // every insert. The other user references may stay empty.
            this.References(x => x.Tipo_Documento_Financeiro, "id_tipo_documento_financeiro").Not.Nullable();
            this.References(x => x.Entidade, "id_entidade").Not.Nullable();
            this.References(x => x.Filial_Geracao, "id_filial_geracao").Not.Nullable();
            this.References(x => x.Usuario_Cadastro, "id_usuario_cadastro").Not.Nullable();
            this.References(x => x.Usuario_Quitacao, "id_usuario_quitacao");
            this.References(x => x.Usuario_Estorno, "id_usuario_estorno");
            this.References(x => x.Usuario_Autorizacao, "id_usuario_autorizacao");
            this.References(x => x.Usuario_Compromisso, "id_usuario_compromisso");
            this.References(x => x.Usuario_Alteracao, "id_usuario_alteracao");
            this.References(x => x.Centro_Custo, "id_centro_custo").Not.Nullable();
            // The chart-of-accounts reference uses the column id_conta, whose name differs from
            // the property, and it is optional.
            this.References(x => x.Plano_De_Contas, "id_conta");
            // Inverse means the entry side writes the id_documento_pagar key, so each entry must
            // reference its document before it is saved. AllDeleteOrphan saves and deletes entries
            // along with the document, and it also deletes an entry once it is removed from this
            // collection. LazyLoad defers loading until first access, which needs an open session.
            this.HasMany(x => x.LancamentosDocPagar).KeyColumn("id_documento_pagar").Cascade.AllDeleteOrphan().LazyLoad().Inverse();
        }
    }
}
