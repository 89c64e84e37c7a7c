/*
 * Drives a CampoNumerico in a real form under pt-BR. With two decimals it starts as 0,00, filters
 * typed characters and raises TextChanged. On losing focus it formats with thousand separators and
 * exposes decimal and integer values.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using SelneLor;
using Xunit;

namespace Testes.LansazoUtil
{
    public class CampoNumericoTestes
    {
        // Entrega cada tecla ao controle como WM_CHAR, como o Windows faz ao digitar
        class Campo : CampoNumerico
        {
            public void Digitar(string teclas)
            {
                foreach (char c in teclas)
                {
                    // The character code goes in wParam and lParam 1 is the repeat count; calling
                    // WndProc directly skips the message queue.
                    var m = Message.Create(Handle, 0x102, (IntPtr)c, (IntPtr)1);
                    WndProc(ref m);
                }
            }
        }

        [Fact]
        public void Aceita_digitos_e_uma_virgula_recusa_letras_e_formata_ao_sair()
        {
            var cultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                using (var form = new Form())
                {
                    var campo = new Campo { CasasDecimais = 2 };
                    var outro = new TextBox { Top = 40 };
                    form.Controls.Add(campo);
                    form.Controls.Add(outro);
                    form.Show();
                    campo.Focus();
                    // DoEvents lets the Show and Focus messages be processed before asserting on
                    // the text.
                    Application.DoEvents();
                    Assert.Equal("0,00", campo.Text);

                    int alteracoes = 0;
                    campo.TextChanged += (s, e) => alteracoes++;
                    campo.SelectAll();
                    // From "12a34,5x,6" the letters and the second comma are dropped, which gives
                    // 1234,56.
                    campo.Digitar("12a34,5x,6");
                    Assert.NotEqual(0, alteracoes); // quem assina o TextChanged é avisado
                    Assert.Equal("1234,56", campo.Text);

                    outro.Focus();
                    Application.DoEvents();
                    Assert.Equal("1.234,56", campo.Text);
                    Assert.Equal(1234.56m, campo.GetValorDecimal());
                    // Both integer getters drop the fraction of 1234,56 instead of rounding it to
                    // 1235.
                    Assert.Equal(new[] { 1234, 1234 }, new[] { campo.GetValorInt32(), campo.GetValorInt() });
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }
        }
    }
}
