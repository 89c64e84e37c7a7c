/*
 * Holds one group of a FIS_Modelo_Formulario, with position, occurrence and block settings and a
 * list of FIS_Item_Modelo_Formulario created empty. It hashes on the parent form's id combined
 * with Id_Agrupamento.
 */
using System;
using System.Collections.Generic;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    /// <summary>
    /// Classe de Modelo_Formulario_Agrupamento
    /// </summary>
    public class FIS_Modelo_Formulario_Agrupamento : IEntidade
    {
        public FIS_Modelo_Formulario_Agrupamento()
        {
            ItensModeloFormulario = new List<FIS_Item_Modelo_Formulario>();
        }

        public virtual FIS_Modelo_Formulario ModeloFormulario { get; set; }


        /// <summary>
        /// Compà³e com a chave primaria
        /// </summary>
        public virtual short Id_Agrupamento { get; set; }
        public virtual string Nome { get; set; }
        public virtual short Linha { get; set; }
        public virtual short Coluna { get; set; }
        public virtual short Ocorrencias { get; set; }
        public virtual bool Controlador_Paginas { get; set; }
        public virtual short Numero_Blocos { get; set; }
        public virtual short Distancia_Blocos { get; set; }

        public virtual IList<FIS_Item_Modelo_Formulario> ItensModeloFormulario { get;set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Requires ModeloFormulario to be set, or it throws NullReferenceException. Because
            // Equals is reference equality, the hash only narrows lookups, and two copies of the
            // same group remain unequal.
            return this.ModeloFormulario.Id_Modelo_Formulario.GetHashCode() ^
                   this.Id_Agrupamento.GetHashCode();
        }
    }
}
