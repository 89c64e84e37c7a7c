/*
 * Maps NFe_Duplicata onto table nfe_duplicata for FluentNHibernate, tying each property to a
 * column and each row to one NFe and, optionally, one payment form.
 */
using FluentNHibernate.Mapping;
using SelreNex.Dominio.Entidades;

namespace SelreNex.Dominio
{
    public class NFe_DuplicataMap : ClassMap<NFe_Duplicata>
    {
        public NFe_DuplicataMap()
        {
            Table("nfe_duplicata");
            Id(x => x.Id, "Id").GeneratedBy.Native();
            Map(x => x.Empresa, "Empresa");
            Map(x => x.NumeroSeqNF, "NumeroSeqNF");
            // Precision 19 with scale 5 allows 14 integer and 5 decimal digits, e.g. 12345.67891.
            Map(x => x.Dup_ValorDuplicata, "Dup_ValorDuplicata").Precision(19).Scale(5);
            Map(x => x.Dup_NumeroDuplicata, "Dup_NumeroDuplicata");
            Map(x => x.Dup_DataVencimento, "Dup_DataVencimento");
            Map(x => x.Lansazo_Fatura_Pago, "Lansazo_Fatura_Pago");
            Map(x => x.Lansazo_Id_Conta_Contabil, "lansazo_id_conta_contabil");
            Map(x => x.Lansazo_Id_Centro_Custo, "lansazo_id_centro_custo");
            // Id_NFE is declared non-nullable; Id_Forma_Pagamento below carries no such rule and
            // may be null.
            References(x => x.NFe, "Id_NFE").Not.Nullable();
            References(x => x.Forma_Pagamento, "Id_Forma_Pagamento");
        }
    }
}
