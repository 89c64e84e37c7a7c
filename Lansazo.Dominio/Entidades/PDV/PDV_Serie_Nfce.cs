namespace Lansazo.Dominio.Entidades.PDV
{
    using System;
    using Framework.Util;

    /// <summary>
    /// Holds both the Ecf reference and a separate Guid_Ecf string. This class does not keep
    /// Guid_Ecf equal to Ecf.Guid.
    /// </summary>
    public class PDV_Serie_Nfce : IEntidade
    {
        /// <summary>Propriedade Identificador da Série de NFC-e</summary>      
        public virtual Int32 Id_Serie_Nfce { get; set; }

        /// <summary>Propriedade ECF</summary>      
        public virtual PDV_Ecf Ecf { get; set; }

        /// <summary>Propriedade Guid da ECF </summary>      
        public virtual String Guid_Ecf { get; set; }

        /// <summary>Propriedade Serie </summary>      
        public virtual String Serie { get; set; }

        /// <summary>Propriedade Sequencia </summary>      
        public virtual Int32 Sequencia { get; set; }
    }
}
