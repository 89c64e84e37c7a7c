using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Entidades
{
	/// <summary>
	/// All members are virtual so NHibernate can build lazy-loading proxies for this entity.
	/// </summary>
	public class COM_Pedido_Venda_Observacoes
	{
		public virtual int Id_Pedido_Venda_Observacoes { get; set; }

		/// <summary>
		/// Pedido da observacao.
		/// </summary>
		public virtual COM_Pedido_Venda Pedido_Venda { get; set; }

		/// <summary>
		/// Descricao da observacao do item.
		/// </summary>
		public virtual string Descricao_Item_Observacao { get; set; }

		/// <summary>
		/// Descricao da observacao do pedido.
		/// </summary>
		public virtual string Descricao_Observacao_Pedido { get; set; }
	}
	
}
