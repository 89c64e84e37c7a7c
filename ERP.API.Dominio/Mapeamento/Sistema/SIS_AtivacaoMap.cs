/*
 * Maps the activation entity to the ativacao table, with a key generated by the database and an
 * activation code column of up to 100 characters.
 */
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Sistema;

namespace ERP.API.Dominio.Mapeamento.Sistema
{
    /// <summary>
    /// Classe de mapeamento da entidade SIS_Ativacao
    /// </summary>
    public class SIS_AtivacaoMap : ClassMap<SIS_Ativacao>
    {
        public SIS_AtivacaoMap()
        {
            Table("ativacao");
            Id(x => x.Id_Ativacao, "id_ativacao").GeneratedBy.Native();
            Map(x => x.Codigo_Ativacao, "codigo_ativacao").Length(100);
        }
    }

}
