/*
 * Attaches one observation to an object: a reference to the ORS_Objeto plus two free-text fields,
 * with no logic of its own.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Objeto_Observacoes : IEntidade
    {        
        public virtual Int32 Id_Objeto_Observacoes { get;  set; }
        public virtual ORS_Objeto Objeto { get; set; }
        public virtual String Descricao_Item_Observacao { get; set; }
        public virtual String Descricao_Observacao_Objeto { get; set; }

    }
}
