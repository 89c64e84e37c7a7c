/*
 * Maps the detail entity to table dravator_reducao_z_detalhes through FluentNHibernate, using a
 * three-column composite key.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Dravator_Reducao_Z_DetalhesMap : ClassMap<PDV_Dravator_Reducao_Z_Detalhes>
    {
        public PDV_Dravator_Reducao_Z_DetalhesMap()
        {
            Table("dravator_reducao_z_detalhes");
            // NHibernate identifies each row by all three columns together, so no two rows may
            // share one combination.
            CompositeId()
                .KeyProperty(x => x.Codigo_Totalizador_Parcial, "codigo_totalizador_parcial")
                .KeyProperty(x => x.Crz, "crz")
                .KeyProperty(x => x.Numero_Fabricacao_Ecf, "numero_fabricacao_ecf");
            Map(x => x.Valor, "valor").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Hash_Md5, "hash_md5").Length(32).Not.Nullable();
        }
    }
}
