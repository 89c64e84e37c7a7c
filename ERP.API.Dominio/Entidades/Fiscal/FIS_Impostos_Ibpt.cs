/*
 * Row of an IBPT tax table: nullable code, Ex and table numbers, nullable national and imported
 * rates, and a version string, keyed by Id.
 */
namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Impostos_Ibpt : IEntidade
    {
        #region Propriedades

        public virtual int Id { get; set; }
        public virtual int? Codigo { get; set; }
        public virtual int? Ex { get; set; }
        public virtual int? Tabela { get; set; }
        public virtual decimal? AliqNac { get; set; }
        public virtual decimal? AliqImp { get; set; }
        public virtual string NumVersao { get; set; }

        #endregion
    }
}
