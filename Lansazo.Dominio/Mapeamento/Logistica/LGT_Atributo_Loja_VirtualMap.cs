/*
 * Maps LGT_Atributo_Loja_Virtual to the atributo_loja_virtual table and links each attribute to
 * one Loja_Virtual through id_loja_virtual. Item rows point back here by id_atributo_loja_virtual.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    /// <summary>
    /// Mapemento da classe LGT_Atributo_Loja_Virtual.
    /// </summary>
    public class LGT_Atributo_Loja_VirtualMap : ClassMap<LGT_Atributo_Loja_Virtual>
    {
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public LGT_Atributo_Loja_VirtualMap()
        {
            Table("atributo_loja_virtual");

            Id(x => x.Id_Atributo_Loja_Virtual, "id_atributo_loja_virtual").GeneratedBy.Native();
            References(x => x.Loja_Virtual, "id_loja_virtual").Not.Nullable();
            Map(x => x.Tipo, "tipo").Not.Nullable();
            // Nome is the only column left nullable, and the generated schema caps it at 40
            // characters.
            Map(x => x.Nome, "nome").Length(40);
            Map(x => x.Codigo_Loja_Virtual, "codigo_loja_virtual").Not.Nullable();
        }
    }
}
