/*
 * Declares a class with no members, so it offers only a default constructor and the methods
 * inherited from object.
 */
namespace Lansazo.Framework.DBConnection
{
    public class BancoDadosFirebird
    {
    }
}
