/*
 * Describes a kind of financial document: name, inactive flag, a credit-title type, whether
 * point-of-sale receipt is allowed, and the entry types used for opening, settlement, surcharge
 * and discount.
 */
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Entidades.Financeiro
{
    public class FIN_Tipo_Documento_Financeiro : IEntidade
    {
        public virtual short Id_Tipo_Documento_Financeiro { get; set; }

        public virtual string Nome { get; set; }

        public virtual bool Inativo { get; set; }

        public virtual FIN_Tipo_Lancamento_Financeiro Tipo_Lancamento_Financeiro_Abertura { get; set; }

        public virtual FIN_Tipo_Lancamento_Financeiro Tipo_Lancamento_Financeiro_Quitacao { get; set; }

        /// <summary>
        /// Held as a raw short with no enum, so its allowed values are not checked here.
        /// </summary>
        public virtual short Tipo_Titulo_Credito { get; set; }

        public virtual bool Permite_Recebimento_Pdv { get; set; }

        public virtual FIN_Tipo_Lancamento_Financeiro Tipo_Lancamento_Financeiro_Acrescimo { get; set; }

        public virtual FIN_Tipo_Lancamento_Financeiro Tipo_Lancamento_Financeiro_Desconto { get; set; }
    }
}
