/*
 * One item of a product combo: the variation that joins it, its structure group, quantity and
 * order, pricing options and a swap flag. The swap choices for the item are
 * FOD_Produto_Combo_Troca_Food rows that point back here.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Entidades.Food
{
    public class FOD_Produto_Combo_Food : IEntidade
    {
        public virtual int Id_Produto_Combo_Food { get; set; }

        public virtual LGT_Produto Produto { get; set; }

        public virtual LGT_Produto_Variacao Produto_Variacao_Combo { get; set; }

        public virtual FOD_Grupo_Estrutura_Food Grupo_Estrutura { get; set; }

        public virtual decimal Quantidade { get; set; }

        public virtual short Ordem { get; set; }

        public virtual bool Compoe_Descricao { get; set; }

        public virtual string Descricao_Produto { get; set; }

        public virtual decimal Quantidade_Maxima { get; set; }

        public virtual decimal Valor_Adicional { get; set; }

        public virtual bool Utilizar_Preco_Cadastro { get; set; }

        public virtual decimal Preco_Venda { get; set; }

        public virtual bool Opcional { get; set; }

        public virtual bool Permite_Troca { get; set; }

        /// <summary>
        /// Nullable, so it can stay unset, whereas the quantities and prices are non-nullable and
        /// default to 0.
        /// </summary>
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
    }
}
