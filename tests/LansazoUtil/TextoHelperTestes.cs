/*
 * Covers TextoHelper: masks for CNPJ, CPF, CEP, NCM and phones, amounts and dates written out in
 * Portuguese under pt-BR, template filling, and text cleanup, truncation, e-mail list splitting
 * and line wrapping.
 */
using System;
using System.Globalization;
using System.Threading;
using Lansazo.Framework.Util;
using Xunit;
using static Lansazo.Framework.Util.TextoHelper;

namespace Testes.LansazoUtil
{
    public class TextoHelperTestes
    {
        [Fact]
        public void Formata_e_retira_mascaras_de_documentos_e_telefones()
        {
            Assert.Equal("12.345.678/0001-95", FormatarCNPJ("12345678000195"));
            Assert.Equal("123.456.789-09", FormatarCPF("12345678909"));
            // A CPF with the wrong number of digits is returned unchanged rather than partly
            // masked.
            Assert.Equal("1234", FormatarCPF("1234"));
            Assert.Equal("99.010-000", FormatarCEP("99010000"));
            Assert.Equal("8471.30.12", FormatarNcm("84713012"));
            // The phone mask puts the first two digits in parentheses as the area code and keeps
            // the existing hyphen.
            Assert.Equal("(54)99999-8888", CriarMascara("5499999-8888", TipoMascara.FONE));
            Assert.Equal("12345678000195", RemoverMascara("12.345.678/0001-95", TipoMascara.CNPJ));
        }

        [Fact]
        public void Valor_e_data_por_extenso_em_pt_BR()
        {
            var cultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                Assert.Equal("UM MIL E DUZENTOS E TRINTA E QUATRO REAIS E CINQUENTA E SEIS CENTAVOS",
                    ValorPorExtenso(1234.56, TipoValorExtenso.Monetario));
                // Large scales take DE before REAIS, and a single cent is the singular CENTAVO.
                Assert.Equal("DOIS MILHÕES DE REAIS E UM CENTAVO", ValorPorExtenso(2000000.01, TipoValorExtenso.Monetario));
                Assert.Equal("UM REAL", ValorPorExtenso(1, TipoValorExtenso.Monetario));
                Assert.Equal("DOZE VÍRGULA CINQUENTA PORCENTO", ValorPorExtenso(12.5, TipoValorExtenso.Porcentagem));
                Assert.Throws<ArgumentOutOfRangeException>(() => toExtenso(0, TipoValorExtenso.Monetario));

                Assert.Equal("Terça-Feira, dia 5 de Março de 2024", DataPorExtensoComDiaSemana(new DateTime(2024, 3, 5)));
                // Placeholders in angle brackets are replaced by the matching arguments: Valor is
                // formatted with pt-BR grouping and Vencimento as dd/MM/yyyy.
                Assert.Equal("Eu Ana devo 1.500,50 a Loja até 10/01/2024.", RetornarMensagemConfissaoDivida(
                    "Eu <Cliente> devo <Valor> a <Empresa> até <Vencimento>.", "Ana", "", "", "Loja", "", "",
                    0, 0, 0, 0, 0, 0, 1500.5m, null, new DateTime(2024, 1, 10)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }
        }

        [Fact]
        public void Limpa_e_quebra_textos()
        {
            Assert.Equal("Acao Indio", RemoverCaracteresEspeciais("Ação Índio"));
            Assert.Equal("Acao Indio", IgnorarAcentoCedilhaTrema("Ação Índio"));
            Assert.Equal("ab-cd", RemoverQualquerCarcterEspecialString("a b-c!d"));
            Assert.Equal("oi", HTMLRemoverTagsRegex("<b>oi</b>"));
            Assert.Equal("abc...", CortarTexto("abcdef", 3));
            // Entries are split on semicolons, and a quoted display name followed by its <address>
            // in the next entry is joined back into one.
            Assert.Equal(new[] { "a@x.com", "\"Fulano\"<f@x.com>" }, FormatarListaEmails("a@x.com; \"Fulano\";<f@x.com>"));
            Assert.Equal(new[] { "abc", "def", "g" }, RetornarLinhasStringQuebraPorQuantidadeCaracteres("abcdefg", 3));
            // A trailing semicolon yields no empty entry.
            Assert.Equal(new[] { "a@x.com" }, FormatarListaEmails("a@x.com;"));
            // An existing line break starts a new chunk, so "hi" is not appended to "g".
            Assert.Equal(new[] { "abc", "def", "g", "hi" }, RetornarLinhasStringQuebraPorQuantidadeCaracteres("abcdefg\r\nhi", 3));
            // The wrapped string ends with a newline after the last chunk, which is why the joined
            // list ends in an empty element.
            Assert.Equal(string.Join(Environment.NewLine, "abc", "def", "g", ""), QuebrarStringLinhaPorQuantidadeCaracteres("abcdefg", 3));
        }
    }
}
