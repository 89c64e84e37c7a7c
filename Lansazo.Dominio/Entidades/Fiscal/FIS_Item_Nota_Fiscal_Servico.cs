/*
 * Persistent line of a service fiscal note: the service, municipal and LC service codes,
 * description, place of taxation, taxable unit, quantity, unit price, gross and net values,
 * discount and deduction, then per-tax groups for ISS, INSS, IR, COFINS, CSLL, PIS/PASEP and
 * ISSST, plus an approximate tax total and a technician user.
 */
#region

using Lansazo.Dominio.Entidades.OrdemServico;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;

#endregion //using

namespace Lansazo.Dominio.Entidades.Fiscal
{
	public class FIS_Item_Nota_Fiscal_Servico : IEntidade
	{
		#region Propriedades

		public virtual int Id_Item_Nota_Fiscal_Servico { get; set; }
		public virtual FIS_Nota_Fiscal_Servico Nota_Fiscal_Servico { get; set; }
		public virtual ORS_Servico Servico { get; set; }
		public virtual string Cod_Municipal_Servico { get; set; }
		public virtual string Cod_Servico_LC { get; set; }
		public virtual string Desc_Servico { get; set; }
		public virtual string Cod_Ibge_Local_Tributacao { get; set; }
		public virtual string Tipo_Local_Tributacao { get; set; }
		public virtual string Unidade_Trib { get; set; }
		public virtual decimal Qtd_Trib { get; set; }
		public virtual decimal Valor_Uni { get; set; }
		public virtual decimal Valor_Total_Bruto { get; set; }
		public virtual decimal Valor_Servico { get; set; }
		public virtual decimal Valor_Desconto { get; set; }
		public virtual decimal Valor_Deducao { get; set; }
		/// <summary>
		/// Across the tax groups, bases and percentages are mostly nullable while computed values
		/// are plain decimals, so a missing base reads as null but a missing value reads as zero.
		/// </summary>
		public virtual short? Id_Situacao_Tributaria_Issqn { get; set; }
		public virtual decimal? Valor_Bciss { get; set; }
		public virtual decimal? Perc_Iss { get; set; }
		public virtual decimal Valor_Iss { get; set; }
		/// <summary>
		/// Aliquiota_Iss is a nullable column separate from Perc_Iss; nothing in this class ties
		/// the two together.
		/// </summary>
		public virtual decimal? Aliquiota_Iss { get; set; }
		public virtual decimal? Valor_Bcinss { get; set; }
		public virtual decimal? Perc_Ret_Inss { get; set; }
		public virtual decimal Valor_Ret_Inss { get; set; }
		public virtual decimal Valor_Reducao_Bc_Iss { get; set; }
		public virtual decimal? Valor_Bcretir { get; set; }
		public virtual decimal? Perc_Retencao_Ir { get; set; }
		public virtual decimal Valor_Retencao_Ir { get; set; }
		/// <summary>
		/// COFINS and PIS hold their tax situation as entity references, whereas ISSQN holds only a
		/// nullable id.
		/// </summary>
		public virtual FIS_Situacao_Tributaria_Cofins Situacao_Tributaria_Cofins { get; set; }
		public virtual decimal? Valor_Bc_Cofins { get; set; }
		public virtual decimal? Perc_Retencao_Cofins { get; set; }
		public virtual decimal Valor_Retencao_Cofins { get; set; }
		public virtual decimal? Valor_Bc_Csll { get; set; }
		public virtual decimal? Perc_Retencao_Csll { get; set; }
		public virtual decimal Valor_Retencao_Csll { get; set; }
		public virtual FIS_Situacao_Tributaria_Pis Situacao_Tributaria_Pis { get; set; }
		public virtual decimal? Valor_Bc_Pispasep { get; set; }
		public virtual decimal? Perc_Retencao_Pispasep { get; set; }
		public virtual decimal Valor_Retencao_Pispasep { get; set; }
		public virtual decimal? Total_Aprox_Tributos { get; set; }
		/// <summary>
		/// Valor_Retencao_Bc_Cst and Valor_Bc_Cst are non-nullable, so they are zero on a new
		/// instance.
		/// </summary>
		public virtual decimal Valor_Retencao_Bc_Cst { get; set; }
		public virtual decimal Valor_Bc_Cst { get; set; }
		public virtual decimal? Perc_ISSST { get; set; }
		public virtual decimal Valor_ISSST { get; set; }
		public virtual decimal Valor_Reducao_Bc_ISSST { get; set; }
		public virtual decimal Valor_Bc_ISSST { get; set; }
		public virtual decimal Valor_Retencao_Iss { get; set; }
		public virtual SIS_Usuario Usuario_Tecnico { get; set; }

		#endregion //Propriedades
	}
}
