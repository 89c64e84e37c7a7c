using FluentNHibernate.Mapping;
using System;
using ERP.API.Dominio.Entidades.Sistema;

namespace ERP.API.Dominio.Mapeamento.Sistema
{
    /// <summary>
    /// Define a classe de mapeamento do banco de dados da SIS_Parametro
    /// </summary>
    public class SIS_ParametroMap : ClassMap<SIS_Parametro>
    {
        public SIS_ParametroMap()
        {
            Table("parametro");
            // The key is never generated. Chave must be set before saving, and a repeated key
            // collides with an existing row.
            Id(x => x.Chave, "chave").GeneratedBy.Assigned();
            // Every parameter must point to a group before flush.
            References(x => x.Parametro_Grupo, "id_parametro_grupo").Not.Nullable();
            Map(x => x.Descricao, "descricao").Length(255);
            Map(x => x.Valor, "valor").Length(255);
        }
    }

}
