/*
 * Defines a printable form model: grid rows and columns, output type, copy count, note text, item
 * font size and two layout flags, plus who created and changed it and when.
 * GER_Item_Modelo_Formulario and GER_Modelo_Formulario_Agrupamento rows point back to it.
 */
using System;

using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Entidades.Geral
{
    public class GER_Modelo_Formulario : IEntidade
    {
        public virtual short Id_Modelo_Formulario { get; set; }

        public virtual string Nome { get; set; }

        public virtual short Tipo_Formulario { get; set; }

        public virtual bool Ativo { get; set; }

        public virtual Lansazo.Dominio.Entidades.Sistema.SIS_Usuario Usuario_Cadastro { get; set; }

        public virtual DateTime Data_Hora_Cadastro { get; set; }

        public virtual Lansazo.Dominio.Entidades.Sistema.SIS_Usuario Usuario_Alteracao { get; set; }

        /// <summary>
        /// Only the change time is nullable; Data_Hora_Cadastro is non-nullable and reads
        /// DateTime.MinValue until it is set.
        /// </summary>
        public virtual Nullable<DateTime> Data_Hora_Alteracao { get; set; }

        public virtual short Numero_Linhas { get; set; }

        public virtual short Numero_Colunas { get; set; }

        public virtual short Tipo_Saida { get; set; }

        public virtual short QuantidadeVias { get; set; }

        public virtual string Texto_Observacao { get; set; }

        public virtual short Tamanho_Fonte_Itens { get; set; }

        public virtual bool Itens_Apenas_Uma_Linha { get; set; }

        public virtual bool Imprimir_Meia_Folha { get; set; }
    }
}
