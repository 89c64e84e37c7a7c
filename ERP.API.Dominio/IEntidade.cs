/*
 * Declares an empty interface, so implementing types gain no members from it.
 */
namespace ERP.API.Dominio
{
    public interface IEntidade
    {
    }
}
