/*
 * Maps permissao_acesso_internal rows, each identified by chave_controle and carrying one tipo
 * column, with no generator or references declared here.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Mapeamento.Sistema
{
    public class SIS_Permissao_Acesso_InternalMap : ClassMap<SIS_Permissao_Acesso_Internal>
    {
        public SIS_Permissao_Acesso_InternalMap()
        {
            Table("permissao_acesso_internal");
            Id(x => x.Chave_Controle, "chave_controle");
            Map(x => x.Tipo, "tipo");
        }
    }
}
