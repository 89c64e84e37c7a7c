/*
 * Records one card sale instalment tied to a card operator, a point-of-sale operation and a
 * branch, with document text, due date, instalment number and values.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Entidades.PDV
{
    public class PDV_Venda_Cartao : IEntidade
    {
        public virtual Int32 Id_Venda_Cartao { get; set; }
        public virtual PDV_Operadora_Cartao Operadora_Cartao { get; set; }
        public virtual PDV_Operacao_Pdv Operacao_Pdv { get; set; }
        public virtual String Documento { get; set; }
        public virtual String Ecf { get; set; }
        public virtual DateTime? Data_Vencimento { get; set; }
        /// <summary>
        /// The instalment number and amounts are nullable, so a row can exist without them.
        /// Situacao_Replicacao is not nullable and reads 0 when unset.
        /// </summary>
        public virtual Int32? Numero_Parcela { get; set; }
        public virtual Decimal? Valor_Parcela { get; set; }
        public virtual Decimal? Valor_Total { get; set; }
        public virtual Int16 Situacao_Replicacao { get; set; }
        public virtual DateTime? Data_Venda { get; set; }
        public virtual PES_Filial Filial { get; set; }
    }
}
