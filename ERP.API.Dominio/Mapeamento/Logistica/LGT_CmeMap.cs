/*
 * Maps LGT_Cme entities to table cme; every scalar column is required, while the reference to a
 * counterpart LGT_Cme row may be empty.
 */
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    public class LGT_CmeMap : ClassMap<LGT_Cme>
    {
        public LGT_CmeMap()
        {
            this.Table("cme");

			// Assigned means NHibernate generates no key, so code must set Id_Cme before saving.
			this.Id(x => x.Id_Cme, "id_cme").GeneratedBy.Assigned();

			// Self-reference through id_cme_contrapartida, fetched lazily only when the property
			// is first read in an open session.
			this.References(x => x.Cme_Contrapartida, "id_cme_contrapartida").LazyLoad();
			this.Map(x => x.Nome, "nome").Not.Nullable().Length(40);
			this.Map(x => x.Operacao, "operacao").Not.Nullable();
			this.Map(x => x.Tipo_Valoracao, "tipo_valoracao").Not.Nullable();
			this.Map(x => x.Permite_Manipulacao_Valor, "permite_manipulacao_valor").Not.Nullable();
			this.Map(x => x.Tipo_Agrupamento_Itens_Impressao, "tipo_agrupamento_itens_impressao").Not.Nullable();
        }
    }
}
