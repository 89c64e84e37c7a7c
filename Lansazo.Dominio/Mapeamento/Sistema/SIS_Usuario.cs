/*
 * Maps system users to usuario. A user row holds a login, name, password, active, seller and
 * technician flags, display and printer preferences, and an optional picture. The profile is kept
 * as a plain id column. The working branch and the linked entity are many-to-one references, and
 * only the branch is required.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Sistema;
using NHibernate.Type;

namespace Lansazo.Dominio.Mapeamento.Sistema
{
    public class SIS_UsuarioMap : ClassMap<SIS_Usuario>
    {
        public SIS_UsuarioMap()
        {
            Table("usuario");
            Id(x => x.Id_Usuario, "id_usuario")
                .GeneratedBy.Native();
            Map(x => x.Login, "login")
                .Length(20)
                .Not.Nullable();
            Map(x => x.Nome, "nome")
                .Length(40)
                .Not.Nullable();
            Map(x => x.Ativo, "ativo")
                .Not.Nullable();
            Map(x => x.Senha, "senha")
                .Length(32);
            Map(x => x.Id_Ultimo_Correio_Eletronico_Lido, "id_ultimo_correio_eletronico_lido");
            // This is a plain id rather than a References, so NHibernate loads no profile object.
            // Reading the profile means looking up perfil_usuario by this id.
            Map(x => x.Id_Perfil_Usuario, "id_perfil_usuario")
                .Not.Nullable();
            Map(x => x.Vendedor, "vendedor")
                .Not.Nullable();
            Map(x => x.Email, "email")
                .Length(80)
                .Not.Nullable();
            Map(x => x.Tecnico, "tecnico")
                .Not.Nullable();
            Map(x => x.Id_Vendedor_Umovme, "id_vendedor_umovme");
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            Map(x => x.Exibir_Atalhos_Reduzidos, "exibir_atalhos_reduzidos");
            Map(x => x.Exibir_Menu_Reduzido, "exibir_menu_reduzido");
            Map(x => x.Exibir_Avisos_Sistema_Reduzido, "exibir_avisos_sistema_reduzido");
            Map(x => x.Codigo_Autorizacao,"codigo_autorizacao");
            // BinaryBlobType stores the picture bytes in a BLOB column, so the picture is read and
            // written as one binary value with no length set by this mapping.
            Map(x => x.Imagem_Usuario, "imagem_usuario").CustomType<BinaryBlobType>();
            Map(x => x.Funcao_Inicial_Faturamento,"funcao_inicial_faturamento");
            Map(x => x.Bloquear_Funcao_Inicial_Faturamento,"bloquear_funcao_inicial_faturamento");
            Map(x => x.Impressora_Padrao_Comprovante,"impressora_padrao_comprovante");
            Map(x => x.Impressora_Padrao_Etiqueta,"impressora_padrao_etiqueta");
            // Property and column names differ: TipoEmissoaPedidoVenda is stored in
            // tipo_emissao_pedido_venda, so renaming either side must keep this pairing.
            Map(x => x.TipoEmissoaPedidoVenda, "tipo_emissao_pedido_venda");
            // Not.Nullable makes the working branch required, so a user cannot be saved without
            // one. The id_entidade reference below may stay empty.
            References(x => x.Filial_Trabalho, "id_filial_trabalho")
                .Not.Nullable();
            References(x => x.Entidade, "id_entidade");
        }
    }
}
