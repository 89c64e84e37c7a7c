/*
 * Maps COM_Lote_Comissao_Entidade to lote_comissao_entidade, keyed by Entidade and Lote_Comissao
 * together, with gross, finalizer and net commission amounts and Percentual_Meta.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Lote_Comissao_EntidadeMap : ClassMap<COM_Lote_Comissao_Entidade>
    {
        public COM_Lote_Comissao_EntidadeMap()
        {
            this.Table("lote_comissao_entidade");
            this.CompositeId()
                .KeyReference(x => x.Entidade, "id_entidade")
                .KeyReference(x => x.Lote_Comissao, "id_lote_comissao");
            // Documento_Pagar sits outside the key and is not marked Not.Nullable, so a row may
            // have no linked document.
            this.References(x => x.Documento_Pagar, "id_documento_pagar");
            this.Map(x => x.Valor_Bruto_Comissao, "valor_bruto_comissao").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Bruto_Comissao_Finalizadores, "valor_bruto_comissao_finalizadores").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Liquido_Comissao, "valor_liquido_comissao").Precision(12).Scale(2).Not.Nullable();
            // Precision 5, scale 2 leaves three integer digits, so Percentual_Meta tops out at
            // 999.99.
            this.Map(x => x.Percentual_Meta, "percentual_meta").Precision(5).Scale(2).Not.Nullable();
        }
    }
}
