/*
 * Holds a CNPJ string and a CPF string tied to one FIS_Nota_Fiscal, identified by
 * Id_Autorizado_Xml_Nota_Fiscal, with no checks on either value.
 */
namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Autorizado_Xml_Nota_Fiscal : IEntidade
    {
        #region Propriedades

        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
        public virtual int Id_Autorizado_Xml_Nota_Fiscal { get; set; }
        public virtual string CNPJ { get; set; }
        public virtual string CPF { get; set; }

        #endregion
    }
}
