/*
 * One cell of a form model: row and column position, alignment, size, a field id, Literal text,
 * and short codes for print type and size handling. Every field except Literal and
 * Modelo_Formulario is a short.
 */
using Lansazo.Dominio.Entidades.GER;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Geral
{
    public class GER_Item_Modelo_Formulario : IEntidade
    {
        public virtual short Id_Item_Modelo_Formulario { get; set; }

        public virtual GER_Modelo_Formulario Modelo_Formulario { get; set; }

        public virtual short Linha { get; set; }

        public virtual short Coluna { get; set; }

        public virtual short Alinhamento { get; set; }

        public virtual short Tamanho { get; set; }

        public virtual short Id_Campo_Formulario { get; set; }

        public virtual short Tipo_Impressao { get; set; }

        public virtual string Literal { get; set; }

        public virtual short Tipo_Tratamento_Tamanho { get; set; }

    }
}
