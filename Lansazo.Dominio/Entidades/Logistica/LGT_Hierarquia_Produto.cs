/*
 * Defines one node of the product hierarchy, keyed by a string id, with Hierarquia_Produto_Pai
 * linking it to its parent node. Besides name and sequence it carries a printer, a sector, display
 * colours, an image, an import code, a part count and a service fee.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Food;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Hierarquia_Produto : IEntidade
    {
        #region Propriedades

        public virtual String Id_Hierarquia_Produto { get; set; }

        public virtual String Nome { get; set; }

        public virtual LGT_Hierarquia_Produto Hierarquia_Produto_Pai { get; set; }

        public virtual Int16 Sequencia { get; set; }

        public virtual SIS_Impressoras LocalImpressao { get; set; }

        public virtual Boolean Integrar { get; set; }

        public virtual String Cor_Padrao_Hierarquia { get; set; }
        public virtual String Cor_Padrao_Texto_Hierarquia { get; set; }
        public virtual String Codigo_Importacao { get; set; }
        public virtual Int32 Id_UmovME { get; set; }

        public virtual FOD_Setor Setor { get; set; }
        public virtual byte[] Imagem { get; set; }
        public virtual Int16 Quantidade_Partes { get; set; }
        public virtual Decimal Taxa_Servico { get; set; }    
        #endregion

        public virtual String NomeHierarquiaCompleto
        {
            get
            {
                // Joins id and name with a spaced dash; for example, id "01" and name "Drinks"
                // give "01 - Drinks", and a null part becomes empty text.
                return string.Format(@"{0} - {1}", this.Id_Hierarquia_Produto, this.Nome);
            }

        }
    }
}
