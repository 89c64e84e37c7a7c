/*
 * Stores one SPED assessment adjustment for a branch and a year-and-month pair, with its code,
 * description and value, under an integer id. Ano and Mes are shorts with no range check in this
 * class.
 */
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Sped_Apuracao_Ajuste : IEntidade
    {
        public virtual int Id_Sped_Apuracao_Ajuste { get; set; }

        public virtual PES_Filial Filial { get; set; }

        public virtual short Ano { get; set; }

        public virtual short Mes { get; set; }

        public virtual string Codigo_Ajuste { get; set; }

        public virtual string Descricao_Ajuste { get; set; }

        public virtual decimal Valor_Ajuste { get; set; }
    }
}
