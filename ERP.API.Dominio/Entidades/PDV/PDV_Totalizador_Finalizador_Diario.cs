using System;

namespace ERP.API.Dominio.Entidades.PDV
{

    /// <summary>
    /// Entidade da tabela PDV_Totalizador_Finalizador_Diario
    /// </summary>
    public class PDV_Totalizador_Finalizador_Diario : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PDV_Totalizador_Finalizador_Diario()
        {
  
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Totalizador_Finalizador_Diario. (chave primária)
        /// </summary>
        public virtual Int32 Id_Totalizador_Finalizador_Diario { get; set; }
        
        /// <summary>
        /// Obtém ou define Finalizador.
        /// </summary>
        public virtual Dominio.Entidades.PDV.PDV_Finalizador_Pdv Finalizador { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Movimento.
        /// </summary>
        public virtual DateTime Data_Movimento { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Diario.
        /// </summary>
        public virtual decimal Valor_Diario { get; set; }
        
        /// <summary>
        /// Obtém ou define Tipo_Documento.
        /// </summary>
        public virtual Enumerados.TipoDocumento Tipo_Documento { get; set; }
        
        #endregion
    }
}
