/*
 * One service line on a service order. It holds quantity, unit and total values, discount and
 * surcharge totals, net unit value, gross total, discount percentage, a note and the technician
 * user. None of these values is computed from another here.
 */
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Servico_Ordem_Servico : IEntidade
    {
        public virtual int Id_Servico_Ordem_Servico { get; set; }

        public virtual ORS_Ordem_Servico Ordem_Servico { get; set; }

        public virtual ORS_Servico Servico { get; set; }

        public virtual decimal Quantidade { get; set; }

        public virtual decimal Valor_Unitario { get; set; }

        public virtual decimal Valor_Total { get; set; }

        public virtual decimal Valor_Desconto_Total { get; set; }

        public virtual decimal Valor_Acrescimo_Total { get; set; }

        public virtual decimal Valor_Unitario_Liquido { get; set; }

        public virtual decimal Valor_Total_Bruto { get; set; }

        public virtual decimal Percentual_Desconto { get; set; }

        public virtual string ObservacaoServico { get; set; }

        public virtual SIS_Usuario Usuario_Tecnico { get; set; }

        public virtual string SiglaUnidadeMedida
        {
            get
            {
                // Returns an empty string when either the service or its unit is null, so this
                // getter does not throw on a missing link.
                if (Servico != null && Servico.Unidade_Medida != null)
                {
                    return Servico.Unidade_Medida.Sigla;
                }

                return string.Empty;
            }
        }

        public virtual int IdServico
        {
            get
            {
                // Returns 0 when no service is linked, instead of throwing.
                if (Servico != null)
                {
                    return Servico.Id_Servico;
                }
                return 0;
            }
        }
    }
}
