/*
 * Maps each inutilizacao_numeracao row to FIS_Inutilizacao_Numeracao using only scalar columns and
 * no associations. Each row records an emitter, a year, a series, a document model, an
 * environment, a start and end number, and a justification.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Fiscal;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Inutilizacao_NumeracaoMap
          : ClassMap<FIS_Inutilizacao_Numeracao>
    {
        public FIS_Inutilizacao_NumeracaoMap()
        {
            Table("inutilizacao_numeracao");
            Id(x => x.Id_Inutilizacao_Numeracao, "id_inutilizacao_numeracao").GeneratedBy.Native();
            Map(x => x.Data_Inutilizacao, "data_inutilizacao");
            // Length sets the column size used for schema export and for string parameters: 14
            // here, 255 for the justification, and 3 each for series and model.
            Map(x => x.Cnpj_Emitente, "cnpj_emitente").Length(14);
            Map(x => x.Ano, "ano");
            Map(x => x.Numero_Inicial, "numero_inicial");
            Map(x => x.Numero_Final, "numero_final");
            Map(x => x.Justificativa, "justificativa").Length(255);
            Map(x => x.Serie, "serie").Length(3);
            Map(x => x.Modelo_Documento, "modelo_documento").Length(3);
            Map(x => x.Ambiente, "ambiente");
        }
    }
}
