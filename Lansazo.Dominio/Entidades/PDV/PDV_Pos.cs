/*
 * Plain data entity that describes a POS terminal: id, description, serial, acquirer name, and
 * flags for default terminal and integration.
 */
namespace Lansazo.Dominio.Entidades.PDV
{
    using Framework.Util;
    using System;

    public class PDV_Pos : IEntidade
    {
        public virtual Int16 Id_Pos { get; set; }

        public virtual String Descricao { get; set; }

        public virtual String Serial { get; set; }

        public virtual Boolean Pos_Padrao { get; set; }

        public virtual Boolean Integrado { get; set; }

        public virtual String Adquirente { get; set; }
    }
}
