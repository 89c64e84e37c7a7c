using System.Collections.Generic;

#region usings

using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Framework.Util;

#endregion

namespace Lansazo.Dominio.Entidades.Fiscal
{
    /// <summary>
    /// Informaà§âµes do Modelo de Documento Fiscal
    /// </summary>
    public class FIS_Modelo_Documento_Fiscal : IEntidade
    {
        /// <summary>
        /// Construtor da classe de Modelo_Documento_Fiscal
        /// </summary>
        public FIS_Modelo_Documento_Fiscal()
        {
            // Starting with an empty list means a new model never has a null SeriesModelo, so
            // callers can add series directly.
            SeriesModelo = new List<FIS_Serie_Documento_Fiscal>();
        }

        /// <summary>
        /// Cà³digo do Modelo Doc Fiscal
        /// </summary>
        public virtual short Id_Modelo_Documento_Fiscal { get; set; }

        /// <summary>
        /// Cà³digo do Modelo de Documento Fiscal
        /// </summary>
        public virtual string Codigo_Modelo_Documento_Fiscal { get; set; }

        /// <summary>
        /// Nome do Modelo de Documento Fiscal
        /// </summary>
        public virtual string Nome { get; set; }

        /// <summary>
        /// Sigla do Modelo de Documento Fiscal
        /// </summary>
        public virtual string Sigla { get; set; }

        /// <summary>
        /// Informa se o modelo possui itens
        /// </summary>
        public virtual bool Possui_Itens { get; set; }

        /// <summary>
        /// Informa se o modelo possui permissao para emissao 
        /// </summary>
        public virtual bool Permite_Emissao { get; set; }


        /// <summary>
        /// Series amarradas a esse Modelo de Nota Fiscal
        /// </summary>
        public virtual IList<FIS_Serie_Documento_Fiscal> SeriesModelo { get; set; }

        /// <summary>
        /// Sobrescreve o ToString, retornando a Sigla do Modelo de Documento Fiscal
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A null or empty Sigla falls back to object.ToString, which returns the type name, so
            // display code always gets a non-empty string.
            if (!string.IsNullOrEmpty(Sigla))
                return Sigla;
            return base.ToString();
        }
    }
}
