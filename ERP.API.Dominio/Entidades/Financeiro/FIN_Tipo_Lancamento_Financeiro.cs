/*
 * Describes a kind of financial entry with a numeric Operacao code and flags for bank movement,
 * interest, fine and changing the document value; two read-only properties turn the code into a
 * sign and a description.
 */
using ERP.API.Framework.Util;
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Entidades.Financeiro
{
    public class FIN_Tipo_Lancamento_Financeiro : IEntidade
    {
        public virtual short Id_Tipo_Lancamento_Financeiro { get; set; }

        public virtual string Nome { get; set; }

        public virtual short Operacao { get; set; }

        public virtual string OperacaoSinal
        {
            get
            {
                var ret = "";

                // Code 1 maps to "+" and 2 to "-"; any other value, including 0, yields an empty
                // string.
                switch (Operacao)
                {
                    case 1:
                        ret = "+";
                        break;
                    case 2:
                        ret = "-";
                        break;
                }

                return ret;
            }
        }

        public virtual string OperacaoDescricao
        {
            get
            {
                var ret = "";

                // Maps 1 to the description of OperacaoDocFinanceiro.Mais and 2 to that of Menos
                // through EnumHelper; other codes give an empty string, as in OperacaoSinal.
                switch (Operacao)
                {
                    case 1:
                        ret = EnumHelper.RetornaDescricaoEnum(OperacaoDocFinanceiro.Mais);
                        break;
                    case 2:
                        ret = EnumHelper.RetornaDescricaoEnum(OperacaoDocFinanceiro.Menos);
                        break;
                }

                return ret;
            }
        }
        
        public virtual bool Inativo { get; set; }

        public virtual bool Gerar_Movimento_Bancario { get; set; }

        public virtual bool Calcula_Juro { get; set; }

        public virtual bool Calcula_Multa { get; set; }

        public virtual bool Altera_Valor_Documento { get; set; }
    }
}
