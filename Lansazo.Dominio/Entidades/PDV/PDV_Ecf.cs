/*
 * Plain data entity that describes one registered ECF: model, serial number, a second serial
 * field, cash register number, status and type codes, a GUID string and the SEFAZ accreditation
 * number.
 */
namespace Lansazo.Dominio.Entidades.PDV
{
    using System;
    using Framework.Util;

    public class PDV_Ecf : IEntidade
    {
        public virtual Int16 Id_Ecf { get; set; }

        public virtual String Modelo { get; set; }

        public virtual String Numero_Serie { get; set; }

        public virtual Int16 Numero_Caixa { get; set; }

        public virtual String Numero_Serie_Criptografado { get; set; }

        public virtual Int16 Situacao { get; set; }

        public virtual Int16 Tipo_Ecf { get; set; }

        public virtual String Guid { get; set; }

        public virtual String Numero_Credenciamento_Sefaz { get; set; }
    }
}
