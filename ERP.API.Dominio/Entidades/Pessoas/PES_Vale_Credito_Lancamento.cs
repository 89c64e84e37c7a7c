using System;
using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.Pessoas
{

    /// <summary>
    /// Entidade da tabela PES_Vale_Credito_Lancamento
    /// </summary>
    public class PES_Vale_Credito_Lancamento : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PES_Vale_Credito_Lancamento()
        {

        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Vale_Credito_Lancamento. (chave primária)
        /// </summary>
        public virtual Int32 Id_Vale_Credito_Lancamento { get; set; }
        
        /// <summary>
        /// Obtém ou define Vale_Credito.
        /// </summary>
        public virtual PES_Vale_Credito Vale_Credito { get; set; }
        
        /// <summary>
        /// Obtém ou define Usuario_Lancamento.
        /// </summary>
        public virtual SIS_Usuario Usuario_Lancamento { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Hora_Lancamento.
        /// </summary>
        public virtual DateTime Data_Hora_Lancamento { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor.
        /// </summary>
        public virtual decimal Valor { get; set; }
        
        /// <summary>
        /// Obtém ou define Historico.
        /// </summary>
        public virtual String Historico { get; set; }
        
        /// <summary>
        /// Obtém ou define Finalizador.
        /// </summary>
        public virtual PDV.PDV_Finalizador_Pdv Finalizador { get; set; }
        
        /// <summary>
        /// Obtém ou define Tipo_Lancamento.
        /// </summary>
        public virtual Enumerados.TipoLancamentoValeCredito Tipo_Lancamento { get; set; }
        
        /// <summary>
        /// Obtém ou define Operadora_Cartao.
        /// </summary>
        public virtual PDV.PDV_Operadora_Cartao Operadora_Cartao { get; set; }
        
        #endregion
    }
}
