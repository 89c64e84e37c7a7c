/*
 * Persistent fiscal rule tied to a fiscal group for one state and CFOP, carrying classification
 * codes, CST or CSOSN, ICMS internal and interstate rates, base reductions, ST rate, IVA and
 * adjusted IVA, FCP, benefit code, deferral and exemption percentages, and three flags.
 */
#region

using Lansazo.Framework.Util;

#endregion //using

namespace Lansazo.Dominio.Entidades.Fiscal
{
	public class FIS_Imendes_Regra_Fiscal : IEntidade
	{
		public virtual int Id_Regra_Fiscal { get; set; }
		public virtual FIS_Imendes_Grupo_Fiscal Grupo_Fiscal { get; set; }
		public virtual string Uf { get; set; }
		public virtual string Cfop { get; set; }
		public virtual int Codigo_Carac_Trib { get; set; }
		public virtual int Finalidade { get; set; }
		public virtual string Codigo_Regra { get; set; }
		public virtual int Codigo_Excecao { get; set; }
		public virtual string Cfop_Carac_Trib { get; set; }
		/// <summary>
		/// Cst and Csosn are separate text columns; this class does not choose between them.
		/// </summary>
		public virtual string Cst { get; set; }
		public virtual string Csosn { get; set; }
		public virtual decimal Aliq_Icms_Interna { get; set; }
		public virtual decimal Aliq_Icms_Interestadual { get; set; }
		public virtual decimal Reducao_Bc_Icms { get; set; }
		public virtual decimal Reducao_Bc_Icms_St { get; set; }
		public virtual decimal Red_Bc_Icms_Interestadual { get; set; }
		public virtual decimal Aliq_Icms_st { get; set; }
		public virtual decimal Iva { get; set; }
		public virtual decimal Iva_Ajustado { get; set; }
		public virtual decimal Fcp { get; set; }
		public virtual string Codigo_Beneficio { get; set; }
		public virtual decimal Perc_Diferimento { get; set; }
		public virtual decimal Perc_Isencao { get; set; }
		/// <summary>
		/// Plain bools, so each of the three flags is false unless set.
		/// </summary>
		public virtual bool Antecipado { get; set; }
        public virtual bool Desonerado { get; set; }
        public virtual bool Isento { get; set; }
		
	}
}
