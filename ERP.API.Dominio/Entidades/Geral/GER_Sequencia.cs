/*
 * Plain entity pairing a string Rotulo with an int Valor, with no behaviour beyond its
 * auto-properties.
 */
namespace ERP.API.Dominio.Entidades.Geral
{
    public class GER_Sequencia : IEntidade
    {
        #region Propriedades Other

        public virtual string Rotulo { get; set; }
        public virtual int Valor { get; set; }

        #endregion

        #region Construtores

        public GER_Sequencia() { }

        #endregion

    }
}
