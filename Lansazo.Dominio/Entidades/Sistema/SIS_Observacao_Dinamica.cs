/*
 * Configures a dynamic note field: a description, whether it applies to objects, service orders or
 * sales orders, and whether it is mandatory.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Sistema
{
    public class SIS_Observacao_Dinamica : IEntidade
    {
        public virtual int Id_Config_Obs { get; set; }
        public virtual string Descricao { get; set; }
        public virtual bool Usar_Em_Objeto { get; set; }
        public virtual bool Usar_Em_Ordem_Servico { get; set; }
        public virtual bool Usar_Em_Pedido_Venda { get; set; }
        public virtual bool Obrigatorio { get; set; }
    }
}
