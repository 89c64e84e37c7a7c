namespace Lansazo.Dominio.Entidades.Pessoas
{
    using System;
    using Framework.Util;

    /// <summary>Dados da pessoa jurídica </summary>
    public class PES_Pessoa_Juridica : IEntidade
    {
        /// <summary>Propriedade Código Pessoa Jurídica</summary>      
        public virtual Int32 Id_Entidade { get; set; }

        /// <summary>Propriedade CNPJ</summary>      
        public virtual String Cnpj { get; set; }

        /// <summary>Propriedade IE</summary>      
        public virtual String Ie { get; set; }

        /// <summary>Propriedade Nome Fantasia</summary>      
        public virtual String Nome_Fantasia { get; set; }

        /// <summary>Propriedade Suframa</summary>      
        public virtual String Suframa { get; set; }

        /// <summary>Propriedade Codigo_Regime_Tributario</summary>      
        public virtual Int16 Codigo_Regime_Tributario { get; set; }

        /// <summary>Propriedade IndicadorIE</summary>      
        public virtual Int32 IndicadorIE { get; set; }

        /// <summary>Propriedade Consumidor_Final </summary>      
        public virtual Boolean Consumidor_Final { get; set; }
    }
}
