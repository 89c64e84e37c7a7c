/*
 * Declares an empty interface; implementers inherit no members from it.
 */
namespace ERP.API.Dominio.Models
{
    public interface IModel
    {
    }
}
