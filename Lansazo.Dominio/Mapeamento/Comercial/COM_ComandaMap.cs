/*
 * Maps COM_Comanda onto the comanda table; unlike the caixa maps, this mapping declares no column
 * or reference as not null, and each of its seven many-to-one references loads through its own
 * foreign key column.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_ComandaMap : ClassMap<COM_Comanda>
    {
        public COM_ComandaMap()
        {
            Table("comanda");
            Id(x => x.Id_Comanda, "id_comanda").GeneratedBy.Native();
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro");
            Map(x => x.Data_Hora_Finalizacao, "data_hora_finalizacao");
            Map(x => x.Data_Hora_Cancelamento, "data_hora_cancelamento");
            Map(x => x.Data_Comanda, "data_comanda");
            Map(x => x.Situacao, "situacao");
            // Decimal with 12 digits, 2 of them after the point, so the largest storable total is
            // 9999999999.99.
            Map(x => x.ValorTotal, "valor_total").Precision(12).Scale(2);
            Map(x => x.Codigo, "codigo").Length(50);
            // Mapped to a text SQL type, so unlike the Length-limited codigo column it has no
            // 50-character cap.
            Map(x => x.Observacoes, "observacoes").CustomSqlType("text");

            References(x => x.Entidade_Cliente, "id_entidade_cliente");
            References(x => x.Filial, "id_filial");
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro");
            References(x => x.Usuario_Finalizacao, "id_usuario_finalizacao");
            References(x => x.Usuario_Cancelamento, "id_usuario_cancelamento");
            References(x => x.Nota_Fiscal, "id_nota_fiscal");
            References(x => x.Nota_Fiscal_Servico, "id_nota_fiscal_servico");
        }
    }
}
