/*
 * Defines a price table with a name, an import code, a default discount percentage, an active flag
 * and audit fields. It also carries the Tipo_Acrescimo flag and a short-coded table type.
 */
using System;
using Lansazo.Dominio.Entidades.Sistema;
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Tabela_Preco com o banco de dados
    /// </summary>
    public class COM_Tabela_Preco : IEntidade
    {
        #region PROPRIEDADES
        public virtual short Id_Tabela_Preco { get; set; }
        public virtual string Codigo_Importacao { get; set; }
        public virtual string Nome { get; set; }
        public virtual decimal Percentual_Desconto { get; set; }
        public virtual Boolean Ativo { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        public virtual SIS_Usuario Usuario_Alteracao { get; set; }
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        /// <summary>
        /// Despite its name this is a bool, so it can only hold one of two modes.
        /// </summary>
        public virtual bool Tipo_Acrescimo { get; set; }
        public virtual short Tipo_Tabela_Preco { get; set; }
        #endregion
    }
}
