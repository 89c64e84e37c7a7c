using System;

namespace ERP.API.Dominio.Entidades.Pessoas
{

    /// <summary>
    /// Entidade da tabela PES_Pessoa_Contato
    /// </summary>
    public class PES_Pessoa_Contato : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PES_Pessoa_Contato()
        {
  
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Contato. (chave primária)
        /// </summary>
        public virtual int Id_Contato { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Entidade.
        /// </summary>
        public virtual int Id_Entidade { get; set; }

        /// <summary>
        /// Obtém ou define Tipo_Contato.
        /// </summary>
        public virtual Enumerados.TipoContato TipoContato { get; set; }
        
        /// <summary>
        /// Obtém ou define Nome.
        /// </summary>
        public virtual String Nome { get; set; }
        
        /// <summary>
        /// Obtém ou define Fone_Ddd.
        /// </summary>
        public virtual String Fone_Ddd { get; set; }
        
        /// <summary>
        /// Obtém ou define Fone_Numero.
        /// </summary>
        public virtual String Fone_Numero { get; set; }
        
        /// <summary>
        /// Obtém ou define Email.
        /// </summary>
        public virtual String Email { get; set; }
        
        /// <summary>
        /// Obtém ou define Enviar_Email_Documentos.
        /// </summary>
        public virtual Boolean Enviar_Email_Documentos { get; set; }
        
        #endregion
    }
}
