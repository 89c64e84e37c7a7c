/*
 * Seeds, once per test process, the reference data the business-rule tests share, and offers
 * helpers that create more rows. Preparar locks, resets the session on every call and seeds only
 * while Filial is null, keeping each saved entity in a static field the tests read directly.
 * Seeding order matters: Pessoa needs Usuario, Nop needs Pis and Cofins, and Produto needs the
 * private marca, unidade, ncm and ipi. Salva blanks null string properties before saving.
 */
using System;
using System.Linq;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Financeiro;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Geral.Filial;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.Pessoas;
using ERP.API.Dominio.Entidades.Sistema;
using ERP.API.Framework.Repositorio;
using Testes.ERPFramework;
using static ERP.API.Dominio.Enumerados;

namespace Testes.RegraDeNegocio
{
    /// <summary>
    /// Cadastro base das regras de negócio no banco erp_testes, criado uma vez por processo:
    /// empresa e filial (SP) com suas configurações, usuário, cliente (RJ), fornecedor e produto.
    /// </summary>
    public static class Mundo
    {
        /// <summary>
        /// Computed on each read, so every use calls the factory again.
        /// </summary>
        public static IRepositorio<IEntidade> Rep => RepositorioFactory<IEntidade>.CriarRepositorio();
        public static EMP_Empresa Empresa;
        public static FIL_Filial Filial;
        public static FIL_Configuracao_Filial ConfigFilial;
        public static EMP_Configuracao_Empresa ConfigEmpresa;
        public static FIS_Situacao_Tributaria_Icms Cst00, Cst10;
        public static FIS_Situacao_Tributaria_Pis Pis;
        public static FIS_Situacao_Tributaria_Cofins Cofins;
        public static FIS_Regra_Tributacao RegraNormal, RegraSt;
        public static FIS_Nop NopVenda, NopVendaFora, NopPdv;
        public static FIN_Tipo_Lancamento_Financeiro Abertura, Acrescimo, Desconto, Quitacao;
        public static FIN_Tipo_Documento_Financeiro Duplicata;
        public static SIS_Usuario Usuario;
        public static PES_Pessoa Cliente, Fornecedor;
        public static PES_Cidade Campinas, Niteroi;
        public static LGT_Hierarquia_Produto Hierarquia;
        static LGT_Marca_Produto marca;
        static LGT_Unidade_Medida unidade;
        static LGT_Ncm ncm;
        static FIS_Situacao_Tributaria_Ipi ipi;

