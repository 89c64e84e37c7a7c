/*
 * Defines a group in a food product structure: display text, minimum and maximum decimal
 * quantities, a sort order and a group type enum. Combo and complement items point to it.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Food
{
    public class FOD_Grupo_Estrutura_Food : IEntidade
    {
        public virtual int Id_Grupo_Estrutura_Food { get; set; }

        public virtual string Descricao { get; set; }

        public virtual string Descricao_Exibicao { get; set; }

        public virtual decimal Quantidade_Minima { get; set; }

        public virtual decimal Quantidade_Maxima { get; set; }

        public virtual short Ordem { get; set; }

        public virtual Enumerados.TipoGrupoEstruturaFood Tipo_Grupo { get; set; }

        
    }
}
