/*
 * Maps COM_Lote_Comissao_Documento_Receber rows. Each row is keyed by Lote_Comissao,
 * Documento_Receber, Entidade and Comanda_Servico together and carries percentages and gross
 * commission amounts.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Lote_Comissao_Documento_ReceberMap : ClassMap<COM_Lote_Comissao_Documento_Receber>
    {
        public COM_Lote_Comissao_Documento_ReceberMap()
        {
            this.Table("lote_comissao_documento_receber");
            // A composite key gets no generated value, so all four references must be set before
            // saving, and NHibernate compares such keys through the entity's Equals and
            // GetHashCode.
            this.CompositeId()
                .KeyReference(x => x.Lote_Comissao, "id_lote_comissao")
                .KeyReference(x => x.Documento_Receber, "id_documento_receber")
                .KeyReference(x => x.Entidade, "id_entidade")
                .KeyReference(x => x.Comanda_Servico, "id_comanda_servico");
            this.Map(x => x.Percentual, "percentual").Precision(5).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Bruto_Comissao, "valor_bruto_comissao").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Bruto_Comissao_Finalizadores, "valor_bruto_comissao_finalizadores").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Percentual_Finalizadores, "percentual_finalizadores").Precision(5).Scale(2).Not.Nullable();
            // Precision 10, scale 2 caps this at 99,999,999.99, and it is the only value here left
            // nullable.
            this.Map(x => x.Valor_Despesa_Servico, "valor_despesa_servico").Precision(10).Scale(2);
        }
    }
}
