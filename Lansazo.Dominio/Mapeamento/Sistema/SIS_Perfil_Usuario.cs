/*
 * Maps user profiles to perfil_usuario: a required name plus discount, price-change and
 * installment limits.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Mapeamento.Sistema
{
    public class SIS_Perfil_UsuarioMap : ClassMap<SIS_Perfil_Usuario>
    {
        public SIS_Perfil_UsuarioMap()
        {
            Table("perfil_usuario");
            Id(x => x.Id_Perfil_Usuario, "id_perfil_usuario")
                .GeneratedBy.Native();
            Map(x => x.Nome, "nome")
                .Length(40)
                .Not.Nullable();
            // Precision 12 with scale 2 allows 10 integer digits and 2 decimals, for example
            // 9999999999.99. The two price-change percentages below use scale 4, so a value such
            // as 12.3456 keeps all its digits.
            Map(x => x.Percentual_Desconto_Maximo, "percentual_desconto_maximo")
                .Precision(12)
                .Scale(2);
            Map(x => x.Percentual_Maximo_Aumento_Preco, "perc_max_aumento_preco_produto")
                .Precision(12)
                .Scale(4);
            Map(x => x.Percentual_Maximo_Reducao_Preco, "perc_max_reducao_preco_produto")
                .Precision(12)
                .Scale(4);
            Map(x => x.Numero_Maximo_Parcelas, "numero_maximo_parcelas");
        }
    }
}
