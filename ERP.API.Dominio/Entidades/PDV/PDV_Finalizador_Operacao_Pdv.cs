using System;

namespace ERP.API.Dominio.Entidades.PDV
{

    /// <summary>
    /// Entidade da tabela PDV_Finalizador_Operacao_Pdv
    /// </summary>
    public class PDV_Finalizador_Operacao_Pdv : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PDV_Finalizador_Operacao_Pdv()
        {
        
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Finalizador_Operacao_Pdv. (chave primária)
        /// </summary>
        public virtual int Id_Finalizador_Operacao_Pdv { get; set; }
        
        /// <summary>
        /// Obtém ou define Operacao.
        /// </summary>
        public virtual PDV_Operacao_Pdv Operacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Finalizador.
        /// </summary>
        public virtual Int16 Id_Finalizador { get; set; }
        
        /// <summary>
        /// Obtém ou define Parcela.
        /// </summary>
        public virtual Int16 Parcela { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor.
        /// </summary>
        public virtual decimal Valor { get; set; }
        
        /// <summary>
        /// Obtém ou define Documento.
        /// </summary>
        public virtual String Documento { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Vencimento.
        /// </summary>
        public virtual DateTime Data_Vencimento { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Documento_Receber.
        /// </summary>
        public virtual Int32? Id_Documento_Receber { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Operadora_Cartao.
        /// </summary>
        public virtual Int16? Id_Operadora_Cartao { get; set; }
        
        /// <summary>
        /// Obtém ou define Tef_Nsu.
        /// </summary>
        public virtual String Tef_Nsu { get; set; }
        
        /// <summary>
        /// Obtém ou define Tef_Nome_Rede.
        /// </summary>
        public virtual String Tef_Nome_Rede { get; set; }
        
        /// <summary>
        /// Obtém ou define Tef_Tipo_Transacao.
        /// </summary>
        public virtual Int16? Tef_Tipo_Transacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Tef_Autorizacao.
        /// </summary>
        public virtual String Tef_Autorizacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Tef_Tipo_Financiamento.
        /// </summary>
        public virtual Int16? Tef_Tipo_Financiamento { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Devolucao_Venda.
        /// </summary>
        public virtual Int32? Id_Devolucao_Venda { get; set; }
        
        /// <summary>
        /// Obtém ou define AgenciaCheque.
        /// </summary>
        public virtual String AgenciaCheque { get; set; }
        
        /// <summary>
        /// Obtém ou define ContaCheque.
        /// </summary>
        public virtual String ContaCheque { get; set; }
        
        #endregion
    }
}
