using Lansazo.Dominio.Entidades.Pessoas;
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Tabela_Preco_Filial com o banco de dados
    /// </summary>
    public class COM_Tabela_Preco_Filial : IEntidade
    {
        #region PROPRIEDADES
        public virtual short Id_Tabela_Preco_Filial { get; set; }
        public virtual COM_Tabela_Preco Tabela_Preco { get; set; }
        public virtual PES_Filial Filial { get; set; }
        /// <summary>
        /// This percentage belongs to this branch link, separate from the one on COM_Tabela_Preco.
        /// </summary>
        public virtual decimal Percentual_Desconto { get; set; }
        public virtual bool Tabela_Padrao { get; set; }
        #endregion
    }
}
