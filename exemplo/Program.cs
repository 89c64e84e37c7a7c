using System;
using System.Linq;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.Pessoas;
using ERP.API.Dominio.Entidades.Sistema;
using ERP.API.Framework.Conexao;
using ERP.API.Framework.Repositorio;
using ERP.API.Framework.Repositorio.Config;
using NHibernate.Tool.hbm2ddl;
using Npgsql;

namespace Exemplo
{
    /// <summary>
    /// Exemplo de uso das bibliotecas do ERP: grava a conexão com o PostgreSQL local no arquivo de conexões,
    /// cria a fábrica de sessões e as tabelas, grava e lê de volta uma empresa, uma filial e um produto.
    /// </summary>
    public class Program
    {
        const string Banco = "erp_exemplo";

        public static void Main(string[] args)
        {
            string servidor = args.Length > 0 ? args[0] : "127.0.0.1";
            CriarBanco(servidor);

            var conexao = new Xml_Conexao { NomeConexao = Banco, IpServidor = servidor, NomeDatabase = Banco, UsuarioBancoDados = "postgres", SenhaBancoDados = "postgres", TipoDeBanco = 4, ConexaoAtiva = 1 };
            var existente = ConexaoHelper.CarregarConexoes()?.conexao.FirstOrDefault(x => x.NomeConexao == Banco);
            conexao.IdConexao = existente?.IdConexao ?? 0;
            ConexaoHelper.SalvarConexao(conexao);
            Console.WriteLine("Conexão ativa: " + ConexaoHelper.RetornaConexaoAtiva().NomeConexao + " (" + ConexaoHelper.ArquivoConexoes + ")");

            ConfigSingleton.GetInstancia();
            new SchemaExport(FluentNHConfigurationSettings.Configuracao).Create(false, true);
            Console.WriteLine("Tabelas criadas: " + FluentNHConfigurationSettings.Configuracao.ClassMappings.Count + " classes mapeadas");

            var repositorio = RepositorioFactory<EMP_Empresa>.CriarRepositorio();
            var empresa = repositorio.Salva(new EMP_Empresa { Nome = "Empresa Exemplo" });
            var pais = repositorio.Salva(new PES_Pais { Nome = "Brasil", Id_Ibge = "1058" });
            var uf = repositorio.Salva(new PES_Uf { Uf = "SP", Nome = "São Paulo", Id_Ibge = "35", Pais = pais });
            var cidade = repositorio.Salva(new PES_Cidade { Nome = "Campinas", Id_Ibge = "3509502", Uf = uf });
            var filial = repositorio.Salva(new FIL_Filial
            {
                Codigo_Filial = 1, Razao_Social = "Exemplo Comércio Ltda", Nome_Fantasia = "Loja Centro", Apelido = "Centro",
                Cnpj = "11222333000181", Ie = "", Logradouro = "Rua Um", Endereco_Numero = "100", Complemento = "", Bairro = "Centro",
                Cep = "13010000", Fone1_Ddd = "19", Fone1_Numero = "32320000", Fone2_Ddd = "", Fone2_Numero = "", Site = "", Email = "",
                Im = "", Suframa = "", Cidade = cidade, Empresa = empresa
            });
            var perfil = repositorio.Salva(new SIS_Perfil_Usuario { Nome = "Administrador" });
            var usuario = repositorio.Salva(new SIS_Usuario { Login = "admin", Nome = "Administrador", Ativo = true, Email = "", Filial_Trabalho = filial, Perfil_Usuario = perfil });
            var fornecedor = repositorio.Salva(new PES_Pessoa
            {
                Nome = "Torrefação Serra", Data_Hora_Cadastro = DateTime.Now, Logradouro = "", Numero_Endereco = "", Bairro = "",
                Complemento = "", Cep = "", Observacao = "", Flag_Fornecedor = true, Usuario_Cadastro = usuario, Cidade = cidade
            });
            var produto = repositorio.Salva(new LGT_Produto
            {
                Id_Produto = 1001, Nome = "Café torrado 500g", Referencia_Interna_Produto = "CAF500", Preco_Venda = 18.90m,
                Descricao_Porcao = "", Receita = "", Informacao_Adicional = "", Data_Hora_Cadastro = DateTime.Now,
                Pessoa_Fornecedor = fornecedor, Usuario_Cadastro = usuario,
                Marca_Produto = repositorio.Salva(new LGT_Marca_Produto { Nome = "Serra" }),
                Unidade_Medida = repositorio.Salva(new LGT_Unidade_Medida { Sigla = "UN", Nome = "Unidade", Unidade_Primaria = true }),
                Hierarquia_Produto = repositorio.Salva(new LGT_Hierarquia_Produto { Id_Hierarquia_Produto = "01", Nome = "Mercearia", Sequencia = 1 }),
                Ncm = repositorio.Salva(new LGT_Ncm { Id_Ncm = "09012100", Nome = "Café torrado, não descafeinado" }),
                Situacao_Tributaria_Ipi = repositorio.Salva(new FIS_Situacao_Tributaria_Ipi { Id_Situacao_Tributaria_Ipi = 53, Codigo_Situacao_Tributaria_Ipi = "53", Nome = "Saída não tributada" })
            });

            // Lê de volta numa sessão nova
            repositorio.LimparCache();
            var empresaLida = repositorio.Retorna(empresa.Id_Empresa);
            var filialLida = repositorio.Consulta<FIL_Filial>(x => x.Empresa.Id_Empresa == empresaLida.Id_Empresa).Single();
            var produtoLido = repositorio.Consulta<LGT_Produto>().Single(x => x.Id_Produto == produto.Id_Produto);
            Console.WriteLine("Empresa {0}: {1}", empresaLida.Id_Empresa, empresaLida.Nome);
            Console.WriteLine("Filial {0}: {1} ({2}), {3}/{4}", filialLida.Codigo_Filial, filialLida.Nome_Fantasia, filialLida.Razao_Social, filialLida.Cidade.Nome, filialLida.Cidade.Uf.Uf);
            Console.WriteLine("Produto {0}: {1}, {2} {3:N2}, marca {4}, NCM {5}, fornecedor {6}", produtoLido.Id_Produto, produtoLido.Nome,
                produtoLido.Unidade_Medida.Sigla, produtoLido.Preco_Venda, produtoLido.Marca_Produto.Nome, produtoLido.Ncm.Id_Ncm, produtoLido.Pessoa_Fornecedor.Nome);
        }

        // Cria o banco do exemplo no PostgreSQL local se ainda não existir
        static void CriarBanco(string servidor)
        {
            using (var cn = new NpgsqlConnection("Server=" + servidor + ";Database=postgres;User ID=postgres;Password=postgres"))
            {
                cn.Open();
                if (new NpgsqlCommand("select 1 from pg_database where datname = '" + Banco + "'", cn).ExecuteScalar() == null)
                    new NpgsqlCommand("create database " + Banco, cn).ExecuteNonQuery();
            }
        }
    }
}
