using System;
using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.Pessoas
{
    using ERP.API.Framework.Util;

    /// <summary>
    /// Entidade da tabela PES_Vale_Credito
    /// </summary>
    public class PES_Vale_Credito : IEntidade
    {
        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Vale. (chave primária)
        /// </summary>
        public virtual Int32 Id_Vale { get; set; }
        
        /// <summary>
        /// Obtém ou define Pessoa.
        /// </summary>
        public virtual PES_Pessoa Pessoa { get; set; }
        
        /// <summary>
        /// Obtém ou define Codigo.
        /// </summary>
        public virtual String Codigo { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor.
        /// </summary>
        public virtual decimal Valor { get; set; }
        
        /// <summary>
        /// Obtém ou define Saldo.
        /// </summary>
        public virtual decimal Saldo { get; set; }
        
        /// <summary>
        /// Obtém ou define Situacao.
        /// </summary>
        public virtual Enumerados.SituacaoValeCredito Situacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Validade.
        /// </summary>
        public virtual DateTime? Data_Validade { get; set; }
        
        /// <summary>
        /// Obtém ou define Usuario_Cadastro.
        /// </summary>
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Hora_Cadastro.
        /// </summary>
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        
        /// <summary>
        /// Obtém ou define Filial_Cadastro.
        /// </summary>
        public virtual FIL_Filial Filial_Cadastro { get; set; }


        /// <summary>
        /// This is read-only and recomputed from Situacao on each read, so changing Situacao
        /// changes the text at once.
        /// </summary>
        public virtual String Descricao_Situacao
        {
            get
            {
                // No cast is needed here, unlike in the points history, because Situacao is
                // already typed as SituacaoValeCredito.
                return EnumHelper.RetornaDescricaoEnum(Situacao);
            }
        }
        
        #endregion
    }
}
