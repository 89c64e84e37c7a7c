/*
 * Short-backed enums for tax regime, NF-e purpose and payment form; each member's Description
 * carries its display label, and explicit values fix the numeric codes.
 */
using System.ComponentModel;


namespace SelreNex.Dominio.Enumerados {
    /// <summary>
    /// Starts at 1 with no zero member, so default(CodigoRegimeTributario) matches no named value.
    /// </summary>
    public enum CodigoRegimeTributario : short {
        [Description("1 - Simples Nacional")]
        SimplesNacional = 1,

        [Description("2 - Simples Nacional - excesso de sublimite de receita bruta")]
        SimplesNacionalSublimite = 2,

        [Description("3 - Regime Normal")]
        RegimeNormal = 3
    }

   

    /// <summary>
    /// Define qual finalidade da emissão da NFe.
    /// </summary>
    public enum Finalidade : short {

        [Description("Nf-e normal")]
        Normal = 1,

        [Description("Nf-e complementar")]
        Complementar = 2,

        [Description("Nf-e de ajuste")]
        Ajuste = 3

    }

    /// <summary>
    /// Starts at 0, so an unset FormaPagamento reads as AVista.
    /// </summary>
    public enum FormaPagamento : short {

        [Description("Pagamento à vista")]
        AVista = 0,

        [Description("Pagamento à prazo")]
        APrazo = 1,

        [Description("Outros")]
        Outros = 2
    }
}
