/*
 * Maps one percentage per pair of commission group and service to grupo_comissao_servico, with
 * that pair as the key.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Grupo_Comissao_ServicoMap : ClassMap<COM_Grupo_Comissao_Servico>
    {
        public COM_Grupo_Comissao_ServicoMap()
        {
            Table("grupo_comissao_servico");
            // The key is made of two foreign-key references, so a group can hold a given service
            // only once.
            CompositeId()
                .KeyReference(x => x.Grupo_Comissao, "id_grupo_comissao")
                .KeyReference(x => x.Servico, "id_servico");
            Map(x => x.Percentual).Column("percentual").Precision(5).Scale(2).Not.Nullable();
        }
    }
}
