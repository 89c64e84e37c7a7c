using System;

namespace ERP.API.Dominio.Entidades.OrdemServico
{

    /// <summary>
    /// Entidade da tabela ORS_Grupo_Servico
    /// </summary>
    public class ORS_Grupo_Servico : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public ORS_Grupo_Servico()
        {
 
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Grupo_Servico. (chave primária)
        /// </summary>
        public virtual Int32 Id_Grupo_Servico { get; set; }
        
        /// <summary>
        /// Obtém ou define Descricao.
        /// </summary>
        public virtual String Descricao { get; set; }
  
        #endregion
    }
}
