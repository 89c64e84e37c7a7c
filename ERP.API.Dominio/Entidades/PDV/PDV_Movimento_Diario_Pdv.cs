using System;
using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.PDV
{
    /// <summary>
    /// Entidade da tabela PDV_Movimento_Diario_Pdv
    /// </summary>
    public class PDV_Movimento_Diario_Pdv : IEntidade
    {
        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Usuario.(chave primária)
        /// </summary>
        public virtual SIS_Usuario Usuario { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Movimento.(chave primária)
        /// </summary>
        public virtual DateTime Data_Movimento { get; set; }
        
        /// <summary>
        /// Obtém ou define Filial. (chave primária)
        /// </summary>
        public virtual FIL_Filial Filial { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Usuario_Fechamento.
        /// </summary>
        public virtual Int16? Id_Usuario_Fechamento { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Hora_Fechamento.
        /// </summary>
        public virtual DateTime? Data_Hora_Fechamento { get; set; }
        
        /// <summary>
        /// Obtém ou define Situacao.
        /// </summary>
        public virtual Enumerados.SituacaoCaixa Situacao { get; set; }
        
        #endregion

        public override bool Equals(object obj)
        {
            // There is no declared base class, so this is reference equality and the key fields
            // are not compared.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // The three key parts are XOR-combined. Filial and Usuario must both be non-null
            // before the instance is hashed, for example in a set or dictionary, or this throws
            // NullReferenceException.
            return this.Data_Movimento.GetHashCode() ^ this.Filial.Id_Filial.GetHashCode() ^ this.Usuario.Id_Usuario.GetHashCode();
        }
    }
}
