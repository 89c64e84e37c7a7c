/*
 * Runs one sale end to end through FaturamentoRN.Processar_Operacao_Pdv and checks its effects in
 * the database: the NF-e authorized in homologation with its stored XMLs, the stock exit and daily
 * balance, the receivable opened from the deferred payment, and the loyalty points. Venda prepares
 * the branch, its configuration and the fiscal and stock rows, reusing rows that already exist,
 * and returns a saved operation. The test adds the customer, loyalty rule, product and payment,
 * then clears the session before processing and again before reading, so the assertions see stored
 * data.
 */
using System;
using System.Linq;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Financeiro;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Geral.Filial;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.Operacao;
using ERP.API.Dominio.Entidades.Pessoas;
using ERP.API.Dominio.Entidades.Sistema;
using ERP.API.Framework.Criptografia;
using ERP.API.RegraDeNegocio.Regras;
using ERP.API.RegraDeNegocio.Regras.Operacao;
using Xunit;
using static ERP.API.Dominio.Enumerados;

namespace Testes.RegraDeNegocio
{
    public class VendaTestes
    {
        /// <summary>Filial emitente de NF-e de homologação (endereço, IE, certificado, série 7 do modelo 55) e o estoque que a nota movimenta (local 1, endereço 3, CME 501)</summary>
        static OPR_Operacao Venda(PES_Pessoa cliente)
        {
            var rep = Mundo.Rep;
            var s = rep.RepositorioSession;
            // Loaded through the session so the field changes below are tracked and written by the
            // Flush.
            var filial = s.Get<FIL_Filial>(Mundo.Filial.Id_Filial);
            filial.Ie = "244666888110"; filial.Logradouro = "Rua Barao de Jaguara"; filial.Endereco_Numero = "100"; filial.Bairro = "Centro"; filial.Cep = "13015001"; filial.Fone1_Ddd = "19"; filial.Fone1_Numero = "32320000";
            var config = s.Get<FIL_Configuracao_Filial>(Mundo.Filial.Id_Filial);
            config.Ambiente = AmbienteNFe.Homologacao;
            config.Versao_Layout_NFe = VersaoLayoutNfe.Versao4_00;
            config.Codigo_Regime_Tributario = CodigoRegimeTributario.RegimeNormal;
            // The certificate is exported as PKCS#12 with password "teste123", and the same
            // password goes through CryptoV on the next line, so the two must match.
            config.Certificado_Digital = QuariMexNFe.Sefaz.Certificado().Export(System.Security.Cryptography.X509Certificates.X509ContentType.Pkcs12, "teste123");
            config.Senha_Certificado_Digital = CriptografiaHelper.CryptoV("teste123");
            var empresa = s.Get<EMP_Configuracao_Empresa>(Mundo.Empresa.Id_Empresa);
            // Points the company's pending-document type at the Duplicata seeded by Mundo.
            empresa.Id_Tipo_Documento_Financeiro_Pendencia = Mundo.Duplicata.Id_Tipo_Documento_Financeiro;
            // Flushes before the queries and saves below, so they work against the updated branch,
            // configurations and company settings.
            s.Flush();
            var modelo = rep.Consulta<FIS_Modelo_Documento_Fiscal>(x => x.Codigo_Modelo_Documento_Fiscal == "55").FirstOrDefault()
                ?? Mundo.Salva(new FIS_Modelo_Documento_Fiscal { Codigo_Modelo_Documento_Fiscal = "55", Nome = "NF-e", Sigla = "NFe", Possui_Itens = true, Permite_Emissao = true });
            // A new series 7 row is saved on each call, while the model, parameters, stock
            // location and CME are reused when found.
            var serie = Mundo.Salva(new FIS_Serie_Documento_Fiscal { Cnpj = Mundo.Filial.Cnpj, Id_Modelo_Documento_Fiscal = modelo.Id_Modelo_Documento_Fiscal, Codigo_Serie_Documento_Fiscal = "7" });
            if (!rep.Consulta<SIS_Parametros_Gerais_Sistema>().Any())
                Mundo.Salva(new SIS_Parametros_Gerais_Sistema());
            // Accepting negative stock lets the sale of 12 units post with no prior stock, which
            // is why the daily balance ends at -12.
            var local = rep.Consulta<LGT_Local_Estoque>(x => x.Filial == Mundo.Filial && x.Id_Local_Estoque == 1).FirstOrDefault() ?? Mundo.Salva(new LGT_Local_Estoque { Filial = Mundo.Filial, Id_Local_Estoque = 1, Nome = "Loja", Cfg_Aceita_Negativo = true });
            // Adds stock addresses until a lookup of id 3 succeeds; once it exists, the loop body
            // does not run.
            while (rep.Retorna<LGT_Endereco_Estoque>(3) == null)
                Mundo.Salva(new LGT_Endereco_Estoque { Local_Estoque = local, Id_Filial = Mundo.Filial.Id_Filial });
            if (rep.Retorna<LGT_Cme>((short)501) == null)
                Mundo.Salva(new LGT_Cme { Id_Cme = 501, Nome = "Venda", Operacao = OperacaoCme.Saida, Tipo_Valoracao = TipoValoracaoCme.Venda });
            return Mundo.Salva(new OPR_Operacao { Tipo = TipoOperacao.Venda, Filial = Mundo.Filial, Pessoa = cliente, Data_Hora_Cadastro = DateTime.Now, Usuario_Cadastro = Mundo.Usuario, Usuario_Vendedor = Mundo.Usuario,
                Modelo_Documento_Fiscal = modelo, Serie_Documento_Fiscal = serie, Indicador_Presenca = 1, Consumidor_Final = true });
        }

