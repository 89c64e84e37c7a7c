/*
 * Stores a form layout record with line and column counts, output type, copy count and audit
 * fields. It also holds a list of FIS_Modelo_Formulario_Agrupamento groups, which the constructor
 * creates empty so items can be added at once.
 */
using System;
using System.Collections.Generic;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    /// <summary>
    /// Classe de Modelo Formulario
    /// </summary>
    public class FIS_Modelo_Formulario : IEntidade
    {
        public FIS_Modelo_Formulario()
        {
            ListaModeloFormularioAgrupamento = new List<FIS_Modelo_Formulario_Agrupamento>();
        }

        public virtual short Id_Modelo_Formulario { get; set; }
        public virtual string Nome { get; set; }
        public virtual short Tipo_Formulario { get; set; }
        public virtual bool Ativo { get; set; }
        public virtual short Id_Usuario_Cadastro { get; set; }
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        /// <summary>
        /// Nullable, so a record that was never altered has no alteration user or time.
        /// Data_Hora_Cadastro instead falls back to DateTime.MinValue if never set.
        /// </summary>
        public virtual short? Id_Usuario_Alteracao { get; set; }
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        public virtual short Numero_Linhas { get; set; }
        public virtual short Numero_Colunas { get; set; }
        public virtual short Tipo_Saida { get; set; }
        public virtual short QuantidadeVias { get; set; }
        public virtual string TextoObservacao { get; set; }

        public virtual IList<FIS_Modelo_Formulario_Agrupamento> ListaModeloFormularioAgrupamento { get; set; }
    }
}
