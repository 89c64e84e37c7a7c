namespace Lansazo.Dominio.Entidades.Pessoas
{
    using System;
    using Framework.Util;

    /// <summary>Dados da pessoa física </summary>
    public class PES_Pessoa_Fisica : IEntidade
    {
        /// <summary>Propriedade Código Pessoa Física</summary>      
        public virtual Int32 Id_Entidade { get; set; }

        /// <summary>Propriedade CPF</summary>      
        public virtual String Cpf { get; set; }

        /// <summary>Propriedade RG</summary>      
        public virtual String Rg { get; set; }

        /// <summary>Propriedade Data de Nascimento</summary>      
        public virtual Nullable<DateTime> Data_Nascimento { get; set; }

        /// <summary>Propriedade Sexo</summary>      
        public virtual Int16 Sexo { get; set; }

        /// <summary>Propriedade IE</summary>      
        public virtual String Ie { get; set; }

        /// <summary>Propriedade IndicadorIE</summary>      
        public virtual Nullable<Int32> IndicadorIE { get; set; }

        /// <summary>Propriedade NomeMae</summary>      
        public virtual String NomeMae { get; set; }

        /// <summary>Propriedade NomePai</summary>      
        public virtual String NomePai { get; set; }
    }
}
