/*
 * Maps promocao_pacote_detalhe_finalizador rows, tying a Promocao_Pacote_Detalhe to a Finalizador
 * and an Operadora along with payment codes, Bins and Descricao_Integracao.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Promocao_Pacote_Detalhe_FinalizadorMap : ClassMap<COM_Promocao_Pacote_Detalhe_Finalizador>
    {
        public COM_Promocao_Pacote_Detalhe_FinalizadorMap()
        {
            base.Table("promocao_pacote_detalhe_finalizador");
            // The key column is id_promocao_pacote_detalhe_pagamento, a name that does not follow
            // the property, so SQL against this table must use it.
            base.Id(x => x.Id_Promocao_Pacote_Detalhe_Finalizador, "id_promocao_pacote_detalhe_pagamento").GeneratedBy.Native();
            // Forma_Pagamento and Meio_Pagamento are stored in columns prefixed codigo_.
            base.Map(x => x.Forma_Pagamento, "codigo_forma_pagamento");
            base.Map(x => x.Meio_Pagamento, "codigo_meio_pagamento");
            base.Map(x => x.Bins, "bins");
            base.Map(x => x.Descricao_Integracao, "descricao_integracao");
            base.References(x => x.Promocao_Pacote_Detalhe, "id_promocao_pacote_detalhe");
            base.References(x => x.Finalizador, "id_finalizador");
            // Operadora is read from the column id_operadora_cartao.
            base.References(x => x.Operadora, "id_operadora_cartao");
        }
    }
}
