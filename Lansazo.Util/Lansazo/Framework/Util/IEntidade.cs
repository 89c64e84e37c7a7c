/*
 * An empty marker interface; IRepositorio<T> requires T to implement it, and every entity
 * implements it.
 */
namespace Lansazo.Framework.Util
{
    public interface IEntidade
    {
    }
}
