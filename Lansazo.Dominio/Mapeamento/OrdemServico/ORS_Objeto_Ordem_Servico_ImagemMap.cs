/*
 * Maps ORS_Objeto_Ordem_Servico_Imagem to table objeto_ordem_servico_imagem, with a path column
 * and the raw image bytes stored as a BLOB.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.OrdemServico;
using NHibernate.Type;

namespace Lansazo.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Objeto_Ordem_Servico_ImagemMap : ClassMap<ORS_Objeto_Ordem_Servico_Imagem>
    {
        public ORS_Objeto_Ordem_Servico_ImagemMap()
        {
            Table("objeto_ordem_servico_imagem");
            Id(x => x.Id_Objeto_Ordem_Servico_Imagem, "id_objeto_ordem_servico_imagem")
                .GeneratedBy
                .Native();

            Map(x => x.Caminho_Imagem, "caminho_imagem").Length(300);
            Map(x => x.Imagem_Objeto, "imagem_objeto").CustomType<BinaryBlobType>();

            // The two columns must follow the order of the referenced composite key: first the
            // order id, then the object id.
            References(x => x.Objeto_Ordem).Columns(new[] { "id_ordem_servico", "id_objeto" }).Not.Nullable();
        }
    }
}
