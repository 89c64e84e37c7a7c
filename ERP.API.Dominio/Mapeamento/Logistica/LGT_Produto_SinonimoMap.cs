/*
 * Maps LGT_Produto_Sinonimo to produto_sinonimo, keyed by barcode, produto and variação number.
 * The cadastro audit pair is required and the alteracao pair is optional.
 */
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_SinonimoMap : ClassMap<LGT_Produto_Sinonimo>
    {
        public LGT_Produto_SinonimoMap()
        {
            Table("produto_sinonimo");

            CompositeId()
                .KeyProperty(x => x.Codigo_Barras, "codigo_barras")
                .KeyReference(x => x.Produto, new string[] { "id_produto" })
                .KeyProperty(x => x.Id_Variacao, "id_variacao");

            Map(x => x.Sigla_Unidade_Logistica)
                .Column("sigla_unidade_logistica")
                .Length(20)
                .Not.Nullable();

            Map(x => x.Id_Usuario_Cadastro)
                .Column("id_usuario_cadastro")
                .Not.Nullable();

            Map(x => x.Data_Hora_Cadastro)
                .Column("data_hora_cadastro")
                .Not.Nullable();

            Map(x => x.Id_Usuario_Alteracao)
                .Column("id_usuario_alteracao");

            Map(x => x.Data_Hora_Alteracao)
                .Column("data_hora_alteracao");

            // These columns are already written by the composite key. Without Not.Insert and
            // Not.Update, NHibernate would map them twice and reject the mapping, so
            // Produto_Variacao is only read, never saved through.
            References(x => x.Produto_Variacao)
                .Columns("id_produto", "id_variacao")
                .Cascade.None()
                .Not.Update()
                .Not.Insert()
                .ReadOnly();
        }
    }
}
