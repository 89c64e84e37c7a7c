/*
 * Maps the comanda entity to the comanda table: a key, creation, finalization and cancellation
 * timestamps, a date, a status, a total, a code and notes, plus many-to-one links to a client, a
 * branch, three users and two kinds of invoice. Nothing here is marked Not.Nullable, so generated
 * schema leaves every column except the key nullable.
 */
namespace ERP.API.Dominio.Mapeamento.Comercial
{
    using FluentNHibernate.Mapping;
    using ERP.API.Dominio.Entidades.Comercial;

    public class COM_ComandaMap : ClassMap<COM_Comanda>
    {

        public COM_ComandaMap()
        {

            Table("comanda");

            // Native lets the database dialect choose between identity and sequence for the key.
            Id(x => x.Id_Comanda).Column("id_comanda").GeneratedBy.Native();

            Map(x => x.Data_Hora_Cadastro).Column("data_hora_cadastro");
            Map(x => x.Data_Hora_Finalizacao).Column("data_hora_finalizacao");
            Map(x => x.Data_Hora_Cancelamento).Column("data_hora_cancelamento");
            Map(x => x.Data_Comanda).Column("data_comanda");
            Map(x => x.Situacao).Column("situacao");
            // Precision 12 and scale 2 leave ten integer digits, so the largest total that fits is
            // 9999999999.99.
            Map(x => x.ValorTotal).Column("valor_total").Precision(12).Scale(2);
            Map(x => x.Codigo).Column("codigo").Length(50);
            Map(x => x.Observacoes).Column("observacoes").CustomSqlType("text");

            References(x => x.Entidade_Cliente).Column("id_entidade_cliente");
            References(x => x.Filial).Column("id_filial");
            References(x => x.Usuario_Cadastro).Column("id_usuario_cadastro");
            References(x => x.Usuario_Finalizacao).Column("id_usuario_finalizacao");
            References(x => x.Usuario_Cancelamento).Column("id_usuario_cancelamento");
            References(x => x.Nota_Fiscal).Column("id_nota_fiscal");
            References(x => x.Nota_Fiscal_Servico).Column("id_nota_fiscal_servico");
        }
    }
}
