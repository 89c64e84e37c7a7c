/*
 * Lot and expiry record for a product in one branch. It holds the lot number, the entry, expiry
 * and manufacture dates, an aggregation code, a quantity and the incoming fiscal note.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Lote_Validade : IEntidade
    {
        public virtual int Id_Produto_Lote_Validade { get; set; }

        public virtual LGT_Produto Produto { get; set; }

        public virtual PES_Filial Filial { get; set; }

        public virtual FIS_Nota_Fiscal Nota_Fiscal_Entrada { get; set; }

        /// <summary>
        /// A nullable id stored separately from the Nota_Fiscal_Entrada reference.
        /// </summary>
        public virtual int? Id_Nfe { get; set; }

        public virtual string Numero_Lote { get; set; }

        public virtual DateTime? Data_Entrada { get; set; }

        public virtual DateTime? Data_Validade { get; set; }

        public virtual DateTime? Data_Fabricacao { get; set; }

        public virtual string Codigo_Agregacao { get; set; }

        public virtual decimal Quantidade { get; set; }
    }
}
