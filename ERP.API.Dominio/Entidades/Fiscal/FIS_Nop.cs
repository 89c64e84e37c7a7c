/*
 * Defines a fiscal operation nature: its CFOP, tax rule, code and name, stock movement and PIS,
 * COFINS and IPI incidence flags with rates and tax situations, accounting plan, and an optional
 * counterpart operation of the same type. ToString shows Codigo_Nop when present, and
 * OperacaoNopEntradaSaida classifies the operation as incoming or outgoing from the first digit of
 * that code.
 */
using ERP.API.Dominio.Entidades.Financeiro;
using System;
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Nop : IEntidade
    {
        #region Propriedades

        public virtual Int16 Id_Nop { get; set; }
        public virtual FIS_Cfop Cfop { get; set; }
        public virtual FIS_Regra_Tributacao Regra_Tributacao { get; set; }
        public virtual String Codigo_Nop { get; set; }
        public virtual String Nome { get; set; }
        public virtual Boolean Ativa { get; set; }
        /// <summary>
        /// Usar os valores do codigo enumerados.
        /// </summary>
        public virtual Int16? Tipo_Valoracao { get; set; }
        public virtual Int16? Id_Cme { get; set; }
        public virtual Boolean Movimenta_Estoque { get; set; }
        public virtual Boolean Incide_Pis { get; set; }
        public virtual Boolean Incide_Cofins { get; set; }
        public virtual Boolean Incide_Ipi { get; set; }
        public virtual TipoOperacaoNotaFiscal Tipo_Nop { get; set; }
        /// <summary>
        /// Points to another FIS_Nop of this same type and may be left null.
        /// </summary>
        public virtual FIS_Nop Nop_Contrapartida_Externa { get; set; }
        public virtual FIN_Plano_De_Contas Plano_De_Contas { get; set; }
        public virtual FIS_Situacao_Tributaria_Pis Situacao_Tributaria_Pis { get; set; }
        public virtual FIS_Situacao_Tributaria_Cofins Situacao_Tributaria_Cofins { get; set; }
        public virtual FIS_Situacao_Tributaria_Ipi Situacao_Tributaria_Ipi { get; set; }
        public virtual Decimal Aliquota_Pis { get; set; }
        public virtual Decimal Aliquota_Cofins { get; set; }
        public virtual Decimal Aliquota_Ipi { get; set; }
        public virtual String Cod_Nat_Receita_Pis { get; set; }
        public virtual String Cod_Nat_Receita_Cofins { get; set; }

        #endregion
        /// <summary>
        /// Retorna o nome da operação/natureza fiscal para ser apresentado em tela.
        /// Este metodo não deve mais ser utilizado graças a criação do ListNopTelaView.cs
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // IsNullOrEmpty covers both null and empty codes, which fall back to object's
            // ToString, giving the runtime type's name.
            if (!String.IsNullOrEmpty(this.Codigo_Nop))
            {
                return Codigo_Nop;
            }
            else
            {
                return base.ToString();
            }
        }
        public virtual OperacaoNop Operacao_Nop { get; set; }
        public virtual TipoOperacaoNop OperacaoNopEntradaSaida
        {
            get
            {
                // Defaults to Saida; only codes starting with 1 or 2 switch to Entrada, e.g. 1102
                // gives Entrada while 5102 stays Saida.
                var retorno = TipoOperacaoNop.Saida;

                // Codigo_Nop must be non-null here, since StartsWith is called on it directly; an
                // empty code stays Saida.
                if (Codigo_Nop.StartsWith("1") || Codigo_Nop.StartsWith("2"))
                    retorno = TipoOperacaoNop.Entrada;

                return retorno;
            }
        }
    }
}
