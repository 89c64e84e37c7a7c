using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    /// <summary>
    /// Representa a Classe de Mapeamento para <see cref="LGT_Ncm" />
    /// </summary>
    public class LGT_NcmMap : ClassMap<LGT_Ncm>
    {
        #region Construtores

        /// <summary>
        /// Construtor da classe <see cref="LGT_NcmMap" />
        /// </summary>
        public LGT_NcmMap() : base()
        {
            Table("ncm");

            // Assigned: the application must set Id_Ncm before saving, because NHibernate never
            // generates it.
            Id(x => x.Id_Ncm, "id_ncm").GeneratedBy.Assigned();

            // The name is required, up to 1024 characters.
            Map(x => x.Nome, "nome").Length(1024).Not.Nullable();
        }

        #endregion Construtores
    }
}
