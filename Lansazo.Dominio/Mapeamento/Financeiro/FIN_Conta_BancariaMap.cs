/*
 * Maps bank accounts onto the conta_bancaria table. Agency, account, name and status fields are
 * required and sized, the PIX and Moderbank settings are optional, and every account must link to
 * a bank.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Financeiro;

namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    public class FIN_Conta_BancariaMap : ClassMap<FIN_Conta_Bancaria>
    {
        public FIN_Conta_BancariaMap()
        {
            this.Table("conta_bancaria");

            this.Id(x => x.Id_Conta_Bancaria, "id_conta_bancaria")
                .GeneratedBy.Native();

            // Not.Nullable makes NHibernate's nullability check fail a flush when these properties
            // are null, and it marks the columns NOT NULL in generated schema. Digito_Conta has
            // length 1, so it fits one character.
            this.Map(x => x.Codigo_Agencia, "codigo_agencia").Length(10).Not.Nullable();
            this.Map(x => x.Digito_Agencia, "digito_agencia").Length(2).Not.Nullable();
            this.Map(x => x.Codigo_Conta, "codigo_conta").Length(15).Not.Nullable();
            this.Map(x => x.Digito_Conta, "digito_conta").Length(1).Not.Nullable();
            this.Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            this.Map(x => x.Situacao, "situacao").Not.Nullable();
            this.Map(x => x.CNPJ_Agencia, "cnpj_agencia").Nullable();
            this.Map(x => x.Posto, "posto").Nullable();
            this.Map(x => x.Utilizar_Moderbank, "utilizar_moderbank");
            this.Map(x => x.Ultimo_Arquivo_Remessa, "ultimo_arquivo_remessa");
            this.Map(x => x.Codigo_Moderbank, "codigo_moderbank");
            // Precision 11 with scale 2 caps both PIX fee columns at 999999999.99.
            this.Map(x => x.Taxa_Pix_Precentual, "taxa_pix_percentual").Precision(11).Scale(2);
            this.Map(x => x.Taxa_Pix_Valor, "taxa_pix_valor").Precision(11).Scale(2);
            // The column name differs from the property name, so it must be kept in step by hand.
            this.Map(x => x.Situacao_Moderbank, "situacao_conta_moderbank");
            this.Map(x => x.Codigo_Interno_Moderbank, "codigo_interno_moderbank");
            this.Map(x => x.Chave_Pix, "chave_pix");

            // The bank link is required and the branch link is optional.
            this.References(x => x.Banco, "id_banco").Not.Nullable();
            this.References(x => x.Filial, "id_filial");
        }

    }
}
