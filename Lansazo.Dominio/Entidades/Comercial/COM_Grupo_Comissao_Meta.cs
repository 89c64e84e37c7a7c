/*
 * Defines a value band of a COM_Grupo_Comissao, from Faixa_Valor_Inicial to Faixa_Valor_Final,
 * with the percentage paired with it.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Grupo_Comissao_Meta : IEntidade
    {
        public virtual int Id_Meta_Grupo_Comissao { get; set; }
        public virtual COM_Grupo_Comissao Grupo_Comissao { get; set; }
        public virtual decimal Faixa_Valor_Inicial { get; set; }
        public virtual decimal Faixa_Valor_Final { get; set; }
        public virtual decimal Percentual { get; set; }
    }
}
