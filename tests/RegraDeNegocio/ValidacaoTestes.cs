/*
 * Runs ValidarEntidadeFactory on an invalid and a valid instance of many models and checks the
 * exact messages the rules produce. Erros turns the outcome into a list: empty when validation
 * passes, otherwise the Erro of each Inconformidade carried by the RegraDeNegocioException.
 * Assert.Equal on arrays also fixes the order of the messages. Some rules compare against data set
 * up by Mundo.Preparar, such as the existing filial, user, client and city, so Preparar must run
 * first.
 */
using System.Collections.Generic;
using System.Linq;
using ERP.API.Dominio.Models;
using ERP.API.Dominio.Models.Financeiro;
using ERP.API.Dominio.Models.Geral.Empresa;
using ERP.API.Dominio.Models.Geral.Filial;
using ERP.API.Dominio.Models.Logistica;
using ERP.API.Dominio.Models.Pessoas;
using ERP.API.Dominio.Models.Pessoas.Pessoa;
using ERP.API.Dominio.Models.Sistema.Usuario;
using ERP.API.RegraDeNegocio;
using Xunit;
using static ERP.API.Dominio.Enumerados;

namespace Testes.RegraDeNegocio
{
    public class ValidacaoTestes
    {
        static List<string> Erros<T>(T model, TipoDeValidacao tipo = TipoDeValidacao.AoIncluir) where T : IModel
        {
            // Only RegraDeNegocioException counts as a rejection; any other exception escapes and
            // fails the test.
            try { ValidarEntidadeFactory<T>.Validar(model, tipo); return new List<string>(); }
            catch (RegraDeNegocioException e) { return e.Inconformidades.Select(x => x.Erro).ToList(); }
        }

        /// <summary>
        /// A filial whose CNPJ is chosen by the caller, so the cases below differ only in that
        /// value.
        /// </summary>
        static FilialModel Filial(string cnpj) => new FilialModel { Codigo = 2, Cnpj = cnpj, RazaoSocial = "Filial 2", Apelido = "F2", Cidade = Mundo.Campinas.Id_Cidade, ConfiguracaoFilial = new ConfiguracaoFilialModel() };

        /// <summary>
        /// One valid person carrying both individual and company data; tipo chooses the kind, and
        /// both 1 and 2 pass.
        /// </summary>
        static PessoaModel Pessoa(short tipo) => new PessoaModel
        {
            TipoEntidade = tipo, Nome = "Ana", Logradouro = "Rua A", Bairro = "Centro", Fone1 = "(19) 3232-0000", Celular = "", FoneComercial = "", Cep = "13010-000",
            Cidade = Mundo.Campinas.Id_Cidade, FlagCliente = true, IdPotencial = 1, PessoaFisica = new PessoaFisicaModel { Cpf = "529.982.247-25", Sexo = 1 },
            PessoaJuridica = new PessoaJuridicaModel { Cnpj = "11.444.777/0001-61", Ie = "", IndicadorIe = 9 },
            ListaFiliais = new List<PessoaFilialModel> { new PessoaFilialModel { IdFilial = 1, Autorizado = true } }, ListaContatos = new List<PessoaContatoModel>()
        };

