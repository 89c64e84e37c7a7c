using System;

namespace ERP.API.Dominio.Entidades.Pessoas
{

    /// <summary>
    /// Entidade da tabela PES_Pessoa_Fisica
    /// </summary>
    public class PES_Pessoa_Fisica : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PES_Pessoa_Fisica()
        {
    
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Entidade. (chave primária)
        /// </summary>
        public virtual int Id_Entidade { get; set; }
        
        /// <summary>
        /// Obtém ou define Cpf.
        /// </summary>
        public virtual String Cpf { get; set; }
        
        /// <summary>
        /// Obtém ou define Rg.
        /// </summary>
        public virtual String Rg { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Nascimento.
        /// </summary>
        public virtual DateTime? Data_Nascimento { get; set; }
        
        /// <summary>
        /// Obtém ou define Sexo.
        /// </summary>
        public virtual Enumerados.Sexo Sexo { get; set; }
        
        /// <summary>
        /// Obtém ou define Ie.
        /// </summary>
        public virtual String Ie { get; set; }
        
        /// <summary>
        /// Obtém ou define IndicadorIE.
        /// </summary>
        public virtual Int32? IndicadorIE { get; set; }
        
        #endregion
    }
}
