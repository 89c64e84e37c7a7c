/*
 * Keeps period values by year and month: ICMS and IPI credit balances to carry forward, and other
 * IPI credits. Each value is nullable, so an unset value differs from zero. No branch reference is
 * stored, so a period is identified only by Ano and Mes here.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Valor_Apuracao_Sped_Periodo : IEntidade
    {
        public virtual int Id_Valor_Apuracao_Sped_Periodo { get; set; }

        public virtual int Ano { get; set; }

        public virtual int Mes { get; set; }

        public virtual decimal? Valor_Saldo_Credor_Transportar_Icms { get; set; }

        public virtual decimal? Valor_Saldo_Credor_Transportar_Ipi { get; set; }

        public virtual decimal? Valor_Outros_Creditos_Ipi { get; set; }
    }
}
