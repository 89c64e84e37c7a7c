/*
 * Wraps a single text value, which stays null until it is set.
 */
namespace MelreDor.Termicas.Generica.ModelView
{
    public class MV_Recibos
    {
        public string Texto
        {
            get;
            set;
        }
    }
}
