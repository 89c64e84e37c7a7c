/*
 * Maps SIS_Atalho_Tela_inicial onto the atalho_tela_inicial table. None of its plain columns is
 * declared not-nullable or given a length, and its only join is the optional user reference.
 */
using Lansazo.Dominio.Entidades.Sistema;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Sistema
{
    public class SIS_Atalho_Tela_inicialMap : ClassMap<SIS_Atalho_Tela_inicial>
    {
        /// <summary>
        /// Mapa da entidade SIS_Atalho_Tela_inicial.
        /// </summary>
        public SIS_Atalho_Tela_inicialMap()
        {
            Table("atalho_tela_inicial");
            
            Id(x => x.Id_Atalho_Tela_inicial, "id_atalho_tela_inicial")
                .GeneratedBy.Native();
            Map(x => x.Descricao, "descricao");
            Map(x => x.Nome_Botao_Origem, "nome_botao_origem");
            Map(x => x.Tecla_Atalho, "tecla_atalho");
            Map(x => x.Rotulo_Permissao_Acesso, "rotulo_permissao_acesso");
            // Id_Aplicativo is stored as a raw value rather than as a reference. No SIS_Aplicativo
            // is loaded with the shortcut, and the generated schema has no foreign key for it.
            Map(x => x.Id_Aplicativo, "id_aplicativo");
            Map(x => x.Nome_Metodo_Executar, "nome_metodo_executar");
            Map(x => x.Sequencia, "sequencia");
            Map(x => x.Tipo_Atalho, "tipo_atalho");
            References(x => x.Usuario, "id_usuario");
        }
    }
}