        public static void Preparar()
        {
            // Serializes callers so two tests can't both see Filial as null and seed twice.
            lock (typeof(Mundo))
            {
                // Runs before the early return, so it happens on every call.
                BancoErp.Preparar();
                Rep.RepositorioSession.Clear(); // a sessão é por thread: cada teste começa sem o que outro deixou nela
                // Filial marks that seeding has happened: once it is set, later calls stop here
                // with the static fields already filled.
                if (Filial != null) return;
                var rep = Rep;
                var pais = rep.Salva(new PES_Pais { Nome = "Brasil", Id_Ibge = "1058" });
                // Campinas is in SP like the branch and Niteroi is in RJ, so Cliente makes
                // interstate sales and Campinas customers make internal ones.
                Campinas = rep.Salva(new PES_Cidade { Nome = "Campinas", Id_Ibge = "3509502", Uf = rep.Salva(new PES_Uf { Uf = "SP", Nome = "São Paulo", Id_Ibge = "35", Pais = pais }) });
                Niteroi = rep.Salva(new PES_Cidade { Nome = "Niterói", Id_Ibge = "3303302", Uf = rep.Salva(new PES_Uf { Uf = "RJ", Nome = "Rio de Janeiro", Id_Ibge = "33", Pais = pais }) });
                Empresa = rep.Salva(new EMP_Empresa { Nome = "Empresa RN" });
                // Saved through Mundo.Salva so unset text columns become empty strings.
                Filial = Salva(new FIL_Filial { Codigo_Filial = 1, Razao_Social = "RN Comércio Ltda", Nome_Fantasia = "Loja RN", Apelido = "RN", Cnpj = "11222333000181", Cidade = Campinas, Empresa = Empresa });
                Cst00 = rep.Salva(new FIS_Situacao_Tributaria_Icms { Id_Situacao_Tributaria_Icms = 1, Codigo_Situacao_Tributaria = "00", Nome = "Tributada" });
                Cst10 = rep.Salva(new FIS_Situacao_Tributaria_Icms { Id_Situacao_Tributaria_Icms = 2, Codigo_Situacao_Tributaria = "10", Nome = "Tributada com ST" });
                Pis = rep.Salva(new FIS_Situacao_Tributaria_Pis { Id_Situacao_Tributaria_Pis = 1, Codigo_Situacao_Tributaria_Pis = "01", Nome = "Tributável" });
                Cofins = rep.Salva(new FIS_Situacao_Tributaria_Cofins { Id_Situacao_Tributaria_Cofins = 1, Codigo_Situacao_Tributaria_Cofins = "01", Nome = "Tributável" });
                RegraNormal = rep.Salva(new FIS_Regra_Tributacao { Nome = "Normal" });
                RegraSt = rep.Salva(new FIS_Regra_Tributacao { Nome = "ST" });
                // All four rows are for a branch in SP: RegraNormal gives CST 00 and RegraSt gives
                // CST 10, each at 18% to SP and 12% to RJ, with the same CST for entry and exit.
                foreach (var e in new[] { Tuple.Create(RegraNormal, "SP", Cst00, 18m), Tuple.Create(RegraNormal, "RJ", Cst00, 12m), Tuple.Create(RegraSt, "RJ", Cst10, 12m), Tuple.Create(RegraSt, "SP", Cst10, 18m) })
                    rep.Salva(new FIS_Regra_Tributacao_Estado { Regra_Tributacao = e.Item1, Uf_Filial = "SP", Uf_Entidade = e.Item2, Situacao_Tributaria_Icms_Entrada = e.Item3, Situacao_Tributaria_Icms_Saida = e.Item3, Aliquota_Icms_Saida = e.Item4 });
                // Nop also creates the CFOP named by the code's first four characters, or reuses
                // it.
                NopVenda = Nop("5102", OperacaoNop.SaidaInterna, RegraNormal);
                NopVendaFora = Nop("6102", OperacaoNop.SaidaInterEstadual, RegraNormal);
                NopPdv = Nop("5405", OperacaoNop.SaidaInterna, RegraNormal);
                // This PDV NOP is why PDV-origin lookups return 5405.
                ConfigEmpresa = rep.Salva(new EMP_Configuracao_Empresa { Id_Empresa = Empresa.Id_Empresa, Id_Nop_Venda_Ecf = NopPdv.Id_Nop });
                // The branch's PIS 0.65 and COFINS 3 differ from the 1.65 and 7.6 that each NOP
                // carries; the item and tax tests come out with the NOP rates.
                ConfigFilial = Salva(new FIL_Configuracao_Filial { Id_Filial = Filial.Id_Filial, Tipo_Preco_Venda = TipoPrecoVenda.PrecoVendaVarejo, Nop_Venda_Geral = NopVenda, Situacao_Tributaria_Pis = Pis, Aliquota_Pis = 0.65m, Situacao_Tributaria_Cofins = Cofins, Aliquota_Cofins = 3 });
                Usuario = Salva(new SIS_Usuario { Login = "rn", Nome = "Usuário RN", Ativo = true, Filial_Trabalho = Filial, Perfil_Usuario = rep.Salva(new SIS_Perfil_Usuario { Nome = "Caixa" }) });
                Fornecedor = Pessoa("Fornecedor RN", Campinas);
                Cliente = Pessoa("Cliente RN", Niteroi);
                marca = rep.Salva(new LGT_Marca_Produto { Nome = "Serra" });
                unidade = rep.Salva(new LGT_Unidade_Medida { Sigla = "UN", Nome = "Unidade", Unidade_Primaria = true });
                Hierarquia = rep.Salva(new LGT_Hierarquia_Produto { Id_Hierarquia_Produto = "01", Nome = "Mercearia", Sequencia = 1 });
                // NCM 09012100 is what the MVA rows, the IBPT code 9012100 and the CEST prefix
                // 0901 in the tests match.
                ncm = rep.Salva(new LGT_Ncm { Id_Ncm = "09012100", Nome = "Café torrado" });
                // ids 1 a 4 na ordem em que os lançamentos de faturamento os buscam (abertura 1, quitação 4)
                Abertura = rep.Salva(new FIN_Tipo_Lancamento_Financeiro { Nome = "Abertura", Operacao = 1 });
                // Acréscimo and Desconto alter the document value; Operacao pairs Abertura with
                // Acréscimo (1) and Desconto with Quitação (2).
                Acrescimo = rep.Salva(new FIN_Tipo_Lancamento_Financeiro { Nome = "Acréscimo", Operacao = 1, Altera_Valor_Documento = true });
                Desconto = rep.Salva(new FIN_Tipo_Lancamento_Financeiro { Nome = "Desconto", Operacao = 2, Altera_Valor_Documento = true });
                Quitacao = rep.Salva(new FIN_Tipo_Lancamento_Financeiro { Nome = "Quitação", Operacao = 2 });
                Duplicata = rep.Salva(new FIN_Tipo_Documento_Financeiro { Nome = "Duplicata", Tipo_Lancamento_Financeiro_Abertura = Abertura, Tipo_Lancamento_Financeiro_Quitacao = Quitacao, Tipo_Lancamento_Financeiro_Acrescimo = Acrescimo, Tipo_Lancamento_Financeiro_Desconto = Desconto });
                // Every product made by Produto carries this IPI CST, which is read back as "53".
                ipi = rep.Salva(new FIS_Situacao_Tributaria_Ipi { Id_Situacao_Tributaria_Ipi = 53, Codigo_Situacao_Tributaria_Ipi = "53", Nome = "Saída não tributada" });
            }
        }

