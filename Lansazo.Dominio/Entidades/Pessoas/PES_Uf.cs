namespace Lansazo.Dominio.Entidades.Pessoas
{
    using System;
    using Framework.Util;

    /// <summary>Estados brasileiros</summary>
    public class PES_Uf : IEntidade
    {
        /// <summary>Propriedade Sigla do estado</summary>      
        public virtual String Uf { get; set; }

        /// <summary>Propriedade Nome</summary>      
        public virtual String Nome { get; set; }

        /// <summary>Propriedade Id do Ibge</summary>      
        public virtual String Id_Ibge { get; set; }

        /// <summary>Propriedade Id do Pais</summary>      
        public virtual PES_Pais Pais { get; set; }

        /// <summary>Propriedade Fundo de Pobreza</summary>      
        public virtual decimal FundoPobreza { get; set; }
        
    }
}
