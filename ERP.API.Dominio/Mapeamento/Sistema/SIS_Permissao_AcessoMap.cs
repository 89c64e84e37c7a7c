/*
 * Maps access permission entries to the permissao_acesso table, each with a required label, name,
 * type and sequence and an optional parent id.
 */
using System;
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Sistema;

namespace ERP.API.Dominio.Mapeamento.Sistema
{
    /// <summary>
    /// Classe de mapeamento de SIS_Permissao_Acesso
    /// </summary>
    public class SIS_Permissao_AcessoMap : ClassMap<SIS_Permissao_Acesso>
    {
        public SIS_Permissao_AcessoMap()
        {
            Table("permissao_acesso");
            // No GeneratedBy is set here, unlike most of these maps, so the key strategy follows
            // the Fluent NHibernate convention for the property type.
            Id(x => x.Id_Permissao_Acesso, "id_permissao_acesso");
            Map(x => x.Rotulo, "rotulo").Length(60).Not.Nullable();
            Map(x => x.Nome, "nome").Length(60).Not.Nullable();
            Map(x => x.Tipo_Permissao, "tipo_permissao").Not.Nullable();
            // The parent is stored as a plain value with length 10, not as References, so
            // NHibernate does not load a parent entity.
            Map(x => x.Id_Permissao_Acesso_Pai, "id_permissao_acesso_pai").Length(10);
            Map(x => x.Sequencia, "sequencia").Not.Nullable();
        }
    }

}
