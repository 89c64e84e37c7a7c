/*
 * Describes a card operator used by point-of-sale card sales and by service order payments. It
 * holds names, a transaction type code, a fee, days to the first due date and to credit, and the
 * linked entity, bank account and branch. It also carries flags for active, default and credit
 * advance.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Financeiro;

namespace Lansazo.Dominio.Entidades.PDV
{
    public class PDV_Operadora_Cartao : IEntidade
    {
        public virtual System.Int16 Id_Operadora_Cartao { get;  set; }
        /// <summary>
        /// Nome allows 30 characters and Nome_Rede 20, checked only where DataAnnotations
        /// validation runs.
        /// </summary>
        [StringLength(30)]
    	public virtual System.String Nome { get; set; }
        [StringLength(20)]
    	public virtual System.String Nome_Rede { get; set; }
        public virtual System.Int16 Tipo_Transacao { get; set; }
    	public virtual System.Int32 Quantidade_Dias_Primeiro_Venc { get;  set; }
    	public virtual System.Decimal Taxa_Adm_Operadora { get;  set; }
        public virtual PES_Entidade Entidade { get; set; }
        /// <summary>
        /// Nullable, so an operator without a usage type holds null rather than the enum's zero
        /// member.
        /// </summary>
        public virtual Enumerados.TipoUtilizacaoOperadoraCartao? Tipo_Utilizacao { get; set; }
        public virtual string Codigo_Nota_Fiscal { get; set; }
        public virtual bool Ativa { get; set; }
        public virtual bool Padrao { get; set; }
        public virtual bool Antecipar_Credito { get; set; }
        public virtual Int16 Dias_Credito_Valor { get; set; }
        public virtual FIN_Conta_Bancaria Conta_Bancaria { get; set; }
        public virtual short Tipo_Calculo_Taxa_Cartao_Credito { get; set; }
        public virtual bool Considerar_Mesmo_Dia_Parcelas { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual string Nome_Cartao_Tef { get; set; }

        /// <summary>
        /// Maps Tipo_Transacao 0 to "Crédito" and 1 to "Débito"; any other value gives an empty
        /// string.
        /// </summary>
        public virtual string NomeTipoTransacao
        {
            get { return this.Tipo_Transacao == 0 ? "Crédito" : this.Tipo_Transacao == 1 ? "Débito" : ""; }
        }

        public virtual string Cnpj { get; set; }
        public virtual bool Obrigar_Numero_Documento { get; set; }
    }
}
