/*
 * Links a product to a fiscal group and to a FIS_Imendes_Regra_Fiscal rule, with Prod_Ean kept as
 * text.
 */
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Imendes_Produto_Grupo : IEntidade
    {
        public virtual int Id_Produto_Grupo { get; set; }

        public virtual LGT_Produto Produto { get; set; }

        public virtual FIS_Imendes_Grupo_Fiscal Grupo { get; set; }

        public virtual string Prod_Ean { get; set; }

        public virtual FIS_Imendes_Regra_Fiscal Regra { get; set; }
    }
}
