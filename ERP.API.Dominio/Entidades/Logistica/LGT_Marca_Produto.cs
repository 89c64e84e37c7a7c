/*
 * Entity with a short id, a name, a Marca_Propria flag, an optional Cod_Marca and an
 * Id_Loja_Virtual, and ToString shows the name.
 */
namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Marca_Produto : IEntidade
    {
        #region Propriedades Other

        public virtual short Id_Marca_Produto { get; set; }
        public virtual string Nome { get; set; }
        public virtual bool Marca_Propria { get; set; }
        public virtual short? Cod_Marca { get; set; }

        /// <summary>
        /// Id da Loja Virtual
        /// </summary>
        public virtual int Id_Loja_Virtual { get; set; }

        #endregion

        #region Informacoes adicionais

        public override string ToString()
        {
            // Returns Nome when it has at least one character; a null or "" Nome falls through to
            // base.ToString().
            if (!string.IsNullOrEmpty(this.Nome))
            {
                return this.Nome;
            }

            return base.ToString();
        }

        #endregion

        #region Construtores

        public LGT_Marca_Produto() { }

        #endregion

    }
}
