/*
 * Plain data entity for a ticket operator: numeric id, name, description and a reference to its
 * PES_Entidade record.
 */
namespace Lansazo.Dominio.Entidades.PDV
{
    using System;
    using Framework.Util;
    using Lansazo.Dominio.Entidades.Pessoas;
    public class PDV_Operadora_Ticket : IEntidade
    {
        public virtual Int32 Id_Operadora_Ticket { get; set; }
        public virtual String Nome { get; set; }
        public virtual String Descricao { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
    }
}
