using System;
using System.Globalization;
using System.Threading;
using SelreNex.Dominio.Util;
using Xunit;

namespace Testes.QuariMex
{
    public class UtilTestes
    {
        [Fact]
        public void Chave_de_acesso_recebe_o_digito_modulo_11_e_recusa_tamanho_errado()
        {
            int dv;
            Assert.Equal("52060433009911002506550120000007800267301615", NotaFiscalHelper.GerarChaveCompleta("5206043300991100250655012000000780026730161", out dv));
            Assert.Equal(5, dv);
            Assert.Throws<ArgumentException>(() => NotaFiscalHelper.GerarChaveCompleta("123", out dv));
        }

        [Fact]
        public void Valores_das_tags_saem_com_ponto_e_casas_fixas_em_qualquer_cultura_e_opcional_zero_some()
        {
            var cultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                Assert.Equal("1234.57", ValidarCampo.ValidarCampoDecimal(1234.565m, 2, '.'));
                Assert.Equal("10,5000", ValidarCampo.ValidarCampoDecimal("10,5", 4, ','));
                Assert.Null(ValidarCampo.ValidarCampoDecimal(0m, 2, false, '.'));
                Assert.Null(ValidarCampo.ValidarCampoDecimal((decimal?)null, 2, false, '.'));
                Assert.Equal("Rua A n 1", ValidarCampo.ValidarString("  Rua A\r\n n 1 "));
                Assert.Equal("Abc", ValidarCampo.ValidarString("Abcdef", 3));
                Assert.Null(ValidarCampo.ValidarString("   "));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }
        }
    }
}
