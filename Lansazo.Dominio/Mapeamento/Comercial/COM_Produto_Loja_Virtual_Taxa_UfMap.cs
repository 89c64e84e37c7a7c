/*
 * Maps produto_loja_virtual_taxa_uf rows, each holding a Taxa and Descricao for one
 * Produto_Loja_Virtual and one Uf, under a database-generated id.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Produto_Loja_Virtual_Taxa_UfMap : ClassMap<COM_Produto_Loja_Virtual_Taxa_Uf>
    {
        public COM_Produto_Loja_Virtual_Taxa_UfMap()
        {
            base.Table("produto_loja_virtual_taxa_uf");
            base.Id(x => x.Id_Produto_Loja_Virtual_Taxa_Uf, "id_produto_loja_virtual_taxa_uf").GeneratedBy.Native();
            base.Map(x => x.Descricao, "descricao").Length(255);
            // Precision 7 with scale 4 leaves at most three digits before the decimal point, e.g.
            // 12.5 is stored as 12.5000.
            base.Map(x => x.Taxa, "taxa").Precision(7).Scale(4);
            base.Map(x => x.Codigo_Loja_Virtual, "codigo_loja_virtual").Precision(7).Scale(4);
            base.References(x => x.Produto_Loja_Virtual, "id_produto_loja_virtual");
            // The foreign key column here is named uf, without the id_ prefix the other reference
            // uses.
            base.References(x => x.Uf, "uf");
        }
    }
}
