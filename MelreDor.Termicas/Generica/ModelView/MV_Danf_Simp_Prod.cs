/*
 * Plain data holder for one line item, with text fields and decimal quantity, unit price, total
 * and discount; it has no logic.
 */
namespace MelreDor.Termicas.Generica.ModelView
{
    public class MV_Danf_Simp_Prod
    {
        public string Descricao
        {
            get;
            set;
        }

        public string Unidade
        {
            get;
            set;
        }

        public decimal Quant
        {
            get;
            set;
        }

        public decimal ValorUni
        {
            get;
            set;
        }

        /// <summary>
        /// Stored, not derived from Quant and ValorUni. With Quant 2 and ValorUni 5, this value
        /// stays 0 until it is set.
        /// </summary>
        public decimal ValorTotal
        {
            get;
            set;
        }

        public decimal ValorDesconto
        {
            get;
            set;
        }

        public string Codigo
        {
            get;
            set;
        }

        public string Item
        {
            get;
            set;
        }

        public string Observacao
        {
            get;
            set;
        }

    }
}
