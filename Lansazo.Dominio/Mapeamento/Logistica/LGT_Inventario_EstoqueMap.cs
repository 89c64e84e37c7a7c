/*
 * Maps a stock inventory session to the inventario_estoque table, with its start and end times,
 * status, and the users who opened and closed it. Its stock location is joined through two
 * columns, and the entry and exit records are optional links.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Inventario_EstoqueMap : ClassMap<LGT_Inventario_Estoque>
    {
        public LGT_Inventario_EstoqueMap()
        {
            Table("inventario_estoque");
            Id(x => x.Id_Inventario_Estoque, "id_inventario_estoque").GeneratedBy.Native();

            Map(x => x.Tipo_Operacao,           "tipo_operacao");
            Map(x => x.Historico,               "historico").Length(40);
            Map(x => x.Observacao,              "observacao").Length(256);
            Map(x => x.Data_Hora_Inicio,        "data_hora_inicio");
            Map(x => x.Data_Hora_Termino,       "data_hora_termino");
            Map(x => x.Situacao,                "situacao");

            // The location is keyed by filial plus local id, so both columns together must match
            // the referenced entity's composite key.
            References(x => x.Local_Estoque).Columns("id_filial", "id_local_estoque").Not.Nullable();
            // These four references carry no Not.Nullable, so a session row may exist without
            // them.
            References(x => x.Cme_Entrada,      "id_cme_entrada");
            References(x => x.Cme_Saida,        "id_cme_saida");
            References(x => x.Usuario_Inicio,   "id_usuario_inicio");
            References(x => x.Usuario_Conclusao, "id_usuario_conclusao");
        }
    }
}
