/*
 * Records one delivery entry for a COM_Pedido_Venda: the product variation, user, date and
 * quantity delivered, plus Sequencia and Indexador values that nothing here assigns.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;
using E = Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;
using NHibernate.Mapping;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Pedido_Venda_Historico_Entrega : IEntidade
    {

        public virtual int Id_Entrega_Pedido { get; set; }
        public virtual COM_Pedido_Venda Pedido { get; set; }
        public virtual short Sequencia { get; set; }
        public virtual LGT_Produto_Variacao Produto_Variacao { get; set; }
        public virtual E.SIS_Usuario Usuario_Entrega { get; set; }
        public virtual DateTime Data_Entrega { get; set; }
        public virtual decimal Quantidade_Entregue { get; set; }
        public virtual int Indexador { get; set; }
        /// <summary>
        /// Vehicle and driver are stored as a plain id and text copies rather than a PES_Veiculo
        /// reference, so later vehicle edits do not change this record.
        /// </summary>
        public virtual int Id_Veiculo { get; set; }
        public virtual string Descricao_Veiculo { get; set; }
        public virtual string Placa_Veiculo { get; set; }
        public virtual string Nome_Motorista { get; set; }
        public virtual string Observacao_Entrega { get; set; }
    }
}
