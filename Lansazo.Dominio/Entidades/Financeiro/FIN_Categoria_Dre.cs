/*
 * Stores a DRE category with a description and an operation type from the bank-entry enum, and
 * exposes that type's readable text through a derived read-only property.
 */
using System;
using Lansazo.Framework.Util;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    /// <summary>
    /// Entidade: FIN_Categoria_Dre
    /// </summary>
    public class FIN_Categoria_Dre : IEntidade
    {
        #region Propriedades
        public virtual Int32 Id_Categoria_Dre { get; set; }
        public virtual String Descricao { get; set; }
        public virtual Enumerados.OperacaoLancamentoBancario Tipo_Operacao { get; set; }
        public virtual String Descricao_Tipo_Operacao 
        { 
            get 
            { 
                // Computed on each read, so it follows Tipo_Operacao at once and is never stored.
                return EnumHelper.RetornaDescricaoEnum(Tipo_Operacao); 
            } 
        }
        #endregion
    }
}
