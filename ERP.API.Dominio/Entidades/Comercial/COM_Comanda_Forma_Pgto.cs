/*
 * Records one payment line of a comanda: the user who entered it, a finalizer, optionally a
 * service package, credit voucher or card operator, plus amount, document, installment number and
 * due date.
 */
using ERP.API.Dominio.Entidades.PDV;
using System;
using ERP.API.Dominio.Entidades.Pessoas;

namespace ERP.API.Dominio.Entidades.Comercial
{
    public class COM_Comanda_Forma_Pgto : IEntidade
    {
        public virtual int Id_Comanda_Forma_Pagamento { get; set; }

        public virtual COM_Comanda Comanda { get; set; }

        public virtual SIS_Usuario Usuario_Lancamento { get; set; }

        public virtual PDV_Finalizador_Pdv Finalizador { get; set; }

        public virtual COM_Pacote_Entidade_Servico Pacote_Entidade_Servico { get; set; }

        public virtual PES_Vale_Credito Vale_Credito { get; set; }

        public virtual PDV_Operadora_Cartao Operadora_Cartao { get; set; }

        public virtual decimal Valor { get; set; }

        public virtual string Documento { get; set; }

        public virtual short Parcela { get; set; }

        /// <summary>
        /// Non-nullable here, unlike in COM_Pacote_Entidade_Forma_Pgto, so every line carries a due
        /// date.
        /// </summary>
        public virtual DateTime Data_Vencimento { get; set; }
    }
}
