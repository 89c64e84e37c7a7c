/*
 * Maps each link between a price table and a finalizador onto tabela_preco_finalizador, with a
 * database-generated key and two foreign keys, neither marked not-null.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Tabela_Preco_FinalizadorMap : ClassMap<COM_Tabela_Preco_Finalizador>
    {
        public COM_Tabela_Preco_FinalizadorMap()
        {
            Table("tabela_preco_finalizador");

            Id(x => x.Id_Tabela_Preco_Finalizador, "id_tabela_preco_finalizador").GeneratedBy.Native();
            References(x => x.Tabela_Preco, "id_tabela_preco");
            References(x => x.Finalizador, "id_finalizador");
        }
    }
}
