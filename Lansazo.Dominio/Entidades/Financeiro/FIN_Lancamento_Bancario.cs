/*
 * Records one entry on a bank account: operation type, amount, reference date, posting user and
 * time, and a history text. Optional links tie it to a payable or receivable document entry, a PDV
 * finalizer operation, a branch, or another instance of this class through
 * Lancamento_Referencia_Estorno. CheckNum and FitId are free strings, FitId sharing its name with
 * the field in FIN_Conciliacao_Documento.
 */
using System;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    public class FIN_Lancamento_Bancario : IEntidade
    {
        #region Propriedades
        public virtual Int32 Id_Lancamento_Bancario { get; set; }
        public virtual FIN_Conta_Bancaria Conta_Bancaria { get; set; }
        public virtual Enumerados.OperacaoLancamentoBancario Operacao { get; set; }
        public virtual Decimal Valor { get; set; }
        public virtual DateTime Data_Referencia { get; set; }
        public virtual SIS_Usuario Usuario_Lancamento { get; set; }
        public virtual DateTime Data_Hora_Lancamento { get; set; }
        public virtual String Historico { get; set; }
        public virtual FIN_Lancamento_Bancario Lancamento_Referencia_Estorno { get; set; }
        public virtual FIN_Lancamento_Documento_Receber Lancamento_Documento_Receber { get; set; }
        public virtual FIN_Lancamento_Documento_Pagar Lancamento_Documento_Pagar { get; set; }
        public virtual PDV_Finalizador_Operacao_Pdv Finalizador_Operacao_Pdv { get; set; }
        public virtual PES_Filial Filial_Geracao { get; set; }

        public virtual String CheckNum { get; set; }
        public virtual String FitId { get; set; }   
	    #endregion
    }
}
