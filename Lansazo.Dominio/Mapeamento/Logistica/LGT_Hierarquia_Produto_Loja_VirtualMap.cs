/*
 * Maps LGT_Hierarquia_Produto_Loja_Virtual to the hierarquia_produto_loja_virtual table. Each row
 * pairs one Loja_Virtual with one Hierarquia_Produto and keeps the store-side code and status for
 * that pair.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    /// <summary>
    /// Mapeamento da classe LGT_Hierarquia_Produto_Loja_Virtual.
    /// </summary>
    public class LGT_Hierarquia_Produto_Loja_VirtualMap : ClassMap<LGT_Hierarquia_Produto_Loja_Virtual>
    {
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public LGT_Hierarquia_Produto_Loja_VirtualMap()
        {
            Table("hierarquia_produto_loja_virtual");

            Id(x => x.Id_Hierarquia_Produto_Loja_Virtual, "id_hierarquia_produto_loja_virtual").GeneratedBy.Native();
            // Both references are required, so a row cannot be saved without its Loja_Virtual and
            // Hierarquia_Produto, while the code and status columns below stay optional.
            References(x => x.Loja_Virtual, "id_loja_virtual").Not.Nullable();
            References(x => x.Hierarquia_Produto, "id_hierarquia_produto").Not.Nullable();
            Map(x => x.Situacao_Loja_Virtual, "situacao_loja_virtual");
            Map(x => x.Codigo_Loja_Virtual, "codigo_loja_virtual");
        }
    }
}
