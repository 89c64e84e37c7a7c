using System;

namespace ERP.API.Dominio.Entidades.OrdemServico
{

    /// <summary>
    /// Entidade da tabela ORS_Categoria_Ordem_Servico
    /// </summary>
    public class ORS_Categoria_Ordem_Servico : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public ORS_Categoria_Ordem_Servico()
        {
   
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Categoria_Ordem_Servico. (chave primária)
        /// </summary>
        public virtual Int16 Id_Categoria_Ordem_Servico { get; set; }
        
        /// <summary>
        /// Obtém ou define Nome.
        /// </summary>
        public virtual String Nome { get; set; }
        
        /// <summary>
        /// Obtém ou define Inativa.
        /// </summary>
        public virtual Boolean Inativa { get; set; }
        
        #endregion
    }
}
