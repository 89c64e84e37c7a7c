/*
 * Maps credit vouchers to vale_credito. Each voucher has a native-generated key, a code, a valor
 * and a saldo with two decimal places, and must belong to a person through id_entidade. The
 * registering user and filial are optional references.
 */
using ERP.API.Dominio.Entidades.Pessoas;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Pessoas

{
    public class PES_Vale_CreditoMap : ClassMap<PES_Vale_Credito>
    {
        public PES_Vale_CreditoMap()
        {
            Table("vale_credito");
            Id(x => x.Id_Vale, "id_vale_credito").GeneratedBy.Native();

            Map(x => x.Codigo, "codigo").Length(100);
            Map(x => x.Valor, "valor").Precision(12).Scale(2);
            Map(x => x.Saldo, "saldo").Precision(12).Scale(2);
            Map(x => x.Situacao, "situacao");
            Map(x => x.Data_Validade, "data_validade");
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro");

            References(x => x.Pessoa, "id_entidade").Not.Nullable();

            References(x => x.Usuario_Cadastro, "id_usuario_cadastro");
            References(x => x.Filial_Cadastro, "id_filial_cadastro");
        }
    }
}
