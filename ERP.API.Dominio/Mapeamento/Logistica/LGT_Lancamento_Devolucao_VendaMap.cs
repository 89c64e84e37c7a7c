/*
 * Maps LGT_Lancamento_Devolucao_Venda to lancamento_devolucao_venda. The mapping has a
 * database-generated key, a required timestamp, operation and history text, and an optional value.
 * It also links each row to a returned sale, a user, and an optional reversal reference.
 */
using ERP.API.Dominio.Entidades;
using ERP.API.Dominio.Entidades.Logistica;
using static ERP.API.Dominio.Enumerados;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    #region Classe: LGT_Lancamento_Devolucao_VendaMap

    /// <summary>
    /// Classe de mapeamento do NHibernate com o FluentNhibernate para a classe <see cref="LGT_Lancamento_Devolucao_Venda" />.
    /// </summary>
    public class LGT_Lancamento_Devolucao_VendaMap : ClassMap<LGT_Lancamento_Devolucao_Venda>
    {
        #region Construtores

        /// <summary>
        /// Cria uma nova instância da classe <see cref="LGT_Lancamento_Devolucao_VendaMap" />.
        /// </summary>
        public LGT_Lancamento_Devolucao_VendaMap() : base()
        {
            #region Tabela

            Table("lancamento_devolucao_venda");

            #endregion Tabela

            #region Mapeamento

            Id(x => x.Id_Lancamento_Devolucao_Venda, "id_lancamento_devolucao_venda").GeneratedBy.Native();
            Map(x => x.Data_Hora_Lancamento, "data_hora_lancamento").Not.Nullable();
            // CustomType with the enum type stores the operation as its numeric value instead of
            // the name, which Fluent NHibernate would store by default.
            Map(x => x.Operacao, "operacao").CustomType<OperacaoDevolucaoVenda>().Not.Nullable();
            // Unlike the other mapped columns, this one lacks Not.Nullable, so an entry may have
            // no value.
            Map(x => x.Valor, "valor").Precision(12).Scale(2);
            Map(x => x.Historico, "historico").Length(40).Not.Nullable();

            #endregion Mapeamento

            #region Relacionamentos

            // This is a nullable many-to-one, so id_lancamento_referencia_estorno may be empty.
            References(x => x.Lancamento_Referencia_Estorno, "id_lancamento_referencia_estorno");
            References(x => x.Devolucao_Venda, "id_devolucao_venda").Not.Nullable();
            References(x => x.Usuario_Lancamento, "id_usuario_lancamento").Not.Nullable();

            #endregion Relacionamentos
        }

        #endregion Construtores
    }

    #endregion Classe: LGT_Lancamento_Devolucao_VendaMap
}
