/*
 * Holds a stock-movement type record with an id and a name. It also stores operation, valuation
 * and print-grouping enums, a value-manipulation flag, and a counterpart of its own type.
 */
using System;

namespace ERP.API.Dominio.Entidades.Logistica
{
    /// <summary>
    /// Objeto que representa a tabela [LGT_CME]
    /// </summary>
    public class LGT_Cme : IEntidade
    {
        public virtual Int16 Id_Cme { get; set; }

        public virtual String Nome { get; set; }

        public virtual Enumerados.OperacaoCme Operacao { get; set; }

        /// <summary>
        /// References another LGT_Cme record. Nothing in this class keeps it non-null or distinct
        /// from this instance.
        /// </summary>
        public virtual LGT_Cme Cme_Contrapartida { get; set; }

        public virtual Enumerados.TipoValoracaoCme Tipo_Valoracao { get; set; }

        public virtual Boolean Permite_Manipulacao_Valor { get; set; }

        public virtual Enumerados.TipoAgrupamentoItensImpressaoCme Tipo_Agrupamento_Itens_Impressao { get; set; }
    }
}
