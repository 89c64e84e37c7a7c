/*
 * Records which fiscal rule applies to a product at a branch, along with two integration flags, a
 * status and return details. Its Regra_Fiscal reference is the item side of the Produtos_Regra
 * list in FIS_Classificacao_Fiscal_Regra_Fiscal. Setting one side does not update the other.
 */
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;
using System;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Classificacao_Fiscal_Produto : IEntidade
    {

        public virtual int Id_Item_Regra { get; set; }

        public virtual LGT_Produto Produto { get; set; }

        public virtual FIS_Ncm Ncm { get; set; }

        public virtual PES_Filial Filial { get; set; }

        public virtual DateTime Data_Inclusao { get; set; }

        public virtual FIS_Classificacao_Fiscal_Regra_Fiscal Regra_Fiscal { get; set; }

        public virtual bool Integra_Sac_Fiscal { get; set; }

        public virtual bool Integra_Imendes { get; set; }

        public virtual Enumerados.SituacaoIntegracaoClassificacaoFiscal Situacao { get; set; }

        /// <summary>
        /// Nullable, unlike Data_Inclusao, which reads as DateTime.MinValue until it is assigned.
        /// </summary>
        public virtual Nullable<DateTime> Data_Atualizacao { get; set; }

        public virtual string Motivo_Devolucao { get; set; }

        public virtual int Id_Devolvido { get; set; }

        public virtual int Codigo_Imendes { get; set; }

    }
}
