/*
 * Holds per-state settings of a FIS_Regra_Tributacao for a branch state and a counterpart state,
 * both stored as strings. It gives entry and exit ICMS situations, Simples Nacional situations for
 * regular documents and for NFC-e, and entry and exit ICMS rates. It also has two application
 * flags and the time of the last change.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Regra_Tributacao_Estado : IEntidade
    {
        public virtual Int32 Id_Regra_Tributacao_Estado { get; set; }

        public virtual FIS_Regra_Tributacao Regra_Tributacao { get; set; }

        public virtual String Uf_Filial { get; set; }

        public virtual String Uf_Entidade { get; set; }

        /// <summary>
        /// Nullable, so a state rule can leave the product origin unset.
        /// </summary>
        public virtual Int16? Origem_Produto { get; set; }

        public virtual FIS_Situacao_Tributaria_Icms Situacao_Tributaria_Icms_Entrada { get; set; }

        public virtual FIS_Situacao_Tributaria_Icms Situacao_Tributaria_Icms_Saida { get; set; }

        public virtual FIS_Situacao_Tributaria_Simples_Nacional Situacao_Tributaria_Simples_Nacional { get; set; }

        public virtual FIS_Situacao_Tributaria_Simples_Nacional Situacao_Tributaria_Simples_Nacional_Nfce { get; set; }

        public virtual Decimal Aliquota_Icms_Entrada { get; set; }

        public virtual Decimal Aliquota_Icms_Saida { get; set; }

        public virtual DateTime Data_Hora_Alteracao { get; set; }

        public virtual Boolean Aplicar_Aliquota_Interna_Estado { get; set; }

        public virtual Boolean Aplicar_Aliquota_Icms_Desonerado { get; set; }
    }
}
