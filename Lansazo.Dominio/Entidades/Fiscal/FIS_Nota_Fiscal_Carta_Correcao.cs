/*
 * Stores one correction letter for a fiscal note: the note it belongs to, the correction text, and
 * when it was issued.
 */
using Lansazo.Framework.Util;
using System;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Nota_Fiscal_Carta_Correcao : IEntidade
    {
        public virtual int Id_Carta_Correcao { get; set; }

        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }

        public virtual string Texto_Carta_Correcao { get; set; }

        public virtual DateTime Data_Hora_Emissao { get; set; }

    }
}
