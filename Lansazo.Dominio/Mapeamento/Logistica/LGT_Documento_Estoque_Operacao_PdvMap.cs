/*
 * Maps a link table that pairs a stock document id with a PDV operation id.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;


namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Documento_Estoque_Operacao_PdvMap : ClassMap<LGT_Documento_Estoque_Operacao_Pdv>
    {
        public LGT_Documento_Estoque_Operacao_PdvMap()
        {
            Table("documento_estoque_operacao_pdv");

            // KeyProperty holds plain values, so no join to the document or operation is made;
            // each pair may appear only once.
            CompositeId().
              KeyProperty(x => x.Id_Documento_Estoque, "id_documento_estoque").
              KeyProperty(x => x.Id_Operacao, "id_operacao");
            
        }


    }
}
