/*
 * Links a service to a service order as a line with quantity, unit value, total, discount,
 * surcharge and technician. It exposes the service's unit code and id through null-guarded
 * read-only properties.
 */
using System;

namespace ERP.API.Dominio.Entidades.OrdemServico
{
	/// <summary>
	/// Objeto que representa a tabela [ORS_SERVICO_ORDEM_SERVICO]
	/// </summary>
	public class ORS_Servico_Ordem_Servico : IEntidade
	{
		public virtual Int32 Id_Servico_Ordem_Servico { get; set; }

		public virtual ORS_Ordem_Servico Ordem_Servico { get; set; }

		public virtual ORS_Servico Servico { get; set; }

		public virtual Decimal Quantidade { get; set; }

		public virtual Decimal Valor_Unitario { get; set; }

		/// <summary>
		/// Valor_Total is stored, not computed here from Quantidade and Valor_Unitario.
		/// </summary>
		public virtual Decimal Valor_Total { get; set; }

		public virtual Decimal Valor_Desconto_Total { get; set; }

		public virtual Decimal Valor_Acrescimo_Total { get; set; }

		public virtual SIS_Usuario Usuario_Tecnico { get; set; }

        public virtual string SiglaUnidadeMedida
        {
            get
            {
                // Both Servico and its Unidade_Medida must be set to get a code. If either is
                // missing, the property returns an empty string rather than null.
                if (this.Servico != null && this.Servico.Unidade_Medida != null)
                {
                    return this.Servico.Unidade_Medida.Sigla;
                }
                return string.Empty;
            }
        }

        public virtual Int32 IdServico
        {
            get {
                // Returns 0 when no service is attached, so callers cannot tell a missing service
                // from one whose Id_Servico is 0.
                if (this.Servico != null)
                    return this.Servico.Id_Servico;

                return 0;
            }

        }
    }
}
