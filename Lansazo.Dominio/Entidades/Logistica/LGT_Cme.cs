/*
 * Describes one stock-movement kind keyed by Id_Cme: its name, an operation from
 * Enumerados.OperacaoCme, an optional counterpart id, valuation and print-grouping codes, and
 * whether values may be edited.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Cme : IEntidade
    {
        #region Propriedades

        public virtual Int16 Id_Cme { get; set; }

        public virtual String Nome { get; set; }

        public virtual Enumerados.OperacaoCme Operacao { get; set; }

        public virtual Int16? Id_Cme_Contrapartida { get; set; }

        public virtual Int16 Tipo_Valoracao { get; set; }

        public virtual bool Permite_Manipulacao_Valor { get; set; }

        public virtual Int16 Tipo_Agrupamento_Itens_Impressao { get; set; }
                
        #endregion
    }
}
