/*
 * Maps user profiles to the perfil_usuario table: a key generated by the database, a required name
 * of up to 40 characters and a maximum discount percentage.
 */
using System;
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Sistema;

namespace ERP.API.Dominio.Mapeamento.Sistema
{
    /// <summary>
    /// Classe de mapeamento de SIS_Perfil_Usuario
    /// </summary>
    public class SIS_Perfil_UsuarioMap : ClassMap<SIS_Perfil_Usuario>
    {
        public SIS_Perfil_UsuarioMap()
        {
            Table("perfil_usuario");
            Id(x => x.Id_Perfil_Usuario, "id_perfil_usuario").GeneratedBy.Native();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            // Precision 12 with scale 2 holds up to ten integer digits and two decimals; for
            // example, a 15.5% limit is stored as 15.50.
            Map(x => x.Percentual_Desconto_Maximo , "percentual_desconto_maximo").Precision(12).Scale(2);
        }
    }

}
