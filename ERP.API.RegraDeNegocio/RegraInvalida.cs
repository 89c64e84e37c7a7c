/*
 * One failed rule: the error message and, optionally, the name of the property it concerns, both
 * fixed once built.
 */
namespace ERP.API.RegraDeNegocio
{
    public class RegraInvalida
    {
        public string Erro { get; private set; }
        public string Propriedade { get; private set; }

        /// <summary>
        /// Propriedade stays null with this constructor.
        /// </summary>
        public RegraInvalida(string errorMessage)
        {
            Erro = errorMessage;
        }

        public RegraInvalida(string errorMessage, string propertyName)
        {
            Erro = errorMessage;
            Propriedade = propertyName;
        }
    }
}
