/*
 * Represents a credit voucher owned by an entity and identified by a code, with its original
 * Valor, remaining Saldo, a status enum and an optional expiry date. It also stores the user,
 * branch, time and PDV operation of its creation. Movements on a voucher are kept as
 * PES_Vale_Credito_Lancamento rows that point back to it.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Vale_Credito : IEntidade
    {
        public virtual int Id_Vale { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
        public virtual String Codigo { get; set; }
        public virtual Decimal Valor { get; set; }
        public virtual Decimal Saldo { get; set; }
        public virtual Enumerados.SituacaoValeCredito Situacao { get; set; }
        public virtual DateTime? Data_Validade { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        public virtual PES_Filial Filial_Cadastro { get; set; }
        public virtual String Observacao { get; set; }
        public virtual PDV_Operacao_Pdv Operacao_Pdv { get; set; }

        /// <summary>
        /// Computed on each read from Situacao through the enum helper; it has no setter and holds
        /// no state of its own.
        /// </summary>
        public virtual String Descricao_Situacao
        {
            get { return EnumHelper.RetornaDescricaoEnum(Situacao); }
        }
    }
}
