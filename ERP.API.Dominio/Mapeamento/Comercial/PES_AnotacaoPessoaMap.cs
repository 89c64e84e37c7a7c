/*
 * Maps COM_Promocao_Filial to promocao_filial with a native surrogate id, a required promotion
 * reference and a filial reference that may be null.
 */
using FluentNHibernate.Mapping;
using System;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Comercial;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    public class COM_Promocao_FilialMap : ClassMap<COM_Promocao_Filial>
    {
        public COM_Promocao_FilialMap()
        {
            Table("promocao_filial");
            Id(x => x.Id_Promocao_Filial, "id_promocao_filial").GeneratedBy.Native();

            References(x => x.Promocao, "id_promocao").Not.Nullable();
            References(x => x.Filial, "id_filial");
        }
    }
}
