/*
 * Holds one ORS_Servico_Exigibilidade record: a short id, a description and a numeric Codigo
 * separate from the id.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Servico_Exigibilidade : IEntidade
    {
        public virtual Int16 Id_Servico_Exigibilidade { get; set; }
        public virtual String Descricao { get; set; }
        public virtual Int32 Codigo { get; set; }
    }
}
