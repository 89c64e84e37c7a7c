/*
 * Maps stock locations to local_estoque. Each row is keyed by branch plus location id and has a
 * name and required configuration flags.
 */
using FluentNHibernate.Mapping;
#region Using Entidades

using Lansazo.Dominio.Entidades.Logistica;

#endregion

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Local_EstoqueMap : ClassMap<LGT_Local_Estoque>
    {
        public LGT_Local_EstoqueMap()
        {
            this.Table("local_estoque");

            // There is no generator for this composite key, so both Id_Filial and Id_Local_Estoque
            // must be set before saving. The same location id can appear under different branches.
            this.CompositeId().KeyProperty(x => x.Id_Filial, "id_filial")
                                .KeyProperty(x => x.Id_Local_Estoque, "id_local_estoque");

            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            // Each Cfg_ column is not null, so these flags must hold a value on every save.
            Map(x => x.Cfg_Controlar_Enderecos, "cfg_controlar_enderecos").Not.Nullable();
            Map(x => x.Cfg_Niveis_Endereco, "cfg_niveis_endereco").Not.Nullable();
            Map(x => x.Cfg_Aceita_Negativo, "cfg_aceita_negativo").Not.Nullable();
            Map(x => x.Cfg_Inativo, "cfg_inativo").Not.Nullable();
        }
    }
}
