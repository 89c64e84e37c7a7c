/*
 * Maps the correction-letter entity onto the nota_fiscal_carta_correcao table with
 * FluentNHibernate, linking each letter to its invoice through id_nota_fiscal.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Nota_Fiscal_Carta_CorrecaoMap : ClassMap<FIS_Nota_Fiscal_Carta_Correcao>
    {
        public FIS_Nota_Fiscal_Carta_CorrecaoMap()
        {
            Table("nota_fiscal_carta_correcao");

            Id(x => x.Id_Carta_Correcao, "id_carta_correcao").GeneratedBy.Native();

            References(x => x.Nota_Fiscal, "id_nota_fiscal");
            // Length(1000) sets the text column size to 1000 characters when NHibernate generates
            // the schema.
            Map(x => x.Texto_Carta_Correcao, "texto_carta_correcao").Length(1000);
            Map(x => x.Data_Hora_Emissao, "data_hora_emissao");
        }
    }
}
