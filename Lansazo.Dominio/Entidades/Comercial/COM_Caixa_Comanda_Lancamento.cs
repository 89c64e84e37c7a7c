/*
 * Holds one entry linked to a COM_Caixa_Comanda: the PDV_Finalizador_Pdv used, its launch type and
 * operation type, a value, a date and time, and an observation. It carries data only, and no
 * member computes or checks anything.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Caixa_Comanda_Lancamento : IEntidade
    {
        public virtual Int32 Id_Caixa_Comanda_Lancamento { get; set; }
        public virtual COM_Caixa_Comanda Caixa_Comanda { get; set; }
        public virtual PDV_Finalizador_Pdv Finalizador { get; set; }
        public virtual Enumerados.TipoLancamentoCaixaComanda Tipo_Lancamento { get; set; }
        public virtual Enumerados.TipoOperacaoLancamentoCaixaComanda Tipo_Operacao { get; set; }
        public virtual Decimal Valor { get; set; }
        public virtual DateTime Data_Hora_Lancamento { get; set; }
        public virtual String Observacao { get; set; }
    }
}
