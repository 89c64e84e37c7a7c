/*
 * Maps a note intermediary's CNPJ and name to table nota_fiscal_intermediador, with a native
 * identity key.
 */
namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    using FluentNHibernate.Mapping;
    using Lansazo.Dominio.Entidades.Fiscal;

    public class FIS_Nota_Fiscal_IntermediadorMap : ClassMap<FIS_Nota_Fiscal_Intermediador>
    {
        public FIS_Nota_Fiscal_IntermediadorMap()
        {
            Table("nota_fiscal_intermediador");
            Id(x => x.Id_Nota_Intermediador, "id_nota_intermediador").GeneratedBy.Native();

            // No lengths are set here, so both columns take NHibernate's default string length.
            Map(x => x.Cnpj_Intermediador, "cnpj_intermediador");
            Map(x => x.Nome_Intermediador, "nome_intermediador");
        }
    }
}
