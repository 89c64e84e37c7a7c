/*
 * Maps ORS_Objeto_Observacoes to table objeto_observacoes, with a native-generated key, two
 * bounded text columns and a link to the object through foreign key id_objeto, which may be null.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.OrdemServico;


namespace Lansazo.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Objeto_ObservacoesMap:ClassMap<ORS_Objeto_Observacoes>
    {
        public ORS_Objeto_ObservacoesMap()
        {
            Table("objeto_observacoes");
            Id(x => x.Id_Objeto_Observacoes, "id_objeto_observacoes").GeneratedBy.Native();

            Map(x => x.Descricao_Item_Observacao, "descricao_item_observacao").Length(200);
            Map(x => x.Descricao_Observacao_Objeto, "descricao_observacao_objeto").Length(255);

            References(x => x.Objeto, "id_objeto");
        }
    }
}
