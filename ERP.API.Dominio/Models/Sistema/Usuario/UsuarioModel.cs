/*
 * A user record for the API: identity and login fields, an optional linked entity, a work branch
 * and company, role flags, and a long set of per-feature permission flags. It inherits the
 * validation mode, success flag and error list from ModelBase. Each property is mapped to an
 * explicit camelCase JSON key, so renaming a property in C# leaves the wire format unchanged. Ids
 * are shorts, limited to 32767, except the nullable int links.
 */
using static ERP.API.Dominio.Enumerados;
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Sistema.Usuario
{
    public class UsuarioModel : ModelBase
    {
        /// <summary>
        /// A short, so ids above 32767 cannot be stored here.
        /// </summary>
        [JsonProperty("idUsuario")]
        public short IdUsuario { get; set; }

        [JsonProperty("login")]
        public string Login { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("senha")]
        public string Senha { get; set; }

        [JsonProperty("ativo")]
        public bool Ativo { get; set; }

        [JsonProperty("idPerfilUsuario")]
        public short IdPerfilUsuario { get; set; }

        /// <summary>
        /// The branch the user works in, in the same short range used by Id_Filial elsewhere.
        /// </summary>
        [JsonProperty("idFilialTrabalho")]
        public short IdFilialTrabalho { get; set; }

        [JsonProperty("vendedor")]
        public bool Vendedor { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        /// <summary>
        /// The property is named Entidade but carries the JSON key "idEntidade"; null means no
        /// entity is linked.
        /// </summary>
        [JsonProperty("idEntidade")]
        public int? Entidade { get; set; }

        /// <summary>
        /// A text form of the linked entity, set separately from the nullable id and not derived
        /// from it.
        /// </summary>
        [JsonProperty("entidadeStr")]
        public string EntidadeStr { get; set; }

        [JsonProperty("tecnico")]
        public bool Tecnico { get; set; }

        /// <summary>
        /// Nullable, so a user can exist with no id in that system.
        /// </summary>
        [JsonProperty("idVendedorUmovme")]
        public int? Id_Vendedor_Umovme { get; set; }

        [JsonProperty("idEmpresa")]
        public short IdEmpresa { get; set; }

        /// <summary>
        /// Every permission flag is a plain bool defaulting to false, so a permission missing from
        /// the JSON or never set stays off.
        /// </summary>
        [JsonProperty("permissaoProdutos")]
        public bool PermissaoProdutos { get; set; }

        /// <summary>
        /// The flags come in groups per area: a view flag, then flags for adding and changing, and
        /// for deleting, reversing or other actions where present. No rule here makes an action
        /// flag require its view flag.
        /// </summary>
        [JsonProperty("permissaoProdutosIncluirAlterar")]
        public bool PermissaoProdutosIncluirAlterar { get; set; }

        [JsonProperty("permissaoVendas")]
        public bool PermissaoVendas { get; set; }

        [JsonProperty("permissaoPessoasIncluir")]
        public bool PermissaoPessoasIncluir { get; set; }

        [JsonProperty("permissaoPessoasAlterar")]
        public bool PermissaoPessoasAlterar { get; set; }

        [JsonProperty("permissaoPessoas")]
        public bool PermissaoPessoas { get; set; }

        /// <summary>
        /// Mapped to "permissaoDashboard", the same key DashboardModel uses for its flag.
        /// </summary>
        [JsonProperty("permissaoDashboard")]
        public bool PermissaoDasboard { get; set; }

        [JsonProperty("permissaoPedidos")]
        public bool PermissaoPedidos { get; set; }

        [JsonProperty("permissaoPrecosAlterar")]
        public bool PermissaoPrecosAlterar { get; set; }

        [JsonProperty("permissaoPrecosAquisicao")]
        public bool PermissaoPrecosAquisicao { get; set; }

        [JsonProperty("permissaoPrecosCusto")]
        public bool PermissaoPrecosCusto { get; set; }

        [JsonProperty("permissaoPrecos")]
        public bool PermissaoPrecos { get; set; }

        [JsonProperty("permissaoSaldosEstoque")]
        public bool PermissaoSaldosEstoque { get; set; }

        [JsonProperty("permissaoVisualizarDocumentosEstoque")]
        public bool PermissaoVisualizarDocumentosEstoque { get; set; }

        [JsonProperty("permissaoDocumentosEstoque")]
        public bool PermissaoDocumentosEstoque { get; set; }

        [JsonProperty("permissaoEstornarDocumentosEstoque")]
        public bool PermissaoEstornarDocumentosEstoque { get; set; }

        [JsonProperty("permissaoCme")]
        public bool PermissaoCme { get; set; }

        [JsonProperty("permissaoIncluirAlterarCme")]
        public bool PermissaoIncluirAlterarCme { get; set; }

        [JsonProperty("permissaoExcluirCme")]
        public bool PermissaoExcluirCme { get; set; }

        [JsonProperty("permissaoMarcas")]
        public bool PermissaoMarcas { get; set; }

        [JsonProperty("permissaoIncluirAlterarMarcas")]
        public bool PermissaoIncluirAlterarMarcas { get; set; }

        [JsonProperty("permissaoExcluirMarcas")]
        public bool PermissaoExcluirMarcas { get; set; }

        [JsonProperty("permissaoTabelasVariacao")]
        public bool PermissaoTabelasVariacao { get; set; }

        [JsonProperty("permissaoIncluirAlterarTabelasVariacao")]
        public bool PermissaoIncluirAlterarTabelasVariacao { get; set; }

        [JsonProperty("permissaoExcluirTabelasVariacao")]
        public bool PermissaoExcluirTabelasVariacao { get; set; }

        [JsonProperty("permissaoUnidadeMedidas")]
        public bool PermissaoUnidadeMedidas { get; set; }

        [JsonProperty("permissaoIncluirAlterarUnidadeMedidas")]
        public bool PermissaoIncluirAlterarUnidadeMedidas { get; set; }

        [JsonProperty("permissaoExcluirUnidadeMedidas")]
        public bool PermissaoExcluirUnidadeMedidas { get; set; }

        [JsonProperty("permissaoFiliais")]
        public bool PermissaoFiliais { get; set; }

        [JsonProperty("permissaoUsuarios")]
        public bool PermissaoUsuarios { get; set; }

        [JsonProperty("permissaoIncluirAlterarUsuarios")]
        public bool PermissaoIncluirAlterarUsuarios { get; set; }

        [JsonProperty("permissaoExcluirUsuarios")]
        public bool PermissaoExcluirUsuarios { get; set; }

        /// <summary>
        /// Controls changing the salesperson, kept apart from the Vendedor flag that marks the user
        /// as a salesperson.
        /// </summary>
        [JsonProperty("permissaoAlterarVendedor")]
        public bool PermissaoAlterarVendedor { get; set; }

    }
}
