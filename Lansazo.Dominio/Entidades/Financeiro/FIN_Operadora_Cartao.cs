/*
 * Card operator entity that FIN_Operadora_CartaoMap stores in operadora_cartao. Besides its stored
 * fields it exposes one read-only label, computed from the transaction type code and left out of
 * the mapping.
 */
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    public class FIN_Operadora_Cartao : IEntidade
    {
        public virtual short Id_Operadora_Cartao { get; set; }

        public virtual string Nome { get; set; }

        public virtual string Nome_Rede { get; set; }

        /// <summary>
        /// Stored as a plain number; NomeTipoTransacao turns only the values 0 and 1 into text.
        /// </summary>
        public virtual short Tipo_Transacao { get; set; }

        public virtual int Quantidade_Dias_Primeiro_Venc { get; set; }

        public virtual decimal? Taxa_Adm_Operadora { get; set; }

        public virtual PES_Entidade Entidade { get; set; }

        public virtual Enumerados.TipoUtilizacaoOperadoraCartao? Tipo_Utilizacao { get; set; }

        public virtual string Codigo_Nota_Fiscal { get; set; }

        public virtual bool Ativa { get; set; }

        public virtual bool Padrao { get; set; }

        public virtual bool Antecipar_Credito { get; set; }

        public virtual short Dias_Credito_Valor { get; set; }

        public virtual FIN_Conta_Bancaria Conta_Bancaria { get; set; }

        /// <summary>
        /// Maps Tipo_Transacao to text: 0 gives "Crédito", 1 gives "Débito", and any other value,
        /// such as 2, gives an empty string rather than an error. It has no setter and no mapping,
        /// so it is never written to the database.
        /// </summary>
        public virtual string NomeTipoTransacao
        {
            get
            {
                switch (Tipo_Transacao)
                {
                    case 0:
                        return "Crédito";
                    case 1:
                        return "Débito";
                    default:
                        return "";
                }
            }
        }
    }
}
