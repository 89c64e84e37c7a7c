/*
 * Associates a product with a PES_Uf state and the Fundo_Pobreza decimal that applies to that
 * pair, under its own integer id. The class holds data only.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Produto_Uf_Fundo_Pobreza : IEntidade
    {
        public virtual Int32 Id_Produto_Uf_Fundo_Pobreza { get; set; }

        public virtual LGT_Produto Produto { get; set; }

        public virtual PES_Uf Uf { get; set; }

        public virtual Decimal Fundo_Pobreza { get; set; }
    }
}
