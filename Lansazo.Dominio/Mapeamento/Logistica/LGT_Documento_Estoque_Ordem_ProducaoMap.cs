/*
 * Maps LGT_Documento_Estoque_Ordem_Producao to a link table whose only columns are its two foreign
 * keys.
 */
using Lansazo.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    /// <summary>
    /// Mapeamento da classe LGT_Documento_Estoque_Ordem_Producao.
    /// </summary>
    public class LGT_Documento_Estoque_Ordem_ProducaoMap : ClassMap<LGT_Documento_Estoque_Ordem_Producao>
    {
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public LGT_Documento_Estoque_Ordem_ProducaoMap()
        {
            Table("documento_estoque_ordem_producao");

            // The pair of references forms the key, so each document and order pair is stored
            // once. NHibernate needs composite-key entities to override Equals and GetHashCode.
            CompositeId().KeyReference(x => x.Documento_Estoque, "id_documento_estoque").KeyReference(x => x.Ordem_Producao, "id_ordem_producao");
        }
    }
}
