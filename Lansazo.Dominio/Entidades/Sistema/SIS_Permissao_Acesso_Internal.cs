/*
 * Pairs a string Chave_Controle with a short Tipo code; it has no identifier property of its own.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Sistema
{
    public class SIS_Permissao_Acesso_Internal : IEntidade
    {
        public virtual string Chave_Controle { get; set; }
        public virtual short Tipo { get; set; }
    }
}