        [Fact]
        public void Venda_emite_a_NFe_posta_o_estoque_abre_a_duplicata_e_pontua_o_cliente()
        {
            Mundo.Preparar();
            // Starts the Sefaz server helper before the sale is processed.
            QuariMexNFe.Sefaz.Servidor();
            var cliente = Mundo.Pessoa("Maria da Silva", Mundo.Campinas);
            cliente.Tipo_Entidade = TipoPessoa.PessoaFisica;
            // The natural-person row takes the person's Id_Entidade, so the person must already be
            // saved.
            cliente.PessoaFisica = Mundo.Salva(new PES_Pessoa_Fisica { Id_Entidade = cliente.Id_Entidade, Cpf = "11144477735" });
            cliente.Logradouro = "Rua Um"; cliente.Numero_Endereco = "10"; cliente.Bairro = "Centro"; cliente.Cep = "13010000";
            Mundo.Salva(cliente);
            var regra = Mundo.Salva(new PES_Fidelidade_Regra { Descricao = "1 ponto a cada R$ 2", Ativa = true, Quantidade_Pontos_Conversao = 100, Valor_Pontos_Convertidos = 5 });
            // One point per 2 over the range 0 to 1000, so the 120 sale earns 120 / 2 = 60 points.
            Mundo.Salva(new PES_Fidelidade_Pontuacao { Regra_Fidelidade = regra, Valor_Inicial = 0, Valor_Final = 1000, Valor_Por_Ponto = 2 });
            Mundo.Salva(new PES_Fidelidade_Regra_Filial { Regra_Fidelidade = regra, Filial = Mundo.Filial });
            Mundo.Salva(new PES_Fidelidade_Regra_Cliente { Regra_Fidelidade = regra, Pessoa = cliente });
            // Created only when missing, together with its group, because the parameter persists
            // across tests in the same database.
            if (Mundo.Rep.Retorna<SIS_Parametro>("habilitar_programa_fidelidade") == null)
                Mundo.Salva(new SIS_Parametro { Chave = "habilitar_programa_fidelidade", Valor = "True", Parametro_Grupo = Mundo.Rep.Retorna<SIS_Parametro_Grupo>("fid") ?? Mundo.Salva(new SIS_Parametro_Grupo { Id_Parametro_Grupo = "fid" }) });
            var operacao = Venda(cliente);
            var cafe = Mundo.Variacao(9101, 10);
            Mundo.Salva(new LGT_Produto_Sinonimo { Produto = cafe.Produto, Id_Variacao = 1, Codigo_Barras = "7891000100103", Sigla_Unidade_Logistica = "UN", Data_Hora_Cadastro = DateTime.Now });
            // A box of 6: the 2 boxes sold become the 12 primary units asserted on the note item
            // and the stock document.
            var caixa = Mundo.Salva(new LGT_Cadastro_Logistico_Produto { Id_Produto = 9101, Sigla_Unidade_Logistica = "CX", Multiplicador = 6, Unidade_Medida = cafe.Produto.Unidade_Medida });
            // Two boxes at 60 make 120, which matches the single payment below.
            OPR_OperacaoItemRN.SalvarOperacaoItem(Mundo.Rep.RepositorioSession, operacao, cafe.Produto, 1, null, caixa, 2, 60, 60, 10, 10, 0);
            // One deferred installment of 120 due in 30 days becomes a receivable numbered with
            // the note number plus "/1", with saldo 120 and that due date.
            Mundo.Salva(new OPR_Operacao_Pagamento { Operacao = operacao, Meio_Pagamento = 6, Valor = 120, Parcela = 1, Data_Vencimento = DateTime.Today.AddDays(30), Indicador_Pagamento = IndicadorFormaPagamento.PagamentoAprazo, Codigo_Autorizacao = "" });

            Mundo.Rep.RepositorioSession.Clear(); // o host processa a operação em outra requisição
            FaturamentoRN.Processar_Operacao_Pdv(operacao);

            var s = Mundo.Rep.RepositorioSession;
            // Cleared again so the reads below load from the database.
            s.Clear();
            var nota = s.Get<OPR_Operacao>(operacao.Id_Operacao).Nota_Fiscal;
            // 44 is the length of an NF-e access key; 12 and 2 are the primary units and the
            // boxes.
            Assert.Equal(new object[] { StatusNfe.UsoAutorizado, 44, 120m, 12m, 2m }, new object[] { nota.Status_Nfe, nota.Chave_Documento_Fiscal.Length, nota.Valor_Total, nota.ItensNotaFiscal.Single().Quantidade_Primaria, nota.ItensNotaFiscal.Single().Quantidade_Secundaria });
            Assert.False(string.IsNullOrEmpty(nota.Protocolo_Autorizacao_Nfe));
            // Only the stored types are sorted before comparing as ints, so the expected list must
            // stay in ascending enum value order.
            Assert.Equal(new[] { TipoXml.Envio, TipoXml.Distribuicao, TipoXml.ConsultaReciboRet }.Select(x => (int)x), s.Query<FIS_NFe_Xml>().Where(x => x.Chave_NFe == nota.Chave_Documento_Fiscal).ToList().Select(x => (int)x.Tipo_Xml).OrderBy(x => x));
            var documento = s.Query<LGT_Documento_Estoque_Nota_Fiscal>().Single(x => x.Nota_Fiscal == nota).Documento_Estoque;
            Assert.Equal(new object[] { OperacaoDocumentoEstoque.Saida, 12m }, new object[] { documento.Operacao, documento.ItensDocumentoEstoque.Single().Quantidade_Primaria });
            // The balance for product 9101 today is the 12 units sold, subtracted from no prior
            // stock.
            Assert.Equal(-12m, s.Query<LGT_Saldo_Estoque_Diario>().Single(x => x.Produto.Id_Produto == 9101 && x.Data == DateTime.Today).Saldo_Data);
            var duplicata = s.Query<FIN_Documento_Receber>().Single(x => x.Pessoa == cliente);
            Assert.Equal(new object[] { nota.Numero_Documento_Fiscal + "/1", 120m, SituacaoDocFinanceiro.Aberto, DateTime.Today.AddDays(30) }, new object[] { duplicata.Numero_Documento_Receber, duplicata.Saldo, duplicata.Situacao, duplicata.Data_Vencimento });
            Assert.Equal(60m, s.Get<PES_Pessoa>(cliente.Id_Entidade).Quantidade_Pontos);
        }
    }
}
