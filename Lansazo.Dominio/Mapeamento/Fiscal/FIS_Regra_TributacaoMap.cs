/*
 * Maps a named tax rule and three tables that hang off it. FIS_Regra_Tributacao holds only an id
 * and a name. FIS_Regra_Tributacao_Estado points back to the rule through id_regra_tributacao and
 * carries ICMS rates and situations for one pair of Uf_Entidade and Uf_Filial. The filial and
 * produto classes are link tables whose identity is just the pair of references, tying a rule to
 * branches and to products.
 */
using Lansazo.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Regra_TributacaoMap : ClassMap<FIS_Regra_Tributacao>
    {    
        public FIS_Regra_TributacaoMap()        
        {
            this.Table("regra_tributacao");
            this.Id(x => x.Id_Regra_Tributacao)
                .Column("id_regra_tributacao")
                .GeneratedBy.Native();
            this.Map(x => x.Nome)
                .Column("nome")
                .Length(40).Not.Nullable();
        }
    }
    
    public class FIS_Regra_Tributacao_EstadoMap : ClassMap<FIS_Regra_Tributacao_Estado>
    {
    	public FIS_Regra_Tributacao_EstadoMap()
    	{
    		this.Table("regra_tributacao_estado");
            this.Id(x => x.Id_Regra_Tributacao_Estado)
                .Column("id_regra_tributacao_estado")
                .GeneratedBy.Native();
            // Precision 5 with scale 2 holds rates up to 999.99, for example 18.00; both the entry
            // rate and the exit rate are required.
            this.Map(x => x.Aliquota_Icms_Entrada)
                .Column("aliquota_icms_entrada")
                .Precision(5)
                .Scale(2)
                .Not.Nullable();
            this.Map(x => x.Aliquota_Icms_Saida)
                .Column("aliquota_icms_saida")
                .Precision(5)
                .Scale(2)
                .Not.Nullable();
            // Both Uf columns are two characters long and required, so each row names one entity
            // Uf and one branch Uf.
            this.Map(x => x.Uf_Entidade)
                .Column("uf_entidade")
                .Length(2)
               	.Not.Nullable();
            this.Map(x => x.Uf_Filial)
                .Column("uf_filial")
                .Length(2)
                .Not.Nullable();
            this.References(x => x.Regra_Tributacao)
                .Column("id_regra_tributacao")
               	.Not.Nullable();
            this.References(x => x.Situacao_Tributaria_Icms_Entrada)
                .Column("id_situacao_tributaria_icms_entrada")
                .Not.Nullable();
            this.References(x => x.Situacao_Tributaria_Icms_Saida)
                .Column("id_situacao_tributaria_icms_saida")
                .Not.Nullable();
            this.Map(x => x.Origem_Produto)
                .Column("origem_produto")
                .Nullable();
            // Unlike the entry and exit ICMS situations above, the two Simples Nacional situations
            // and Origem_Produto may be null.
            this.References(x => x.Situacao_Tributaria_Simples_Nacional)
                .Column("id_situacao_tributaria_simples_nacional");
            this.References(x => x.Situacao_Tributaria_Simples_Nacional_Nfce)
                .Column("id_situacao_tributaria_simples_nacional_nfce");
            this.Map(x => x.Data_Hora_Alteracao)
                .Column("data_hora_alteracao");
            this.Map(x => x.Aplicar_Aliquota_Interna_Estado)
                .Column("aplicar_aliquota_interna_estado");
			this.Map(x => x.Aplicar_Aliquota_Icms_Desonerado)
                .Column("aplicar_aliquota_icms_desonerado");
    	}
    }
    
    public class FIS_Regra_Tributacao_FilialMap : ClassMap<FIS_Regra_Tributacao_Filial>
    {    
        public FIS_Regra_Tributacao_FilialMap()
        {
            this.Table("regra_tributacao_filial");
            // The key is the pair id_filial and id_regra_tributacao, so a given branch-rule pair
            // can be stored only once. NHibernate needs the entity to compare both references in
            // Equals and GetHashCode.
            this.CompositeId()
                .KeyReference(x => x.Filial, "id_filial")
                .KeyReference(x => x.Regra_Tributacao, "id_regra_tributacao");
        }
    }
    
    public class FIS_Regra_Tributacao_ProdutoMap : ClassMap<FIS_Regra_Tributacao_Produto>
    {    
        public FIS_Regra_Tributacao_ProdutoMap()
        {
            this.Table("regra_tributacao_produto");
            // This uses the same composite-key pattern as the filial link, keyed on id_produto and
            // id_regra_tributacao.
            this.CompositeId()
                .KeyReference(x => x.Produto, "id_produto")
                .KeyReference(x => x.Regra_Tributacao, "id_regra_tributacao");
        }
    }
}
