/*
 * Maps TEF transactions onto transacao_tef with a native key, twelve plain value columns and a
 * many-to-one link to the operation.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Transacao_TefMap : ClassMap<PDV_Transacao_Tef>
    {
        public PDV_Transacao_TefMap()
        {
            Table("transacao_tef");

            Id(x => x.Id_Transacao_Tef).Column("id_transacao_tef").GeneratedBy.Native();

            // Properties here use PascalCase while the columns use snake case, so each Column call
            // is the only thing tying them together. Renaming either side without updating the
            // other breaks the mapping.
            Map(x => x.CodigoIdentificacao).Column("codigo_identificacao");
            Map(x => x.SituacaoTransacao).Column("situacao_transacao");
            Map(x => x.TipoTransacao).Column("tipo_transacao");
            Map(x => x.DataHoraTransacao).Column("data_hora_transacao");
            // Precision 10 with scale 2 caps the amount at 99999999.99, a smaller range than the
            // payment amounts in the dravator mapping.
            Map(x => x.Valor).Column("valor").Precision(10).Scale(2);
            Map(x => x.Nsu).Column("nsu");
            Map(x => x.NomeRede).Column("nome_rede");
            Map(x => x.NomeBandeira).Column("nome_bandeira");
            Map(x => x.CodigoFinalizacao).Column("codigo_finalizacao");
            Map(x => x.SequenciaMultiCartao).Column("sequencia_multi_cartao");
            Map(x => x.NumeroParcelas).Column("numero_parcelas");
            Map(x => x.NumeroCartao).Column("numero_cartao");

            // id_operacao is loaded as the Operacao entity rather than a raw id, unlike the id
            // columns in the payment mapping.
            References(x => x.Operacao).Column("id_operacao");            
        }
    }    
}
