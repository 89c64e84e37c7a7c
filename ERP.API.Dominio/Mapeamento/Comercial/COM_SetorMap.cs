/*
 * Maps COM_Setor to setor with a native id, an optional name, and required printer and filial
 * many-to-one references.
 */
using ERP.API.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    public class COM_SetorMap : ClassMap<COM_Setor>
    {
        public COM_SetorMap()
        {
            Table("setor");
            Id(x => x.Id_Setor, "id_setor").GeneratedBy.Native();

            Map(x => x.Nome, "nome").Length(100);
            // Default("True") sets the column default used in generated schema.
            Map(x => x.Ativo, "ativo").Not.Nullable().Default("True");

            References(x => x.Impressora, "id_impressora").Not.Nullable();
            References(x => x.Filial, "id_filial").Not.Nullable();
        }
    }
}
