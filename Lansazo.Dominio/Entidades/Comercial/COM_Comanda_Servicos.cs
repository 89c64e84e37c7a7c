/*
 * Holds one service line of a COM_Comanda with the professional, quantity, unit value, discount,
 * surcharge and net totals, an observation and nullable start and end times. A line can also refer
 * to a COM_Pacote_Entidade_Servico, with Quantidade_Pacote_Entidade_Servico stored apart from
 * Quantidade. Every value is stored, and nothing here computes the totals.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.OrdemServico;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Comanda_Servicos : IEntidade
    {
        public virtual Int32 Id_Comanda_Servico { get; set; }
        public virtual COM_Comanda Comanda { get; set; }
        public virtual ORS_Servico Servico { get; set; }
        public virtual PES_Entidade Entidade_Profissional { get; set; }
        public virtual Decimal Quantidade { get; set; }
        public virtual Decimal Valor_Unitario { get; set; }
        public virtual Decimal Valor_Total { get; set; }
        public virtual Decimal Valor_Desconto_Total { get; set; }
        public virtual Decimal Valor_Acrescimo_Total { get; set; }
        public virtual Decimal Valor_Total_Liquido { get; set; }
        public virtual String Observacao { get; set; }        
        public virtual TimeSpan? Hora_Inicial { get; set; }
        public virtual TimeSpan? Hora_Final { get; set; }
        //Pacote
        public virtual COM_Pacote_Entidade_Servico Pacote_Entidade_Servico { get; set; }
        public virtual Decimal Quantidade_Pacote_Entidade_Servico { get; set; }
    }
}
