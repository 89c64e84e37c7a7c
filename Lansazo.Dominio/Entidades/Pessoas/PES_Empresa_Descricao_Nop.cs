/*
 * Stores, for a company, a description text for one TipoOperacaoNop value, keyed by
 * Id_Emrpesa_Descricao_Nop.
 */
using Lansazo.Framework.Util;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Empresa_Descricao_Nop : IEntidade
    {
        public virtual int Id_Emrpesa_Descricao_Nop { get; set; }
        public virtual TipoOperacaoNop Tipo_Operacao { get; set; }
        public virtual string Texto_Descricao { get; set; }
        public virtual PES_Empresa Empresa { get; set; }
    }
}
