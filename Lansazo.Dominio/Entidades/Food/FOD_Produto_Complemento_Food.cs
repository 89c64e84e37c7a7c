/*
 * One complement offered with a product: the variation used, its structure group, base quantity,
 * extra price, and flags for delivery and active state.
 */
using System;

using Lansazo.Framework.Util;

using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Entidades.Food
{
    public class FOD_Produto_Complemento_Food : IEntidade
    {
        public virtual int Id_Produto_Complemento_Food { get; set; }

        public virtual LGT_Produto Produto { get; set; }
        
        /// <summary>
        /// Points to another row of the same type, so complements can chain. The class itself does
        /// not check where the chain ends.
        /// </summary>
        public virtual FOD_Produto_Complemento_Food Produto_Complemento_Food { get; set; }

        public virtual LGT_Produto_Variacao Produto_Variacao_Complemento { get; set; }

        public virtual FOD_Grupo_Estrutura_Food Grupo_Estrutura { get; set; }

        public virtual string Descricao { get; set; }

        public virtual decimal Quantidade_Base { get; set; }

        public virtual decimal Valor_Adicional { get; set; }

        public virtual bool Incluir_Tele_Entrega { get; set; }

        public virtual bool Ativo { get; set; }

        public virtual DateTime? Data_Hora_Alteracao { get; set; }
    }
}
