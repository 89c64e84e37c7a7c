/*
 * Plain data entity for one cancelled point-of-sale operation: the user, point of sale and ECF
 * involved, the movement date and sequence, who cancelled it and why, and replication status
 * codes.
 */
namespace Lansazo.Dominio.Entidades.PDV
{
    using System;
    using Framework.Util;

    public class PDV_Dravator_Cancelamento_Operacao_Pdv : IEntidade
    {
        public virtual Int32 Id_Cancelamento_Operacao_Pdv { get; set; }

        public virtual Int16 Id_Usuario { get; set; }

        public virtual Int16 Id_Ponto_Venda { get; set; }

        public virtual Int16 Id_Ecf { get; set; }

        public virtual DateTime Data_Movimento { get; set; }

        public virtual Int16 Sequencia { get; set; }

        public virtual Int16 Situacao_Replicacao { get; set; }

        /// <summary>
        /// Processing state is a plain true/false flag, unlike the two replication situations,
        /// which are Int16 codes.
        /// </summary>
        public virtual Boolean Situacao_Processamento { get; set; }

        public virtual Int16 Id_Usuario_Cancelamento { get; set; }

        public virtual String Motivo_Cancelamento { get; set; }

        public virtual Int16 Situacao_Replicacao_Multiloja { get; set; }
    }
}
