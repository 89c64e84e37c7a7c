/*
 * Maps an item code, as written in a supplier's XML, to a product variation, scoped by the
 * supplier entity, under an integer id. The class holds data only.
 */
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Vinculo_Item_Xml_Produto : IEntidade
    {
        public virtual int Id_Vinculo_Item_Xml_Produto { get; set; }

        public virtual string Codigo_Item_Xml { get; set; }

        public virtual LGT_Produto_Variacao ProdutoVariacao { get; set; }

        public virtual PES_Entidade Entidade_Fornecedor { get; set; }
    }
}
