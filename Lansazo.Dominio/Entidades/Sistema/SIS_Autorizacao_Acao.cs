/*
 * Holds an action approval request for a branch: the originating module and its id as a string,
 * the requested action and situation, the requesting user with a time and note, and the approving
 * user with an optional time and note.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.Sistema
{
    public class SIS_Autorizacao_Acao : IEntidade
    {
        public virtual int Id_Autorizacao_Acao { get; set; }
        public virtual ModuloAprovacaoAcoes Modulo_Origem_Requisicao { get; set; }
        public virtual string Id_Modulo_Origem_Requisicao { get; set; }
        public virtual SituacaoAprovacaoAcao Situacao_Requisicao { get; set; }
        public virtual DateTime Data_Hora_Requisicao { get; set; }
        public virtual string Observacao_Requisicao { get; set; }
        /// <summary>
        /// Approval time is nullable while request time is not, so a request can exist before an
        /// approval time is set.
        /// </summary>
        public virtual DateTime? Data_Hora_Aprovacao { get; set; }
        public virtual string Observacao_Aprovacao { get; set; }
        public virtual AcaoAprovacaoAcoes Acao_Requisicao { get; set; }
        public virtual SIS_Usuario Usuario_Requisicao { get; set; }
        public virtual SIS_Usuario Usuario_Aprovacao { get; set; }
        public virtual PES_Filial Filial { get; set; }
    }
}
