/*
 * Defines an activation record: an int id and its code string.
 */
namespace ERP.API.Dominio.Entidades.Sistema
{
    public class SIS_Ativacao : IEntidade
    {
        public virtual int Id_Ativacao { get; set; }
        public virtual string Codigo_Ativacao { get; set; }
    }
}
