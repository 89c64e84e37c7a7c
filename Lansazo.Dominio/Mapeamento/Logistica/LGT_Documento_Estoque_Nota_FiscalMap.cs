/*
 * Maps a link table that ties a stock document to a nota fiscal and has no other columns.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;


namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Documento_Estoque_Nota_FiscalMap : ClassMap<LGT_Documento_Estoque_Nota_Fiscal>
    {
        public LGT_Documento_Estoque_Nota_FiscalMap()
        {
            Table("documento_estoque_nota_fiscal");

            // Each half of the key is a many-to-one reference, so loading a row brings the two
            // linked entities rather than raw ids.
            CompositeId()
               .KeyReference(x => x.Documento_Estoque, "id_documento_estoque")
               .KeyReference(x => x.Nota_Fiscal, "id_nota_fiscal");
        }


    }
}
