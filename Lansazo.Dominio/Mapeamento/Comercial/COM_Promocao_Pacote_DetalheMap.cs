/*
 * Maps promocao_pacote_detalhe rows, each a Tipo and Quantidade under one Promocao_Pacote; item
 * and finalizador rows reference it by id_promocao_pacote_detalhe.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Promocao_Pacote_DetalheMap : ClassMap<COM_Promocao_Pacote_Detalhe>
    {
        public COM_Promocao_Pacote_DetalheMap()
        {
            base.Table("promocao_pacote_detalhe");
            base.Id(x => x.Id_Promocao_Pacote_Detalhe, "id_promocao_pacote_detalhe").GeneratedBy.Native();
            base.Map(x => x.Tipo, "tipo");
            // Scale 3 keeps fractional quantities, e.g. 1.250, with up to 9 digits before the
            // point.
            base.Map(x => x.Quantidade, "quantidade").Precision(12).Scale(3);
            base.References(x => x.Promocao_Pacote, "id_promocao_pacote");
        }
    }
}
