/*
 * Maps bank accounts to conta_bancaria, with required agency and account codes, their check
 * digits, a name and a situation, a required link to the bank and an optional link to a branch.
 */
using ERP.API.Dominio.Entidades.Financeiro;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Financeiro
{
    public class FIN_Conta_BancariaMap : ClassMap<FIN_Conta_Bancaria>
    {
        public FIN_Conta_BancariaMap()
        {
            Table("conta_bancaria");

            Id(x => x.Id_Conta_Bancaria, "id_conta_bancaria").GeneratedBy.Native();

            Map(x => x.Codigo_Agencia, "codigo_agencia").Length(10).Not.Nullable();
            Map(x => x.Digito_Agencia, "digito_agencia").Length(2).Not.Nullable();
            Map(x => x.Codigo_Conta, "codigo_conta").Length(15).Not.Nullable();
            // The account check digit holds one character, while the agency digit above allows
            // two.
            Map(x => x.Digito_Conta, "digito_conta").Length(1).Not.Nullable();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Situacao, "situacao").Not.Nullable();
            Map(x => x.CNPJ_Agencia, "cnpj_agencia").Nullable();
            Map(x => x.Posto, "posto").Nullable();
            // These three columns set neither Nullable nor Not.Nullable, so the mapping leaves
            // them nullable, as it does the branch reference below.
            Map(x => x.Utilizar_Moderbank, "utilizar_moderbank");
            Map(x => x.Ultimo_Arquivo_Remessa, "ultimo_arquivo_remessa");
            Map(x => x.Codigo_Moderbank, "codigo_moderbank");

            References(x => x.Banco, "id_banco").Not.Nullable();
            References(x => x.Filial, "id_filial");
        }
    }
}
