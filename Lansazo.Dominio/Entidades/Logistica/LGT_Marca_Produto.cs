/*
 * Holds a product brand with its name, own-brand flag, optional brand code and online-store id.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Marca_Produto : IEntidade
    {
        #region Propriedades

        public virtual Int16 Id_Marca_Produto { get; set; }

        public virtual String Nome { get; set; }

        public virtual Boolean Marca_Propria { get; set; }
        public virtual Int16? Cod_Marca { get; set; }

        public virtual Int32 Id_Loja_Virtual { get; set; }

        #endregion

        /// <summary>
        /// Returns the brand name for display, falling back to the base ToString when Nome is null
        /// or empty.
        /// </summary>
        public override string ToString()
        {
            if(!string.IsNullOrEmpty( this.Nome))
            {
                return this.Nome;
            }
            else
            {
                return base.ToString();
            }
        }                
    }
}
