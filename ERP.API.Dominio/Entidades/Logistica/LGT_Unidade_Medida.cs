/*
 * Unit entity with a Sigla, a Nome, a Casas_Decimais count and a Unidade_Primaria flag, and
 * ToString shows the Sigla.
 */
namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Unidade_Medida : IEntidade
    {
        #region Propriedades Other

        public virtual short Id_Unidade_Medida { get; set; }
        public virtual string Sigla { get; set; }
        public virtual string Nome { get; set; }
        public virtual short Casas_Decimais { get; set; }
        public virtual bool Unidade_Primaria { get; set; }

        #endregion

        #region Informacoes Adicionais

        public override string ToString()
        {
            // Prints Sigla rather than Nome, so a unit with Sigla "KG" prints "KG", while a null
            // or empty Sigla falls back to base.ToString().
            if (!string.IsNullOrEmpty(this.Sigla))
            {
                return this.Sigla;
            }

            return base.ToString();
        }

        #endregion

        #region Construtores

        public LGT_Unidade_Medida() { }

        #endregion

    }
}
