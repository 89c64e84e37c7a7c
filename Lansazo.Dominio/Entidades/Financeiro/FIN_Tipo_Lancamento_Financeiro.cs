/*
 * Posting type entity. It holds a name and a numeric operation code, exposed both as a sign and as
 * an enum description. Its flags are named for bank movement, interest, fine, settlement and value
 * change. Of these, Altera_Valor_Documento is the one FIN_Documento_Receber reads to include
 * postings in its totals.
 */
using Lansazo.Framework.Util;
using Lansazo.Util;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    public class FIN_Tipo_Lancamento_Financeiro : IEntidade
    {
        public virtual short Id_Tipo_Lancamento_Financeiro { get; set; }

        public virtual string Nome { get; set; }

        /// <summary>
        /// Raw code. Both derived properties map only the two operation values, and any other code
        /// yields an empty string.
        /// </summary>
        public virtual short Operacao { get; set; }

        /// <summary>
        /// Maps 1 to "+" and 2 to "-" with literals rather than the enum. It agrees with
        /// OperacaoDescicao only while OperacaoDocFinanceiro.Mais is 1 and Menos is 2.
        /// </summary>
        public virtual string OperacaoSinal
        {
            get
            {
                switch (Operacao)
                {
                    case 1: return "+";
                    case 2: return "-";
                    default: return "";
                }
            }
        }

        /// <summary>
        /// Casts each enum member to short to match against Operacao, then returns that member's
        /// EnumHelper description.
        /// </summary>
        public virtual string OperacaoDescicao
        {
            get
            {
                switch (Operacao)
                {
                    case (short)Enumerados.OperacaoDocFinanceiro.Mais: return EnumHelper.RetornaDescricaoEnum(Enumerados.OperacaoDocFinanceiro.Mais);
                    case (short)Enumerados.OperacaoDocFinanceiro.Menos: return EnumHelper.RetornaDescricaoEnum(Enumerados.OperacaoDocFinanceiro.Menos);
                    default: return "";
                }
            }
        }

        public virtual bool Inativo { get; set; }

        public virtual bool Gerar_Movimento_Bancario { get; set; }

        public virtual bool Calcula_Juro { get; set; }

        public virtual bool Calcula_Multa { get; set; }

        public virtual bool Faz_Quitacao { get; set; }

        /// <summary>
        /// When true, received postings of this type are counted in Valor_Atualizado_Documento,
        /// Valor_Acrescimo_Documento and Valor_Reducao_Documento, provided the other filter
        /// conditions hold.
        /// </summary>
        public virtual bool Altera_Valor_Documento { get; set; }

    }
}
