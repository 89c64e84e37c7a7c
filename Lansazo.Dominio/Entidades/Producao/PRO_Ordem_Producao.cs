/*
 * Holds a production order header: its code, NSU, situation and optional step. It records times
 * and users for creation, change, cancellation and completion, plus an expected completion time
 * and a responsible user, and owns a list of items.
 */
using System;
using System.Collections.Generic;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.Producao
{
    public class PRO_Ordem_Producao : IEntidade
    {
        /// <summary>
        /// Starts with an empty item list, so callers can add items without a null check.
        /// </summary>
        public PRO_Ordem_Producao()
        {
            ItensOrdemProducao = new List<PRO_Ordem_Producao_Item>();
        }

        public virtual int Id_Ordem_Producao { get; set; }
        public virtual string Codigo_Ordem { get; set; }
        public virtual string Nsu { get; set; }
        public virtual SituacaoOrdemProducao Situacao { get; set; }
        public virtual short? Etapa { get; set; }
        public virtual DateTime? Data_Hora_Cadastro { get; set; }
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        public virtual DateTime? Data_Hora_Cancelamento { get; set; }
        public virtual DateTime? Data_Hora_Finalizacao { get; set; }
        public virtual DateTime? Data_Hora_Previsao_Finalizacao { get; set; }
        public virtual string Observacao { get; set; }
        /// <summary>
        /// The stock location is stored as a short id, not as a reference.
        /// </summary>
        public virtual short? Id_Local_Estoque { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual SIS_Usuario Usuario_Alteracao { get; set; }
        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }
        public virtual SIS_Usuario Usuario_Finalizacao { get; set; }
        public virtual SIS_Usuario Usuario_Responsavel { get; set; }
        /// <summary>
        /// Items also point back through their own Ordem_Producao; this class does not set that
        /// back-reference when items are added here.
        /// </summary>
        public virtual IList<PRO_Ordem_Producao_Item> ItensOrdemProducao { get; set; }
    }
}
