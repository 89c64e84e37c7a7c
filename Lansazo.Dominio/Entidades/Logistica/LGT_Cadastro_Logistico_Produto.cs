/*
 * Holds one logistics-unit setting for a product. It pairs a unit abbreviation and a product id
 * with a measurement unit, a multiplier and an inactive flag.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Cadastro_Logistico_Produto : IEntidade
    {
        #region Propriedades

        public virtual String Sigla_Unidade_Logistica { get; set; }

        public virtual Int32 Id_Produto { get; set; }

        public virtual LGT_Unidade_Medida UnidadeMedida { get; set; }

        public virtual Decimal Multiplicador { get; set; }

        public virtual Boolean Inativo { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// The hash XORs the product id hash with the unit abbreviation hash, so
        /// Sigla_Unidade_Logistica must be non-null or this call throws. Equals defers to the base
        /// class and does not compare these two fields.
        /// </summary>
        public override int GetHashCode()
        {
            return Id_Produto.GetHashCode() ^ Sigla_Unidade_Logistica.GetHashCode();
        }

        #endregion
    }
}
