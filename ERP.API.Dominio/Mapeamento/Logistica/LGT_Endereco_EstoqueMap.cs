/*
 * Maps storage addresses in endereco_estoque: each belongs to a stock location and carries a
 * descriptive text, a composite code of up to 20 characters, five required level values and a
 * required inactive flag.
 */
namespace ERP.API.Dominio.Mapeamento.Logistica
{
    using ERP.API.Dominio.Entidades;
    using FluentNHibernate.Mapping;
    using ERP.API.Dominio.Entidades.Logistica;

    public class LGT_Endereco_EstoqueMap : ClassMap<LGT_Endereco_Estoque>
    {
        public LGT_Endereco_EstoqueMap()
        {
            this.Table("endereco_estoque");

            this.Id(x => x.Id_Endereco_Estoque, "id_endereco_estoque").GeneratedBy.Native();

                // Writes id_filial and id_local_estoque from the referenced location, matching its
                // two-part key.
                this.References(x => x.Local_Estoque)
                    .Columns("id_filial", "id_local_estoque")
                    .Not.Nullable();
            // id_filial is already written by the location reference, so this second mapping is
            // read-only; a writable duplicate of the same column would be rejected by NHibernate.
            this.Map(x => x.Id_Filial, "id_filial").Not.Insert().Not.Update();

            this.Map(x => x.Descricao, "descricao").Length(200);
            this.Map(x => x.Codigo_Composto, "codigo_composto")
                .Not.Nullable()
                .Length(20);

            this.Map(x => x.Nivel1, "nivel1")
                .Not.Nullable();

            this.Map(x => x.Nivel2, "nivel2")
                .Not.Nullable();

            this.Map(x => x.Nivel3, "nivel3")
                .Not.Nullable();

            this.Map(x => x.Nivel4, "nivel4")
                .Not.Nullable();

            this.Map(x => x.Nivel5, "nivel5")
                .Not.Nullable();

            this.Map(x => x.Inativo, "inativo").Not.Nullable();
        }

    }
}
