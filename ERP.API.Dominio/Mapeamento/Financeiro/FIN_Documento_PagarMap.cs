/*
 * Maps payable documents to documento_pagar, with their amounts, due and settlement dates,
 * approval and commitment flags, and a user reference for each step. Required columns cover the
 * registration, issue and due dates, value, balance, document number, type, person, branch,
 * registering user and cost centre. Postings hang off the document as a child collection that
 * NHibernate saves and deletes along with it.
 */
using ERP.API.Dominio.Entidades.Financeiro;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Financeiro
{
    public class FIN_Documento_PagarMap : ClassMap<FIN_Documento_Pagar>
    {
        public FIN_Documento_PagarMap()
        {
            Table("documento_pagar");

            Id(x => x.Id_Documento_Pagar, "id_documento_pagar").GeneratedBy.Native();

            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
            Map(x => x.Data_Emissao, "data_emissao").Not.Nullable();
            Map(x => x.Data_Vencimento, "data_vencimento").Not.Nullable();
            Map(x => x.Data_Vencimento_Original, "data_vencimento_original").Not.Nullable();
            Map(x => x.Data_Quitacao, "data_quitacao");
            Map(x => x.Data_Hora_Estorno, "data_hora_estorno");
            // Precision 12 with scale 2 allows ten integer digits and two decimals, so values go
            // up to 9999999999.99; Saldo below has the same shape.
            Map(x => x.Valor, "valor").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Saldo, "saldo").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Situacao, "situacao").Not.Nullable();
            Map(x => x.Autorizado, "autorizado").Not.Nullable();
            Map(x => x.Data_Hora_Autorizacao, "data_hora_autorizacao");
            Map(x => x.Compromisso, "compromisso").Not.Nullable();
            Map(x => x.Data_Hora_Compromisso, "data_hora_compromisso");
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            Map(x => x.Numero_Documento_Pagar, "numero_documento_pagar").Length(30).Not.Nullable();
            Map(x => x.Id_Importacao, "id_importacao").Length(100);
            Map(x => x.Observacao, "Observacao").Length(500);

            References(x => x.Tipo_Documento_Financeiro, "id_tipo_documento_financeiro").Not.Nullable();
            References(x => x.Pessoa, "id_entidade").Not.Nullable();
            References(x => x.Filial_Geracao, "id_filial_geracao").Not.Nullable();
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro").Not.Nullable();
            // The users for settlement, reversal, approval, commitment and change stay nullable,
            // like their matching date columns, so a document can be saved before any of those
            // steps happens.
            References(x => x.Usuario_Quitacao, "id_usuario_quitacao");
            References(x => x.Usuario_Estorno, "id_usuario_estorno");
            References(x => x.Usuario_Autorizacao, "id_usuario_autorizacao");
            References(x => x.Usuario_Compromisso, "id_usuario_compromisso");
            References(x => x.Usuario_Alteracao, "id_usuario_alteracao");
            References(x => x.Centro_Custo, "id_centro_custo").Not.Nullable();
            References(x => x.Conta, "id_conta");

            // Inverse means the foreign key is written from each posting's own reference to the
            // document, so that reference must be set on the child. AllDeleteOrphan saves, updates
            // and deletes postings together with the document and also deletes any posting removed
            // from the collection. LazyLoad fetches the postings on first access.
            HasMany(x => x.LancamentosDocPagar).KeyColumn("id_documento_pagar").Cascade.AllDeleteOrphan().Inverse().LazyLoad();
        }
    }
}
