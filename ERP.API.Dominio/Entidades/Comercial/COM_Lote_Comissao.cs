/*
 * Records a commission batch for one commission group over a date range, with its situation and
 * creation time.
 */
using System;
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Entidades.Comercial
{
    public class COM_Lote_Comissao : IEntidade
    {
        public virtual int Id_Lote_Comissao { get; set; }

        public virtual COM_Grupo_Comissao Grupo_Comissao { get; set; }

        public virtual DateTime Data_Inicial { get; set; }

        public virtual DateTime Data_Final { get; set; }

        public virtual SituacaoLoteComissao Situacao { get; set; }

        public virtual DateTime Data_Hora_Lote { get; set; }

        /// <summary>
        /// Keeps the creating user as a bare short id, not a SIS_Usuario reference.
        /// </summary>
        public virtual short Id_Usuario_Lote { get; set; }
    }
}
