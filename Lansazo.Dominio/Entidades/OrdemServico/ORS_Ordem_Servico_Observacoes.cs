/*
 * Holds one observation for a service order: the order reference and two free-text description
 * fields, nothing more.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Ordem_Servico_Observacoes : IEntidade
    {        
        public virtual Int32 Id_Ordem_Servico_Observacoes { get;  set; }
        public virtual ORS_Ordem_Servico Ordem_Servico { get; set; }
        public virtual String Descricao_Item_Observacao { get; set; }
        public virtual String Descricao_Observacao_Ordem { get; set; }

    }
}
