/*
 * Maps the entries posted against a credit voucher to vale_credito_lancamento. Each entry must
 * point to a voucher and to the user who posted it, and must carry a tipo_lancamento. The
 * finalizador and card operator are optional references.
 */
using ERP.API.Dominio.Entidades.Pessoas;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Pessoas
{
    public class PES_Vale_Credito_LancamentoMap : ClassMap<PES_Vale_Credito_Lancamento>
    {
        public PES_Vale_Credito_LancamentoMap()
        {
            Table("vale_credito_lancamento");
            Id(x => x.Id_Vale_Credito_Lancamento, "id_vale_credito_lancamento").GeneratedBy.Native();

            References(x => x.Vale_Credito, "id_vale_credito").Not.Nullable();
            References(x => x.Usuario_Lancamento, "id_usuario_lancamento").Not.Nullable();
            References(x => x.Finalizador, "id_finalizador");
            References(x => x.Operadora_Cartao, "id_operadora_cartao");

            Map(x => x.Data_Hora_Lancamento, "data_hora_lancamento");
            // Unlike the voucher's valor and saldo, this amount has no precision or scale set
            // here, so the mapped type's default applies.
            Map(x => x.Valor, "valor");
            Map(x => x.Historico, "historico");
            Map(x => x.Tipo_Lancamento, "tipo_lancamento").Not.Nullable();
        }
    }
}
