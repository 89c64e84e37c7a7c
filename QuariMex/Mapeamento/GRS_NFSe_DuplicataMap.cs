/*
 * Maps each installment record to the table GRS_NFSe_Duplicata: a natively generated id, the
 * sequence number, the installment number, the value and the due date, plus a required link to the
 * owning note through id_nfse.
 */
using System;
using FluentNHibernate.Mapping;
using QuariMex.Entidades.NFSe;

namespace QuariMex.Mapeamento
{
    public class GRS_NFSe_DuplicataMap : ClassMap<GRS_NFSe_Duplicata>
    {
        public GRS_NFSe_DuplicataMap()
        {
            Table("GRS_NFSe_Duplicata");
            Id(x => x.Id).GeneratedBy.Native().Column("id");
            Map(x => x.Numero_Sequencial_NF).Column("numero_sequencia_nf");
            Map(x => x.Dup_Numero_Duplicata).Column("dup_numero_duplicata");
            Map(x => x.Dup_Valor_Duplicata).Column("dup_valor_duplicata");
            Map(x => x.Dup_Data_Vencimento).Column("dup_data_vencimento");
            //
            References(x => x.NFSe).Column("id_nfse").Not.Nullable();
        }
    }
}
