/*
 * A two-valued enum with Nao as 0 and Sim as 1, so a cast from an int 0 or 1 maps directly.
 */
namespace Lansazo.Util.Enumeradores
{
    public enum Logicos
    {
        Nao = 0,
        Sim = 1
    }
}
