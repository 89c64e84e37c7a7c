using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    /// <summary>
    /// Representa a Classe de Mapeamento para <see cref="LGT_Local_Estoque"/>
    /// </summary>
    public class LGT_Local_EstoqueMap : ClassMap<LGT_Local_Estoque>
    {
        /// <summary>
        /// Inicializa uma nova instancia de <see cref="LGT_Local_EstoqueMap"/>
        /// </summary>
        public LGT_Local_EstoqueMap() {
            Table("local_estoque");
            // The same Id_Local_Estoque may repeat across branches. Neither part is generated, so
            // both must be set before saving.
            CompositeId().KeyReference(x => x.Filial, "id_filial")
               .KeyProperty(x => x.Id_Local_Estoque, "id_local_estoque");
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Cfg_Controlar_Enderecos, "cfg_controlar_enderecos").Not.Nullable();
            Map(x => x.Cfg_Niveis_Endereco, "cfg_niveis_endereco").Not.Nullable();
            Map(x => x.Cfg_Aceita_Negativo, "cfg_aceita_negativo").Not.Nullable();
        }
    }
}
