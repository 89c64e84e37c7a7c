/*
 * Maps commission batches to lote_comissao, with a generated key, a required commission group, a
 * date range, a status, the batch timestamp and the user id.
 */
using ERP.API.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    public class COM_Lote_ComissaoMap : ClassMap<COM_Lote_Comissao>
    {
        public COM_Lote_ComissaoMap()
        {
            Table("lote_comissao");

            //PK
            Id(x => x.Id_Lote_Comissao, "id_lote_comissao").GeneratedBy.Native();

            //Atributos obrigatorios
            References(x => x.Grupo_Comissao, "id_grupo_comissao").Not.Nullable();
            Map(x => x.Data_Inicial, "data_inicial").Not.Nullable();
            Map(x => x.Data_Final, "data_final").Not.Nullable();
            Map(x => x.Situacao, "situacao").Not.Nullable();
            Map(x => x.Data_Hora_Lote, "data_hora_lote").Not.Nullable();
            // The user is held as a plain id value rather than a reference, so loading a batch
            // does not load a user entity.
            Map(x => x.Id_Usuario_Lote, "id_usuario_lote").Not.Nullable();
        }
    }
}
