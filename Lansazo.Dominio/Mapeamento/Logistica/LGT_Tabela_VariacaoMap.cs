/*
 * Maps variation tables to table tabela_variacao, with a database-generated id and a required name
 * of up to 40 characters.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Tabela_VariacaoMap : ClassMap<LGT_Tabela_Variacao>
    {
        public LGT_Tabela_VariacaoMap()
        {
            Table("tabela_variacao");
            Id(x => x.Id_Tabela_Variacao, "id_tabela_variacao").GeneratedBy.Native();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();            
        }
    }
}
