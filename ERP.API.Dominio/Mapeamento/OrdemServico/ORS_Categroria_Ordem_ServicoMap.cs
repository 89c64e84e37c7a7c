/*
 * Tells FluentNHibernate how service order categories are stored in categoria_ordem_servico: a
 * required name of at most 40 characters and a required inactive flag.
 */
using ERP.API.Dominio.Entidades.OrdemServico;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Categoria_Ordem_ServicoMap : ClassMap<ORS_Categoria_Ordem_Servico>
    {
        public ORS_Categoria_Ordem_ServicoMap()
        {
            Table("categoria_ordem_servico");

            // Native lets the database dialect generate the key on insert.
            Id(x => x.Id_Categoria_Ordem_Servico).GeneratedBy.Native().Column("id_categoria_ordem_servico");

            Map(x => x.Nome).Column("nome").Length(40).Not.Nullable();
            Map(x => x.Inativa).Column("inativa").Not.Nullable();
        }
    }
}
