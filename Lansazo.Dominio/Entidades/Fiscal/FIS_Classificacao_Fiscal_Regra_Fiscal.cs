/*
 * Describes one fiscal rule: a key and description, plus situation codes and rates grouped by tax,
 * each code taken from its own classification entity. Products tied to the rule sit in
 * Produtos_Regra, which pairs with FIS_Classificacao_Fiscal_Produto.Regra_Fiscal.
 */
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;
using System;
using System.Collections.Generic;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Classificacao_Fiscal_Regra_Fiscal : IEntidade
    {
        /// <summary>
        /// Starts Produtos_Regra as an empty list, so a new rule can be read or appended to without
        /// a null check. The public setter can still replace the list.
        /// </summary>
        public FIS_Classificacao_Fiscal_Regra_Fiscal()
        {
            this.Produtos_Regra = new List<FIS_Classificacao_Fiscal_Produto>();
        }

        public virtual int Id_Regra_Fiscal { get; set; }

        public virtual string Chave_Regra_Fiscal { get; set; }

        public virtual IList<FIS_Classificacao_Fiscal_Produto> Produtos_Regra { get; set; }

        public virtual string Descricao_Regra { get; set; }

        public virtual FIS_Ncm Ncm { get; set; }

        public virtual Int16 Codigo_Regime_Tributario { get; set; }

        public virtual FIS_Cfop Cfop { get; set; }

        public virtual PES_Uf Uf { get; set; }

        public virtual FIS_Situacao_Tributaria_Icms Situacao_Tributaria_Icms { get; set; }

        public virtual FIS_Situacao_Tributaria_Simples_Nacional Situacao_Tributaria_Simples_Nacional { get; set; }

        public virtual Int16 Modalidade_Bc { get; set; }

        /// <summary>
        /// Every rate and reduction field in this class is an int and so holds whole numbers only.
        /// FIS_Imendes_Grupo_Fiscal keeps its rates as decimal instead.
        /// </summary>
        public virtual int Aliquota_Icms { get; set; }

        public virtual int Reducao_Bc_Icms { get; set; }

        public virtual int Aliquota_FCP { get; set; }

        public virtual int Diferimento_Icms { get; set; }

        public virtual FIS_Situacao_Tributaria_Ipi Situacao_Tributaria_Ipi { get; set; }

        public virtual int Aliquota_Ipi { get; set; }

        public virtual bool Icms_Sobre_Ipi { get; set; }

        public virtual int Aliquota_Especifica_Ipi { get; set; }

        public virtual string Codigo_Enquadramento_Ipi { get; set; }

        public virtual FIS_Situacao_Tributaria_Pis Situacao_Tributaria_Pis { get; set; }

        public virtual int Aliquota_Pis { get; set; }

        public virtual int Aliquota_Especifica_Pis { get; set; }

        public virtual FIS_Situacao_Tributaria_Cofins Situacao_Tributaria_Cofins { get; set; }

        public virtual int Aliquota_Cofins { get; set; }

        public virtual int Aliquota_Especifica_Cofins { get; set; }
    }
}
