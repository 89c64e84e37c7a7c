/*
 * Models a service order with its objects, services and items, and a client link plus copied
 * contact details. It stores category, status, priority and waiting flags, and audit users and
 * times for creation, change, completion and cancellation. It also holds delivery state and links
 * to a goods invoice, a service invoice, a stock document and a branch. The constructor starts the
 * three child lists empty so a new order can be filled without null checks.
 */
using System;
using System.Collections.Generic;

namespace ERP.API.Dominio.Entidades.OrdemServico
{
	/// <summary>
	/// Objeto que representa a tabela [ORS_ORDEM_SERVICO]
	/// </summary>
	public class ORS_Ordem_Servico : IEntidade
	{
		/// <summary>
		/// Assigning null to any of these lists later removes that guarantee for callers that
		/// iterate them.
		/// </summary>
		public ORS_Ordem_Servico()
		{
            ObjetosOrdemServico = new List<ORS_Objeto_Ordem_Servico>();
			ServicosOrdemServico = new List<ORS_Servico_Ordem_Servico>();
            ItensOrdemServico = new List<ORS_Item_Ordem_Servico>();
		}

        public virtual IList<ORS_Objeto_Ordem_Servico> ObjetosOrdemServico { get; set; }

        public virtual IList<ORS_Servico_Ordem_Servico> ServicosOrdemServico { get; set; }

        public virtual IList<ORS_Item_Ordem_Servico> ItensOrdemServico { get; set; }

		public virtual Int32 Id_Ordem_Servico { get; set; }

		public virtual Dominio.Entidades.Pessoas.PES_Pessoa Entidade_Cliente { get; set; }

		/// <summary>
		/// Name, phones and email are stored on the order next to Entidade_Cliente, so they can
		/// differ from the linked person's current data.
		/// </summary>
		public virtual String Nome_Cliente { get; set; }

		public virtual String Fone_Ddd_Cliente { get; set; }

		public virtual String Fone_Numero_Cliente { get; set; }

		public virtual String Celular_Ddd_Cliente { get; set; }

		public virtual String Celular_Numero_Cliente { get; set; }

		public virtual String Email_Cliente { get; set; }

		public virtual ORS_Categoria_Ordem_Servico Categoria_Ordem_Servico { get; set; }

		public virtual Int16 Situacao { get; set; }

		public virtual Int16 Prioridade { get; set; }

		public virtual Boolean Aguardando_Material { get; set; }

		public virtual Boolean Aguardando_Aprovacao_Orcamento { get; set; }

		public virtual SIS_Usuario Usuario_Cadastro { get; set; }

		public virtual DateTime Data_Hora_Cadastro { get; set; }

		public virtual DateTime? Data_Hora_Emissao { get; set; }

		/// <summary>
		/// Data_Hora_Previsao is non-nullable while the emission, completion, cancellation and
		/// delivery times are nullable. An unset forecast therefore reads as DateTime.MinValue
		/// rather than null.
		/// </summary>
		public virtual DateTime Data_Hora_Previsao { get; set; }

		public virtual SIS_Usuario Usuario_Alteracao { get; set; }

		public virtual DateTime? Data_Hora_Alteracao { get; set; }

		public virtual SIS_Usuario Usuario_Finalizacao { get; set; }

		public virtual DateTime? Data_Hora_Finalizacao { get; set; }

		public virtual SIS_Usuario Usuario_Cancelamento { get; set; }

		public virtual DateTime? Data_Hora_Cancelamento { get; set; }

		public virtual Boolean? Situacao_Entrega { get; set; }

		public virtual DateTime? Data_Hora_Entrega { get; set; }

		public virtual Boolean? Tem_Doc_Receber { get; set; }

		public virtual Dominio.Entidades.Fiscal.FIS_Nota_Fiscal Nota_Fiscal { get; set; }

		/// <summary>
		/// Id_Local_Estoque and Id_Grs_Nfse are bare ids, while the invoices, stock document and
		/// branch are object references.
		/// </summary>
		public virtual Int16? Id_Local_Estoque { get; set; }

        public virtual Int32? Id_Grs_Nfse { get; set; }

        public virtual FIL_Filial Filial { get; set; }

        public virtual Dominio.Entidades.Fiscal.FIS_Nota_Fiscal_Servico Nota_Servico { get; set; }

        public virtual Dominio.Entidades.Logistica.LGT_Documento_Estoque Documento_Estoque { get; set; }
    }
}
