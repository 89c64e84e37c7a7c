using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.Pessoas
{
    using System;

    /// <summary>
    /// Entidade da tabela PES_Pessoa_Historico_Pontuacao
    /// </summary>
    public class PES_Pessoa_Historico_Pontuacao : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PES_Pessoa_Historico_Pontuacao()
        {
            
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Entidade_Historico_Pontuacao. (chave primária)
        /// </summary>
        public virtual int Id_Entidade_Historico_Pontuacao { get; set; }
        
        public virtual PES_Pessoa Pessoa { get; set; }
        
        /// <summary>
        /// Obtém ou define Tipo_Uso.
        /// </summary>
        public virtual Int16 Tipo_Uso { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Hora_Emissao.
        /// </summary>
        public virtual DateTime Data_Hora_Emissao { get; set; }

		/// <summary>
		/// Both the POS operation and the invoice reference may be null. This class does not
		/// require either one, nor forbid both.
		/// </summary>
		public virtual Dominio.Entidades.PDV.PDV_Operacao_Pdv Operacao_Pdv { get; set; }

        public virtual Dominio.Entidades.Fiscal.FIS_Nota_Fiscal Nota_Fiscal { get; set; }

        public virtual Decimal Valor_Operacao { get; set; }

        public virtual Decimal Pontos_Operacao { get; set; }

        public virtual Decimal Valor_Pontuacao { get; set; }

        public virtual Decimal Valor_Sobra_Acumulado { get; set; }

        public virtual String Observacao{ get; set; }

        #region Conversores

        /// <summary>
        /// Converte o tipo de uso para a descrição 
        /// </summary>
        public virtual String TipoUsoDescricao
        {
            get
            {
                // The cast from Int16 never fails, even when Tipo_Uso matches no TipoUsoFidelidade
                // member. Any such value is passed to EnumHelper as is.
                return ERP.API.Framework.Util.EnumHelper.RetornaDescricaoEnum((Enumerados.TipoUsoFidelidade)Tipo_Uso);
            }
        }

        #endregion


        #endregion
    }
}
