/*
 * Maps PDV_Movimento_Diario_Pdv rows, each identified by a movement date together with a Filial
 * and a Usuario, so each combination occurs once.
 */
using ERP.API.Dominio.Entidades.Financeiro;
using ERP.API.Dominio.Entidades.PDV;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.PDV
{
    public class PDV_Movimento_Diario_PdvMap : ClassMap<PDV_Movimento_Diario_Pdv>
    {
        public PDV_Movimento_Diario_PdvMap()
        {
            Table("movimento_diario_pdv");

            // NHibernate generates no value for this key, so all three parts must be set before
            // saving.
            CompositeId()
                .KeyProperty(x => x.Data_Movimento, "data_movimento")
                .KeyReference(x => x.Filial, "id_filial")
                .KeyReference(x => x.Usuario, "id_usuario");
            Map(x => x.Id_Usuario_Fechamento, "id_usuario_fechamento");
            Map(x => x.Data_Hora_Fechamento, "data_hora_fechamento");
            Map(x => x.Situacao, "situacao").CustomType<Enumerados.SituacaoCaixa>().Not.Nullable();
        }
    }
}
