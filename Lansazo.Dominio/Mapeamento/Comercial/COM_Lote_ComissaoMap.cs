/*
 * Maps COM_Lote_Comissao to lote_comissao with a native key, a required Grupo_Comissao link, and
 * required period dates, Situacao, timestamp and user id.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Lote_ComissaoMap : ClassMap<COM_Lote_Comissao>
    {
        public COM_Lote_ComissaoMap()
        {
            this.Table("lote_comissao");
            this.Id(x => x.Id_Lote_Comissao, "id_lote_comissao").GeneratedBy.Native();
            this.References(x => x.Grupo_Comissao, "id_grupo_comissao").Not.Nullable();
            this.Map(x => x.Data_Inicial, "data_inicial").Not.Nullable();
            this.Map(x => x.Data_Final, "data_final").Not.Nullable();
            this.Map(x => x.Situacao, "situacao").Not.Nullable();
            this.Map(x => x.Data_Hora_Lote, "data_hora_lote").Not.Nullable();
            // The user is held as a raw id, not a reference, so no user entity is loaded or
            // joined.
            this.Map(x => x.Id_Usuario_Lote, "id_usuario_lote").Not.Nullable();
        }
    }
}
