/*
 * Maps FIS_Informacao_Complementar_Nota_Fiscal to informacao_complementar_nota_fiscal, holding
 * required text of up to 5000 characters that belongs to one FIS_Nota_Fiscal.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate;
using FluentNHibernate.Mapping;
using System;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Informacao_Complementar_Nota_FiscalMap : ClassMap<FIS_Informacao_Complementar_Nota_Fiscal>
    {
        public FIS_Informacao_Complementar_Nota_FiscalMap()
        {
            Table("informacao_complementar_nota_fiscal");

            Id(x => x.Id_Informacao_Complementar).Column("id_informacao_complementar").GeneratedBy.Native();
            Map(x => x.Texto).Column("texto").Length(5000).Not.Nullable();

            // The id_nota_fiscal column is NOT NULL, so a text row cannot be stored without its
            // note.
            References<FIS_Nota_Fiscal>(x => x.Nota_Fiscal).Column("id_nota_fiscal").Not.Nullable();
        }
    }
}
