/*
 * A task with subject, text, priority and status enums, a category, due and allocation times,
 * three SIS_Usuario references, an optional origin and a PES_Entidade.
 */
using System;

using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Geral
{
    public class GER_Tarefa : IEntidade
    {
        public virtual int Id_Tarefa { get; set; }

        public virtual string Assunto { get; set; }

        public virtual string Texto { get; set; }

        public virtual Enumerados.TarefaPrioridade Prioridade { get; set; }

        public virtual DateTime Data_Hora_Emissao { get; set; }

        /// <summary>
        /// Despite the Id_ prefix, this and the other two Id_Usuario_ properties hold whole
        /// SIS_Usuario objects, not numeric keys.
        /// </summary>
        public virtual Lansazo.Dominio.Entidades.Sistema.SIS_Usuario Id_Usuario_Emissao { get; set; }

        public virtual GER_Categoria_Tarefa Categoria { get; set; }

        /// <summary>
        /// Data_Hora_Prazo and Data_Hora_Alocacao are non-nullable and read DateTime.MinValue until
        /// assigned.
        /// </summary>
        public virtual DateTime Data_Hora_Prazo { get; set; }

        public virtual Enumerados.TarefaSituacao Status { get; set; }

        public virtual Lansazo.Dominio.Entidades.Sistema.SIS_Usuario Id_Usuario_Responsavel { get; set; }

        public virtual Lansazo.Dominio.Entidades.Sistema.SIS_Usuario Id_Usuario_Remetente { get; set; }

        public virtual DateTime Data_Hora_Alocacao { get; set; }

        /// <summary>
        /// Tipo_Origem and Id_Origem are both nullable, so a task can have no origin. The class
        /// does not require the two to be set together.
        /// </summary>
        public virtual Nullable<short> Tipo_Origem { get; set; }

        public virtual Nullable<int> Id_Origem { get; set; }

        public virtual Lansazo.Dominio.Entidades.Pessoas.PES_Entidade Entidade { get; set; }

    
    }
}