        /// <summary>Grava a entidade com "" nos textos nulos (colunas not null dos mapas)</summary>
        public static T Salva<T>(T entidade)
        {
            // Reads the properties of the static type T, not the runtime type, and replaces only
            // writable strings that are null; an empty or filled value is kept. A FIL_Filial saved
            // without Ie reaches the database with Ie = "".
            foreach (var p in typeof(T).GetProperties().Where(x => x.PropertyType == typeof(string) && x.CanWrite && x.GetValue(entidade) == null))
                p.SetValue(entidade, "");
            return Rep.Salva(entidade);
        }

        /// <summary>
        /// Prices derive from precoVenda: for 10, wholesale is 9 and cost and acquisition price are
        /// 5. The caller picks the id, and each test uses ids no other test uses.
        /// </summary>
        public static LGT_Produto Produto(int id, decimal precoVenda, LGT_Hierarquia_Produto hierarquia = null)
        {
            return Salva(new LGT_Produto
            {
                Id_Produto = id, Nome = "Produto " + id, Preco_Venda = precoVenda, Preco_Venda_Atacado = precoVenda - 1, Preco_Custo = precoVenda / 2, Preco_Aquisicao = precoVenda / 2,
                Data_Hora_Cadastro = DateTime.Now, Pessoa_Fornecedor = Fornecedor, Usuario_Cadastro = Usuario, Marca_Produto = marca, Unidade_Medida = unidade,
                Hierarquia_Produto = hierarquia ?? Hierarquia, Ncm = ncm, Situacao_Tributaria_Ipi = ipi
            });
        }

        public static FIS_Nop Nop(string codigo, OperacaoNop operacao, FIS_Regra_Tributacao regra)
        {
            // NOPs with the same first four characters share one CFOP, which is created only when
            // absent; a code shorter than four characters throws.
            var cfop = Rep.Consulta<FIS_Cfop>(x => x.Id_Cfop == codigo.Substring(0, 4)).FirstOrDefault() ?? Salva(new FIS_Cfop { Id_Cfop = codigo.Substring(0, 4), Nome = codigo });
            return Salva(new FIS_Nop { Codigo_Nop = codigo, Nome = "Venda " + codigo, Ativa = true, Movimenta_Estoque = true, Cfop = cfop, Regra_Tributacao = regra, Operacao_Nop = operacao, Incide_Pis = true, Incide_Cofins = true, Situacao_Tributaria_Pis = Pis, Aliquota_Pis = 1.65m, Situacao_Tributaria_Cofins = Cofins, Aliquota_Cofins = 7.6m });
        }

        /// <summary>Produto com a variação 1</summary>
        public static LGT_Produto_Variacao Variacao(int id, decimal precoVenda, FIS_Nop nopVenda = null)
        {
            // Produto has already saved the product once; it is saved again after Nop_Venda is
            // set, and a null nopVenda leaves it without its own sale NOP.
            var produto = Produto(id, precoVenda);
            produto.Nop_Venda = nopVenda;
            return Salva(new LGT_Produto_Variacao { Produto = Salva(produto), Id_Variacao = 1, Nome = "Única" });
        }

        public static PES_Pessoa Pessoa(string nome, PES_Cidade cidade)
        {
            // Every person, suppliers included, is flagged as a customer with Id_Potencial 1 and
            // registered by Usuario.
            return Salva(new PES_Pessoa { Nome = nome, Data_Hora_Cadastro = DateTime.Now, Flag_Cliente = true, Usuario_Cadastro = Usuario, Cidade = cidade, Id_Potencial = 1 });
        }
    }
}
