/*
 * Holds one home-screen shortcut of a user: its description, source button name, key, permission
 * label, application id, method name to run, order and type.
 */
using Lansazo.Framework.Util;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.Sistema
{
    public class SIS_Atalho_Tela_inicial : IEntidade
    {
        public virtual int Id_Atalho_Tela_inicial { get; set; }
        public virtual string Descricao { get; set; }
        public virtual string Nome_Botao_Origem { get; set; }
        public virtual string Tecla_Atalho { get; set; }
        public virtual string Rotulo_Permissao_Acesso { get; set; }
        /// <summary>
        /// The application is a plain short id, not a SIS_Aplicativo reference.
        /// </summary>
        public virtual short Id_Aplicativo { get; set; }
        public virtual string Nome_Metodo_Executar { get; set; }
        public virtual short Sequencia { get; set; }
        public virtual TipoAtalhoTelaInicial Tipo_Atalho { get; set; }
        public virtual SIS_Usuario Usuario { get; set; }
    }
}
