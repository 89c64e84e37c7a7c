/*
 * Maps a setor to the table setor. A setor has a 100-character name, a non-null active flag
 * defaulting to True, an optional printer and a branch.
 */
namespace Lansazo.Dominio.Mapeamento.Food
{
    using FluentNHibernate.Mapping;
    using Lansazo.Dominio.Entidades.Food;

    public class FOD_SetorMap : ClassMap<FOD_Setor>
    {
        public FOD_SetorMap()
        {
            this.Table("setor");
            this.Id(x => x.Id_Setor, "id_setor").GeneratedBy.Native();
            this.Map(x => x.Nome, "nome").Length(100);
            this.Map(x => x.Ativo, "ativo").Not.Nullable().Default("True");

            // Impressora and Filial are many-to-one references stored in id_impressora and
            // id_filial.
            this.References(x => x.Impressora, "id_impressora");
            this.References(x => x.Filial, "id_filial");
        }
    }
}
