/*
 * Records one payment line of a person's package: finalizer, optional card operator, amount,
 * document and installment number.
 */
using ERP.API.Dominio.Entidades.PDV;
using System;

namespace ERP.API.Dominio.Entidades.Comercial
{
    public class COM_Pacote_Entidade_Forma_Pgto : IEntidade
    {
        public virtual int Id_Pacote_Entidade_Forma_Pgto { get; set; }

        public virtual COM_Pacote_Entidade Pacote_Entidade { get; set; }

        public virtual PDV_Finalizador_Pdv Finalizador_Pdv { get; set; }

        public virtual PDV_Operadora_Cartao Operadora_Cartao { get; set; }

        public virtual decimal Valor { get; set; }

        public virtual string Documento { get; set; }

        public virtual short Parcela { get; set; }

        /// <summary>
        /// Nullable here, so a package payment line can have no due date.
        /// </summary>
        public virtual DateTime? Data_Vencimento { get; set; }
    }
}
