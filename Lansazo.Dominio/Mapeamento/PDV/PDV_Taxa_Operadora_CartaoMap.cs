/*
 * Maps per-installment rates of a card operator onto operadora_cartao_taxa_parcela. Each row holds
 * an installment number and its percentage and points to its Operadora_Cartao.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;


namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Taxa_Operadora_CartaoMap  : ClassMap<PDV_Taxa_Operadora_Cartao> 
    {
        public PDV_Taxa_Operadora_CartaoMap()
        {
            Table("operadora_cartao_taxa_parcela");
            Id(x => x.Id_Operadora_Cartao_Taxa) .Column("id_operadora_cartao_taxa_parcela ").GeneratedBy.Native();
            Map(x => x.Numero_Parcela) .Column("numero_parcela ");
            // Scale 2 keeps the rate to hundredths, for example 2.49, with up to ten digits before
            // the point.
            Map(x => x.Percentual_Taxa_Parcela) .Column("percentual_taxa_parcela ").Precision(12).Scale(2);
            // Many-to-one through id_operadora_cartao, so several installment rows can share one
            // operator.
            References(x => x.Operadora_Cartao) .Column("id_operadora_cartao");
        }
    }
}
