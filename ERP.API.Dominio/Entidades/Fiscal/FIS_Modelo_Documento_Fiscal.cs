/*
 * Describes a fiscal document model with a short id, code, name and abbreviation, plus flags for
 * whether it has items and whether it permits emission.
 */
namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Modelo_Documento_Fiscal : IEntidade
    {
        #region Propriedades

        public virtual short Id_Modelo_Documento_Fiscal { get; set; }
        public virtual string Codigo_Modelo_Documento_Fiscal { get; set; }
        public virtual string Nome { get; set; }
        public virtual string Sigla { get; set; }
        public virtual bool Possui_Itens { get; set; }
        public virtual bool Permite_Emissao { get; set; }

        #endregion
    }
}
