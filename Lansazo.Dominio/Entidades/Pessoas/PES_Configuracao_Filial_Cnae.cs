/*
 * Links one branch to a CNAE code and description, together with a municipal service code string.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Configuracao_Filial_Cnae : IEntidade
    {
        public virtual int Id_Configuracao_Filial_Cnae { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual string Codigo_Municipal_Servico { get; set; }
        public virtual string Codigo_Cnae { get; set; }
        public virtual string Descricao_Cnae { get; set; }
    }
}
