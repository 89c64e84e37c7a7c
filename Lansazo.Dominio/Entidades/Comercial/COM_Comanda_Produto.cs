/*
 * Holds one product line of a COM_Comanda: product variation, barcode, quantity, unit value, gross
 * total, total discount and net total, plus stock address, observation and seller. All totals are
 * stored fields, and none is derived from quantity or unit value in this class.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Comanda_Produto : IEntidade
    {
        public virtual Int32 Id_Comanda_Produto { get; set; }
        public virtual COM_Comanda Comanda { get; set; }
        public virtual LGT_Produto_Variacao Produto_Variacao { get; set; }
        public virtual String Codigo_Barras { get; set; }
        public virtual Decimal Quantidade { get; set; }
        public virtual Decimal Valor_Unitario { get; set; }
        public virtual Decimal Valor_Total { get; set; }
        public virtual Decimal Valor_Desconto_Total { get; set; }
        public virtual Decimal Valor_Total_Liquido { get; set; }
        public virtual LGT_Endereco_Estoque Endereco_Estoque { get; set; }
        public virtual String Observacao { get; set; }
        public virtual PES_Entidade Entidade_Vendedor { get; set; }
    }
}
