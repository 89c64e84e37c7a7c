/*
 * Plain data holder with a payment-method label and two decimal amounts, one of them for change;
 * it contains no logic.
 */
namespace MelreDor.Termicas.Generica.ModelView
{
    public class MV_Danf_Formas_Pgto
    {
        public string FormaPagamento
        {
            get;
            set;
        }

        public decimal Valor
        {
            get;
            set;
        }

        public decimal ValorTroco
        {
            get;
            set;
        }
    }
}
