/*
 * A dated entry against a sales return, made by a user. It carries an OperacaoDevolucaoVenda kind,
 * a value and history text.
 */
using System;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Lancamento_Devolucao_Venda : IEntidade
    {
        public virtual int Id_Lancamento_Devolucao_Venda { get; set; }

        public virtual LGT_Devolucao_Venda Devolucao_Venda { get; set; }

        public virtual SIS_Usuario Usuario_Lancamento { get; set; }

        public virtual DateTime Data_Hora_Lancamento { get; set; }

        public virtual Enumerados.OperacaoDevolucaoVenda Operacao { get; set; }

        public virtual decimal Valor { get; set; }

        public virtual string Historico { get; set; }

        /// <summary>
        /// Self-reference to another entry of the same type; this class never sets or checks it.
        /// </summary>
        public virtual LGT_Lancamento_Devolucao_Venda Lancamento_Referencia_Estorno { get; set; }


    }
}
