/*
 * Holds one line of a pre-sale as a persisted entity. It carries the product variation, primary
 * and secondary quantities with their unit abbreviations, and gross and net unit prices with the
 * net total. It also records the seller and the user who granted a discount, plus flags for
 * cancellation, printing and delivery and a comanda item status. Related records are held as
 * object references, not numeric ids, and the class has no logic of its own.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Item_Pre_Venda : IEntidade
    {
        public virtual int Id_Item_Pre_Venda { get; set; }
        public virtual COM_Pre_Venda Pre_Venda { get; set; }
        public virtual LGT_Produto_Variacao Produto_Variacao { get; set; }
        /// <summary>
        /// Id_Variacao is kept as a separate Int16 next to the Produto_Variacao reference.
        /// </summary>
        public virtual Int16 Id_Variacao { get; set; }
        public virtual String Codigo_Sinonimo { get; set; }
        public virtual String Sigla_Unidade_Logistica_Secundaria { get; set; }
        public virtual Decimal Quantidade_Secundaria { get; set; }
        public virtual String Sigla_Unidade_Logistica { get; set; }
        public virtual Decimal Quantidade_Primaria { get; set; }
        public virtual Decimal Valor_Unitario_Bruto { get; set; }
        public virtual Decimal Valor_Unitario_Liquido { get; set; }
        public virtual Decimal Valor_Total_Liquido { get; set; }
        public virtual SIS_Usuario Usuario_Vendedor { get; set; }
        /// <summary>
        /// Nullable, like Id_Promocao below; null means no discount reason is recorded.
        /// </summary>
        public virtual Int16? Id_Motivo_Desconto { get; set; }
        public virtual SIS_Usuario Usuario_Desconto { get; set; }
        public virtual String Numero_Serie { get; set; }
        public virtual Int16? Id_Promocao { get; set; }
        public virtual Boolean Cancelado { get; set; }
        public virtual String Data_Controle_Restaurante { get; set; }
        public virtual String Nome_Completo_Item { get; set; }
        public virtual Boolean Imprimir { get; set; }
        public virtual Boolean Entregue { get; set; }
        public virtual Enumerados.SituacaoItemComanda Situacao { get; set; }
        public virtual String Observacoes { get; set; }
    }
}
