namespace Lansazo.Dominio.Entidades.Pessoas
{
    using System;
    using Framework.Util;

    /// <summary>Códigos de pais </summary>
    public class PES_Pais : IEntidade
    {
        /// <summary>Código do país </summary>
        public virtual Int16 Id_Pais { get; set; }

        /// <summary>Nome do país </summary>
        public virtual String Nome { get; set; }

        /// <summary>Código do país segundo tabela IBGE </summary>
        public virtual String Id_Ibge { get; set; }
    }
}
