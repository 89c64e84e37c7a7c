/*
 * Stores one fiscal group record with its classification codes as plain strings, and with PIS,
 * COFINS and IPI codes and rates. FIS_Imendes_Produto_Grupo links products to it.
 */
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Imendes_Grupo_Fiscal : IEntidade
    {
        public virtual int Id_Grupo_Fiscal { get; set; }

        public virtual string Codigo { get; set; }

        /// <summary>
        /// Ncm and Cest are kept as text here, whereas the classification entities hold a FIS_Ncm
        /// object.
        /// </summary>
        public virtual string Ncm { get; set; }

        public virtual string Cest { get; set; }

        public virtual string Lista { get; set; }

        public virtual string Tipo { get; set; }

        public virtual string Codigo_Anp { get; set; }

        public virtual bool Passivel_Pmc { get; set; }

        public virtual decimal Imposto_Importacao { get; set; }

        public virtual int Pis_Cofins_Cst_Entrada { get; set; }

        public virtual int Pis_Cofins_Cst_Saida { get; set; }

        /// <summary>
        /// Rates and reductions here are decimal, so fractions are kept, unlike the int rates of
        /// FIS_Classificacao_Fiscal_Regra_Fiscal.
        /// </summary>
        public virtual decimal Pis_Aliquota { get; set; }

        public virtual decimal Cofins_Aliquota { get; set; }

        public virtual decimal Pis_Reducao { get; set; }

        public virtual decimal Cofins_Reducao { get; set; }

        public virtual int Ipi_Cst_Entrada { get; set; }

        public virtual int Ipi_Cst_Saida { get; set; }

        public virtual decimal Ipi_Aliquota { get; set; }

        public virtual string Ipi_Cod_Enq { get; set; }

        /// <summary>
        /// The only nullable value-type field in the class, so null here is distinct from zero.
        /// </summary>
        public virtual int? Ipi_Excecao { get; set; }

        public virtual string Natureza_Receita_Isenta { get; set; }
    }
}