        [Fact]
        public void Cada_modelo_registrado_recusa_o_invalido_com_as_regras_quebradas_e_aceita_o_valido()
        {
            Mundo.Preparar();
            Assert.Equal(new[] { "- O nome é obrigatório", "- As configurações da empresa não foram informadas" }, Erros(new EmpresaModel()));
            Assert.Empty(Erros(new EmpresaModel { NomeEmpresa = "E", ConfiguracaoEmpresa = new ConfiguracaoEmpresaModel() }));
            // A wrong check digit is refused. The formatted CNPJ of the existing filial is still
            // found as a duplicate, and the message shows it without punctuation.
            Assert.Contains("- O CNPJ informado é inválido.", Erros(Filial("11222333000182")));
            Assert.Contains("- A filial " + Mundo.Filial.Id_Filial + " está cadastrada com o CNPJ 11222333000181.", Erros(Filial("11.222.333/0001-81")));
            Assert.Empty(Erros(Filial("11444777000161")));
            // A login of 13 characters exceeds the limit of 10, and profile -2 counts as none
            // selected.
            Assert.Equal(new[] { "- O login não deve conter mais que 10 caracteres", "- O nome é obrigatório", "- Selecione o perfil do usuário" }, Erros(new UsuarioModel { Login = "caixa-noturno", IdPerfilUsuario = -2 }));
            // A repeated login is reported with the id of the user who already has it.
            Assert.Equal(new[] { "- O usuário " + Mundo.Usuario.Id_Usuario + " está cadastrado com o login rn." }, Erros(new UsuarioModel { Login = "rn", Nome = "Outro" }));
            Assert.Empty(Erros(new UsuarioModel { Login = "ana", Nome = "Ana" }));
            Assert.Empty(Erros(Pessoa(1)));
            Assert.Empty(Erros(Pessoa(2)));
            // The unknown client id 999999 fails; with the prepared client and a value of 10 the
            // voucher passes.
            Assert.Equal(new[] { "- Cliente inválido ou não cadastrado." }, Erros(new ValeCreditoModel { Codigo = "1-1-01", Id_Cliente = 999999 }));
            Assert.Empty(Erros(new ValeCreditoModel { Codigo = "1-1-01", Id_Cliente = Mundo.Cliente.Id_Entidade, Valor = 10 }));
            // TipoItem 77 on an otherwise empty product gives 10 messages; only their count is
            // checked.
            Assert.Equal(10, Erros(new ProdutoModel { TipoItem = 77 }).Count);
            Assert.Empty(Erros(new ProdutoModel { Nome = "Café", PrecoAquisicao = 5, PrecoCusto = 6, PrecoVenda = 9, IdHierarquiaProduto = "01", IdMarcaProduto = 1, IdNcm = "09012100", IdPessoaFornecedor = 1, IdUnidadeMedida = 1, TipoItem = 1, Cest = "1709600" }));
            Assert.Equal(new[] { "- O nome deve conter no máximo 40 caracteres." }, Erros(new MarcaProdutoModel { Nome = new string('x', 41) }));
            Assert.Empty(Erros(new MarcaProdutoModel { Nome = "Serra" }));
            Assert.Equal(new[] { "- A sigla deve conter no máximo 20 caracteres.", "- As casas decimais não podem ser maior que 10." }, Erros(new UnidadeMedidaModel { Sigla = new string('x', 21), Nome = "Caixa", CasasDecimais = 11 }));
            Assert.Empty(Erros(new UnidadeMedidaModel { Sigla = "CX", Nome = "Caixa", CasasDecimais = 2 }));
            Assert.Equal(new[] { "- Informe a operação do CME.", "- Selecione uma operação válida.", "- Selecione o tipo de valoração.", "- Selecione um tipo de valoração válida." }, Erros(new CmeModel { Nome = "Venda" }));
            // With Operacao 1, IdCme 501 breaks the entry-id rule, yet the same id passes with
            // Operacao 2. Operacao 4 asks for a counterpart CME, and -2 counts as none.
            Assert.Equal(new[] { "o Id para operações do tipo entrada devem começar com 1." }, Erros(new CmeModel { IdCme = 501, Nome = "Compra", Operacao = 1, TipoValoracao = 1 }));
            Assert.Equal(new[] { "- Selecione o CME de contrapartida." }, Erros(new CmeModel { IdCme = 502, Nome = "Transf.", Operacao = 4, TipoValoracao = 2, IdCmeContraPartida = -2 }));
            Assert.Empty(Erros(new CmeModel { IdCme = 501, Nome = "Venda", Operacao = 2, TipoValoracao = 3 }));
            var tabela = new TabelaVariacaoModel { Nome = "Cor" };
            // Items in the list are validated too: an empty item name fails, and the same instance
            // passes once the name is filled in.
            tabela.ListaItens.Add(new ItemTabelaVariacaoModel { Nome = "" });
            Assert.Equal(new[] { "- O nome do item deve ser preenchido" }, Erros(tabela));
            tabela.ListaItens[0].Nome = "Azul";
            Assert.Empty(Erros(tabela));
            // Empty models of these two types produce no messages.
            Assert.Empty(Erros(new DocumentoReceberModel()));
            Assert.Empty(Erros(new DocumentoEstoqueModel()));

            // a alteração também é validada; pessoa jurídica não contribuinte sem IE é aceita
            Assert.Equal(new[] { "- O nome deve conter no máximo 40 caracteres." }, Erros(new MarcaProdutoModel { Nome = new string('x', 41) }, TipoDeValidacao.AoAtualizar));
            Assert.Equal(new[] { "o Id para operações do tipo entrada devem começar com 1." }, Erros(new CmeModel { IdCme = 501, Nome = "Compra", Operacao = 1, TipoValoracao = 1 }, TipoDeValidacao.AoAtualizar));
            var semIe = Pessoa(2);
            semIe.PessoaJuridica.Ie = null;
            Assert.Empty(Erros(semIe));
            // pessoa sem celular e sem telefone comercial (nulos) é aceita; sem o telefone principal, pede-o
            var semCelular = Pessoa(1);
            semCelular.Celular = semCelular.FoneComercial = null;
            Assert.Empty(Erros(semCelular));
            semCelular.Fone1 = null;
            Assert.Equal(new[] { "- Informe o telefone." }, Erros(semCelular));
        }
    }
}
