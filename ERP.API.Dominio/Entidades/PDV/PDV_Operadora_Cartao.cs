using System;
using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.PDV
{

    /// <summary>
    /// Entidade da tabela PDV_Operadora_Cartao
    /// </summary>
    public class PDV_Operadora_Cartao : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PDV_Operadora_Cartao()
        {
      
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Operadora_Cartao. (chave primária)
        /// </summary>
        public virtual Int16 Id_Operadora_Cartao { get; set; }
        
        /// <summary>
        /// Obtém ou define Nome.
        /// </summary>
        public virtual String Nome { get; set; }
        
        /// <summary>
        /// Obtém ou define Nome_Rede.
        /// </summary>
        public virtual String Nome_Rede { get; set; }
        
        /// <summary>
        /// Obtém ou define Tipo_Transacao.
        /// </summary>
        public virtual Int16 Tipo_Transacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Quantidade_Dias_Primeiro_Venc.
        /// </summary>
        public virtual Int32? Quantidade_Dias_Primeiro_Venc { get; set; }
        
        /// <summary>
        /// Obtém ou define Taxa_Adm_Operadora.
        /// </summary>
        public virtual decimal? Taxa_Adm_Operadora { get; set; }
        
        /// <summary>
        /// Obtém ou define Tipo_Utilizacao.
        /// </summary>
        public virtual Enumerados.TipoUtilizacaoOperadoraCartao? Tipo_Utilizacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Codigo_Nota_Fiscal.
        /// </summary>
        public virtual String Codigo_Nota_Fiscal { get; set; }
        
        #endregion
    }
}
