/*
 * Maps COM_Tabela_Preco_Filial to tabela_preco_filial, linking a price table to a filial with an
 * optional discount and a default-table flag.
 */
using ERP.API.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    public class COM_Tabela_Preco_FilialMap : ClassMap<COM_Tabela_Preco_Filial>
    {
        public COM_Tabela_Preco_FilialMap()
        {
            Table("tabela_preco_filial");
            Id(x => x.Id_Tabela_Preco_Filial, "id_tabela_preco_filial").GeneratedBy.Native();

            Map(x => x.Percentual_Desconto, "percentual_desconto").Precision(5).Scale(2);
            Map(x => x.Tabela_Padrao, "tabela_padrao").Not.Nullable().Default("False");

            // Neither reference is marked not-null, so either foreign key column may be empty.
            References(x => x.Tabela_Preco, "id_tabela_preco");
            References(x => x.Filial, "id_filial");
        }
    }
}
