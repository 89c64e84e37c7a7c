using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.Pessoas
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Entidade da tabela PES_Fidelidade_Regra
    /// </summary>
    public class PES_Fidelidade_Regra : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PES_Fidelidade_Regra()
        {
			// All four collections start empty, so a new rule can have links added without null
			// checks.
			this.ClientesRegra = new List<PES_Fidelidade_Regra_Cliente>();
			this.ProdutosRegra = new List<PES_Fidelidade_Regra_Produto>();
			this.FiliaisRegra = new List<PES_Fidelidade_Regra_Filial>();
			this.PontuacaoRegra = new List<PES_Fidelidade_Pontuacao>();
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Regra_Fidelidade. (chave primária)
        /// </summary>
        public virtual int Id_Regra_Fidelidade { get; set; }
        
        /// <summary>
        /// Obtém ou define Descricao.
        /// </summary>
        public virtual string Descricao { get; set; }
        
        /// <summary>
        /// Obtém ou define Ativa.
        /// </summary>
        public virtual bool Ativa { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Inicial.
        /// </summary>
        public virtual DateTime? Data_Inicial { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Final.
        /// </summary>
        public virtual DateTime? Data_Final { get; set; }
        
        /// <summary>
        /// Obtém ou define Porntuacao_Minima_Resgate.
        /// </summary>
        public virtual decimal Porntuacao_Minima_Resgate { get; set; }
        
        /// <summary>
        /// Obtém ou define Percentual_Maximo_Utilizacao.
        /// </summary>
        public virtual decimal Percentual_Maximo_Utilizacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Quantidade_Pontos_Conversao.
        /// </summary>
        public virtual decimal Quantidade_Pontos_Conversao { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Pontos_Convertidos.
        /// </summary>
        public virtual decimal Valor_Pontos_Convertidos { get; set; }
        
        /// <summary>
        /// Obtém ou define Observacoes.
        /// </summary>
        public virtual string Observacoes { get; set; }
        
		/// <summary>
		/// Each link row points back through Regra_Fidelidade. Adding to this list does not set
		/// that reference, so both sides must be assigned by the caller.
		/// </summary>
		public virtual IList<PES_Fidelidade_Regra_Cliente> ClientesRegra { get; set; }		
		
		/// <summary>
		/// Same ownership rule as ClientesRegra: set Regra_Fidelidade on each product link before
		/// adding it.
		/// </summary>
		public virtual IList<PES_Fidelidade_Regra_Produto> ProdutosRegra { get; set; }		
		
		/// <summary>
		/// Same ownership rule as ClientesRegra: set Regra_Fidelidade on each branch link before
		/// adding it.
		/// </summary>
		public virtual IList<PES_Fidelidade_Regra_Filial> FiliaisRegra { get; set; }
		
		/// <summary>
		/// This list holds PES_Fidelidade_Pontuacao entries, which differ from the link types
		/// above, and it also starts empty.
		/// </summary>
		public virtual IList<PES_Fidelidade_Pontuacao> PontuacaoRegra { get; set; }
		
        #endregion
    }
}
