/*
 * Maps the inventario_estoque_documento link table. Each row pairs one inventory session with one
 * stock document, so a session can relate to many documents through separate rows.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Inventario_Estoque_DocumentoMap : ClassMap<LGT_Inventario_Estoque_Documento>
    {
        public LGT_Inventario_Estoque_DocumentoMap()
        {
            Table("inventario_estoque_documento");
            Id(x => x.Id_Inventario_Estoque_Documento, "id_inventario_estoque_documento").GeneratedBy.Native();

            References(x => x.Inventario_Estoque,   "id_inventario_estoque");
            // Neither reference is marked Not.Nullable.
            References(x => x.Documento_Estoque,    "id_documento_estoque");
        }
    }
}
