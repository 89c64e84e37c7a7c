/*
 * Maps complement lines of a PDV operation item onto item_operacao_pdv_complemento, keeping the
 * item and the product complement as raw id columns rather than associations.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Item_Operacao_Pdv_ComplementoMap : ClassMap<PDV_Item_Operacao_Pdv_Complemento> 
    {
        public PDV_Item_Operacao_Pdv_ComplementoMap()
        {
            Table("item_operacao_pdv_complemento");
            Id(x => x.Id_Item_Operacao_Pdv_Complemento).Column("id_item_operacao_pdv_complemento ").GeneratedBy.Native();
            Map(x => x.Id_Item_Operacao_Pdv).Column("id_item_operacao_pdv ");
            Map(x => x.Id_Produto_Complemento).Column("id_produto_complemento ");
            // Scale 3 keeps quantities to thousandths, for example 1.250, and precision 12 leaves
            // nine integer digits.
            Map(x => x.Quantidade).Column("quantidade").Precision(12).Scale(3);
        }   
    }   
}
