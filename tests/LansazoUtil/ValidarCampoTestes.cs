/*
 * Reads typed values with ValidarCampo under pt-BR, from a DataRow and from child elements of an
 * XmlNode. Checks trimming, defaults for blank, null or missing input, and how each source parses
 * numbers.
 */
using System;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Xml;
using Lansazo.Framework.Util;
using Xunit;

namespace Testes.LansazoUtil
{
    public class ValidarCampoTestes
    {
        [Fact]
        public void Le_campos_de_DataRow_e_XmlNode_com_padroes_para_vazios()
        {
            var cultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                var tabela = new DataTable();
                foreach (var c in new[] { "nome", "vazio", "qtd", "valor", "data", "nulo" })
                    tabela.Columns.Add(c);
                var row = tabela.Rows.Add(" Ana ", "  ", "7", "12,5", "10/01/2024", DBNull.Value);

                Assert.Equal("Ana", ValidarCampo.ValidarCampoString(row, "nome"));
                // Text made only of whitespace becomes null after trimming, not an empty string.
                Assert.Null(ValidarCampo.ValidarCampoString(row, "vazio"));
                Assert.Equal(7, ValidarCampo.ValidarCampoInteiro(row, "qtd"));
                // DBNull reads as 0 instead of throwing.
                Assert.Equal(0, ValidarCampo.ValidarCampoShort(row, "nulo"));
                // "12,5" is parsed with the pt-BR comma but written with a dot despite pt-BR,
                // which gives "12.50".
                Assert.Equal("12.50", ValidarCampo.ValidarCampoDecimal(row, "valor", "0.00"));
                Assert.Equal(12.5m, ValidarCampo.ValidarCampoDecimalRetornandoDecimal(row, "valor"));
                Assert.Equal("2024-01-10", ValidarCampo.ValidarCampoDatetime(row, "data", "yyyy-MM-dd"));

                var xml = new XmlDocument();
                xml.LoadXml("<prod><xProd>Café</xProd><qCom>3</qCom><vUnCom>12.5</vUnCom><dEmi>x</dEmi></prod>");
                var no = xml.DocumentElement;
                Assert.Equal("Café", ValidarCampo.RetornarValorString(no, "xProd"));
                Assert.Equal(3, ValidarCampo.RetornarValorInt(no, "qCom"));
                // "12.5" must read as 12.5 even under pt-BR, so XML numbers are parsed with a dot
                // separator, unlike the DataRow readers.
                Assert.Equal(12.5m, ValidarCampo.RetornarValorDecimal(no, "vUnCom"));
                // A date that cannot be parsed falls back to DateTime.MinValue.
                Assert.Equal(DateTime.MinValue, ValidarCampo.RetornarValorDateTime(no, "dEmi"));
                // A missing element gives an empty string, and a null node gives 0.
                Assert.Equal(string.Empty, ValidarCampo.RetornarValorString(no, "falta"));
                Assert.Equal(0, ValidarCampo.RetornarValorShort(null, "qCom"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }
        }
    }
}
