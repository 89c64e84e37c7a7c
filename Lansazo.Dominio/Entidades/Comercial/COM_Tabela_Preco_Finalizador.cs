using Lansazo.Dominio.Entidades.PDV;
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Tabela_Preco_Finalizador com o banco de dados
    /// </summary>
    public class COM_Tabela_Preco_Finalizador : IEntidade
    {
        #region PROPRIEDADES
        public virtual int Id_Tabela_Preco_Finalizador { get; set; }
        /// <summary>
        /// Each row pairs one price table with one finalizer.
        /// </summary>
        public virtual COM_Tabela_Preco Tabela_Preco { get; set; }
        public virtual PDV_Finalizador_Pdv Finalizador { get; set; }
        #endregion
    }
}
