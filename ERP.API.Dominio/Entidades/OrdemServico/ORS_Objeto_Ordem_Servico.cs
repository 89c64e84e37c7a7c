using System;

namespace ERP.API.Dominio.Entidades.OrdemServico
{

    /// <summary>
    /// Entidade da tabela ORS_Objeto_Ordem_Servico
    /// </summary>
    public class ORS_Objeto_Ordem_Servico : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public ORS_Objeto_Ordem_Servico()
        {

        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Ordem_Servico. (chave primária)
        /// </summary>
        public virtual Int32 Id_Ordem_Servico { get; set; }
        
        /// <summary>
        /// Obtém ou define Objeto.
        /// </summary>
        public virtual ORS_Objeto Objeto { get; set; }
        
        /// <summary>
        /// Obtém ou define Defeito_Relatado.
        /// </summary>
        public virtual String Defeito_Relatado { get; set; }
        
        /// <summary>
        /// Obtém ou define Diagnostico.
        /// </summary>
        public virtual String Diagnostico { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Inicial_Garantia.
        /// </summary>
        public virtual DateTime? Data_Inicial_Garantia { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Final_Garantia.
        /// </summary>
        public virtual DateTime? Data_Final_Garantia { get; set; }

        #endregion

        /// <summary>
        /// Two instances are equal when their Id_Ordem_Servico and their Objeto's Id_Objeto match.
        /// Separately loaded copies of the same pair therefore compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ORS_Objeto_Ordem_Servico;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return this.Id_Ordem_Servico == other.Id_Ordem_Servico
                && object.Equals(this.Objeto.Id_Objeto, other.Objeto.Id_Objeto);
        }

        /// <summary>
        /// Built from the same two ids as Equals, so equal instances share a hash code. Changing
        /// either id while the instance sits in a hash set or dictionary makes it unfindable there.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id_Ordem_Servico.GetHashCode() ^ this.Objeto.Id_Objeto.GetHashCode();
        }

        /// <summary>
        /// Retorna o Id do Objeto
        /// </summary>
        public virtual Int32 IdObjeto
        {
            // Returns 0 when Objeto is null, so a result of 0 cannot be told apart from an Objeto
            // whose id is 0.
            get
            {
                if (this.Objeto != null)
                {
                    return this.Objeto.Id_Objeto;
                }

                return 0;
            }
        }
    }
}
