/*
 * An empty model that adds nothing to what ModelBase provides.
 */
namespace ERP.API.Dominio.Models.Fiscal
{
    using Newtonsoft.Json;

    public class ItemNotaFiscalModel : ModelBase
    {
        public ItemNotaFiscalModel()
        {
        }
    }
}
