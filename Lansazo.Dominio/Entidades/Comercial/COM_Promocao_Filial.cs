using Lansazo.Dominio.Entidades.Pessoas;
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Promocao_Filial com o banco de dados
    /// </summary>
    public class COM_Promocao_Filial : IEntidade
    {
        #region PROPRIEDADES
        public virtual int Id_Promocao_Filial { get; set; }
        /// <summary>
        /// Each row pairs one promotion with one branch.
        /// </summary>
        public virtual COM_Promocao Promocao { get; set; }
        public virtual PES_Filial Filial { get; set; }
        #endregion
    }
}
