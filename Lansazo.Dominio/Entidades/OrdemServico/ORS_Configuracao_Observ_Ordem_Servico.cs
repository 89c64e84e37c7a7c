/*
 * Entity holding a numbered observation description, stored in configuracao_observ_ordem_servico
 * through its map.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Configuracao_Observ_Ordem_Servico : IEntidade
    { 
        public virtual int Id_Config_Obs { get; set; }

        public virtual string Descricao { get; set; }
    }
}
