/*
 * Describes one access permission as an IEntidade: a string key, a label and name, its
 * TipoPermissao, a second key named as its parent, an ordering Sequencia and its SIS_Aplicativo.
 */
using Lansazo.Framework.Util;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.Sistema
{
    public class SIS_Permissao_Acesso : IEntidade
    {
        public virtual string Id_Permissao_Acesso { get; set; }
        public virtual string Rotulo { get; set; }
        public virtual string Nome { get; set; }
        public virtual TipoPermissao Tipo_Permissao { get; set; }
        public virtual string Id_Permissao_Acesso_Pai { get; set; }
        public virtual short Sequencia { get; set; }
        public virtual SIS_Aplicativo Aplicativo { get; set; }
    }
}
