/*
 * Named price configuration with four expression strings, one each for acquisition, cost, retail
 * and wholesale price, plus a nullable margin. Nothing in this class evaluates the expressions.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Configuracao_Preco_Produto : IEntidade
    {
        public virtual int Id_Configuracao_Preco_Produto { get; set; }

        public virtual string Descricao { get; set; }

        public virtual string Expressao_Preco_Aquisicao { get; set; }

        public virtual string Expressao_Preco_Custo { get; set; }

        public virtual string Expressao_Preco_Varejo { get; set; }

        public virtual string Expressao_Preco_Atacado { get; set; }

        public virtual decimal? Margem { get; set; }
    }
}
