/*
 * Defines a loyalty rule: its active flag, optional validity dates, minimum redeemable points,
 * maximum use percentage, point-to-value conversion and point expiry. Four child collections hold
 * the customers, products, branches and value bands linked to it. Each child class points back
 * through its Regra_Fidelidade property.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;
using System.Collections;
using System.Collections.Generic;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Fidelidade_Regra : IEntidade
    {
        /// <summary>
        /// Starts every collection empty, so a new rule accepts children without null checks; the
        /// public setters let a mapper put in loaded collections.
        /// </summary>
        public PES_Fidelidade_Regra()
        {
            ClientesRegra = new List<PES_Fidelidade_Regra_Cliente>();
            ProdutosRegra = new List<PES_Fidelidade_Regra_Produto>();
            FiliaisRegra  = new List<PES_Fidelidade_Regra_Filial>();
            PontuacaoRegra = new List<PES_Fidelidade_Pontuacao>();
        }

        public virtual int Id_Regra_Fidelidade { get; set; }
        public virtual String Descricao { get; set; }
        public virtual Boolean Ativa { get; set; }
        public virtual DateTime? Data_Inicial { get; set; }
        public virtual DateTime? Data_Final { get; set; }
        public virtual Decimal Porntuacao_Minima_Resgate { get; set; }
        public virtual Decimal Percentual_Maximo_Utilizacao { get; set; }
        public virtual Decimal Quantidade_Pontos_Conversao { get; set; }
        public virtual Decimal Valor_Pontos_Convertidos { get; set; }
        public virtual String Observacoes { get; set; }
        public virtual DateTime? Data_Expiracao_Pontos { get; set; }
        public virtual IList<PES_Fidelidade_Regra_Cliente> ClientesRegra { get; set; }
        public virtual IList<PES_Fidelidade_Regra_Produto> ProdutosRegra { get; set; }
        public virtual IList<PES_Fidelidade_Regra_Filial> FiliaisRegra { get; set; }
        public virtual IList<PES_Fidelidade_Pontuacao> PontuacaoRegra { get; set; }
    }
}
