using System;

namespace ERP.API.Dominio.Entidades.OrdemServico
{

    /// <summary>
    /// Entidade da tabela ORS_Classificacao_Servico
    /// </summary>
    public class ORS_Classificacao_Servico : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public ORS_Classificacao_Servico()
        {
    
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Classificacao_Servico. (chave primária)
        /// </summary>
        public virtual Int16 Id_Classificacao_Servico { get; set; }
        
        /// <summary>
        /// Obtém ou define Codigo_Classificacao_Servico.
        /// </summary>
        public virtual String Codigo_Classificacao_Servico { get; set; }
        
        /// <summary>
        /// Obtém ou define Nome.
        /// </summary>
        public virtual String Nome { get; set; }
        
        /// <summary>
        /// Obtém ou define Nivel.
        /// </summary>
        public virtual Int16 Nivel { get; set; }

        #endregion
    }
}
