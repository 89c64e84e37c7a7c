/*
 * Lists one swap option for a combo item, pointing to a family, a hierarchy node or a product.
 */
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Entidades.Food
{
    public class FOD_Produto_Combo_Troca_Food : IEntidade
    {
        public virtual int Id_Produto_Combo_Troca_Food { get; set; }

        public virtual FOD_Produto_Combo_Food Produto_Combo { get; set; }

        public virtual FOD_Familia_Produto Familia { get; set; }

        public virtual LGT_Hierarquia_Produto Hierarquia { get; set; }

        public virtual LGT_Produto Produto { get; set; }

        /// <summary>
        /// A raw short code. The class does not tie it to which of the three references is filled.
        /// </summary>
        public virtual short Tipo_Trocar_Por { get; set; }

    }
}
