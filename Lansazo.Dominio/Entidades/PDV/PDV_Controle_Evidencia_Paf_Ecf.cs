/*
 * Plain data entity that stores one control value as text, tagged with a short type code.
 */
namespace Lansazo.Dominio.Entidades.PDV
{
    using System;
    using Framework.Util;

    public class PDV_Controle_Evidencia_Paf_Ecf : IEntidade
    {
        public virtual Int16 Tipo_Controle_Evidencia_Paf_Ecf { get; set; }
        public virtual String Valor_Controle { get; set; }
    }
}
