/*
 * CalcularString evaluates arithmetic text, and anything else, such as a method call or a dangling
 * operator, must raise exactly System.Exception.
 */
using System;
using Lansazo.Util;
using Xunit;

namespace Testes.LansazoUtil
{
    public class CalculosHelperTestes
    {
        [Fact]
        public void Calcula_expressao_com_numeros_no_formato_brasileiro_e_recusa_o_que_nao_e_aritmetica()
        {
            Assert.Equal(14m, CalculosHelper.CalcularString("2+3*4"));
            Assert.Equal(2.5m, CalculosHelper.CalcularString("10/4"));
            // Braces and brackets group like parentheses, and 1.000,5 reads as 1000.5, so (1000.5
            // + 2) * 2 = 2005.
            Assert.Equal(2005m, CalculosHelper.CalcularString("{1.000,5 + [2]} * 2"));
            Assert.Throws<Exception>(() => CalculosHelper.CalcularString("2+System.Environment.Exit(1)"));
            Assert.Throws<Exception>(() => CalculosHelper.CalcularString("2+*"));
        }
    }
}
