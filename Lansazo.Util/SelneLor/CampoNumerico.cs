/*
 * A Windows Forms text box that accepts only numbers, keeps its value as text formatted for the
 * current culture and reads it back by parsing. OnKeyPress lets through backspace, digits, one
 * decimal separator and a sign toggle. OnTextChanged moves a stray minus to the front and colours
 * the text by its sign. When the control is created and when it loses focus, ConsistirValor parses
 * the text, clamps it to ValorMaximo and fixes its decimal places, and FormatarValor then adds
 * group separators; OnEnter removes those separators again. MaxLength is derived from ValorMaximo
 * and CasasDecimais, so both setters recompute it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Design;

namespace SelneLor
{
    public class CampoNumerico : TextBox
    {
        #region Propriedades

        #region PELVOTIA - INDEPENDENT
        [Category("Opções personalizadas"), DefaultValue(false)]
        public bool AceitaNegativo { get; set; }

        [Category("Opções personalizadas"), DefaultValue(false)]
        private int _valorMaximo;
        /// <summary>
        /// A negative maximum turns off clamping in ConsistirValor. This setter recomputes
        /// MaxLength but does not re-normalise the current text.
        /// </summary>
        public int ValorMaximo
        {
            get
            {
                return _valorMaximo;
            }
            set
            {
                _valorMaximo = value;
                TratarMaxLength();
            }
        }
        [Category("Opções personalizadas"), DefaultValue(false)]
        private short _casasDecimais;
        public short CasasDecimais
        {
            get
            {
                return _casasDecimais;
            }
            set
            {
                _casasDecimais = value;
                TratarMaxLength();
                // double.Parse with its default style accepts the group separators that
                // FormatarValor adds. The Valor setter then formats the result again with the new
                // number of decimals.
                this.Valor = double.Parse(FormatarValor(ConsistirValor(this.Valor.ToString())));
            }
        }
        [Category("Opções personalizadas"), DefaultValue(false)]
        public Color CorNegativo { get; set; }
        [Category("Opções personalizadas"), DefaultValue(false)]
        public Color CorPositivo { get; set; }
        [Category("Opções personalizadas"), DefaultValue(false)]
        public double Valor
        {
            get
            {
                double d;
                // If the displayed text cannot be parsed, for example when it is empty, the value
                // is 0.
                double.TryParse(this.Text, out d);
                return d;
            }
            set
            {
                base.Text = FormatarValor(ConsistirValor(value.ToString()));
            }
        }
        #endregion

        #region PELVOTIA - OVERRIDE
        /// <summary>
        /// These shadowing properties have getters only and are hidden from the designer. Code
        /// holding a CampoNumerico therefore changes the value through Valor, while this class
        /// writes base.Text and base.MaxLength directly.
        /// </summary>
        [Category("Opções personalizadas"), DefaultValue(false), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string Text
        {
            get
            {
                return base.Text;
            }
        }
        [Category("Opções personalizadas"), DefaultValue(false), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int MaxLength
        {
            get
            {
                return base.MaxLength;
            }
        }
        [Category("Opções personalizadas"), DefaultValue(false), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool Multiline
        {
            get
            {
                return base.Multiline;
            }
        }
        #endregion

        #endregion

        #region Construtor
        public CampoNumerico()
        {
            this.Font = new Font("Courier New", 8.25F);
            this.TextAlign = HorizontalAlignment.Right;
            // This assignment runs TratarMaxLength: 32767 with no decimals gives a MaxLength of 6,
            // which is five digits plus one group separator.
            this.ValorMaximo = 32767;
            InitializeComponent();
            // The colour in effect at construction becomes the colour for positive numbers.
            this.CorPositivo = this.ForeColor;
            this.CorNegativo = Color.Red;
        }
        #endregion

        #region Eventos

        #region Override
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled)
                return;
            // Every key is rejected by default. A character gets through only in a branch below
            // that resets Handled.
            e.Handled = true;

            if (e.KeyChar.Equals('\b'))
            {
                e.Handled = false;
                return;
            }
            else if (e.KeyChar.Equals('-') && this.AceitaNegativo)
            {
                // The minus key toggles the sign and is not itself typed. The caret moves with the
                // sign so it stays beside the same digit: "12" with the caret at 1 becomes "-12"
                // with the caret at 2.
                int i = this.SelectionStart;

                base.Text = AlterarSinal(this.Text);
                this.SelectionStart = (NumeroNegativo(this.Text)) ? i + 1 : ((i == 0) ? 0 : i - 1);
                return;
            }
            else if ((this.Text.Replace("-", "").Length < this.MaxLength) || (this.SelectionLength == this.Text.Length))
            {
                // Digits and the separator are accepted only while the text without its minus is
                // shorter than MaxLength, or when the whole text is selected and will be replaced.
                if ((e.KeyChar >= '0') && (e.KeyChar <= '9'))
                {
                    e.Handled = false;
                    return;
                }
                else if (e.KeyChar.Equals(char.Parse(this.SeparadorDecimal)) && (this.CasasDecimais > 0))
                {
                    // char.Parse throws unless the culture's decimal separator is exactly one
                    // character. A second separator is refused unless the whole text is selected.
                    if (!this.Text.Contains(this.SeparadorDecimal) || (this.SelectionLength == this.Text.Length))
                    {
                        e.Handled = false;
                        return;
                    }
                }
            }
        }
        protected override void OnTextChanged(EventArgs e)
        {
            // When a minus sits anywhere but the front, for example "5-12" after typing before the
            // sign, the first character is dropped to give "-12". A lone "-" is left alone.
            if (this.Text.Contains("-") && (this.Text.Length > 0) && (!NumeroNegativo(this.Text)) && (this.Text != "-"))
            {
                int i = this.SelectionStart;
                base.Text = this.Text.Substring(1);
                this.SelectionStart = (NumeroNegativo(this.Text)) ? i + 1 : ((i == 0) ? 0 : i - 1);
            }
            // The colour depends only on a leading minus and is checked on every change, so
            // assigning Valor in code also recolours the text.
            if (NumeroNegativo(this.Text))
            {
                this.ForeColor = this.CorNegativo;
            }
            else
            {
                this.ForeColor = this.CorPositivo;
            }
            base.OnTextChanged(e);
        }
        protected override void OnCreateControl()
        {
            // Text set before the control is created, such as from the designer, is normalised
            // once here.
            base.Text = ConsistirValor(this.Text);
            base.Text = FormatarValor(this.Text);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            // With two decimals and a comma culture, "1234,5" becomes "1234,50" and then
            // "1.234,50".
            base.Text = ConsistirValor(this.Text);
            base.Text = FormatarValor(this.Text);
            base.OnLostFocus(e);
        }
        protected override void OnEnter(EventArgs e)
        {
            // Only group separators are removed, so the user edits plain digits with the decimal
            // separator and the sign kept.
            base.Text = RemoverFormatacao(this.Text);
            base.OnEnter(e);
        }
        protected override void OnClick(EventArgs e)
        {
            // Selecting everything lets the next key replace the whole value, which OnKeyPress
            // allows even at MaxLength.
            this.SelectAll();
            base.OnClick(e);
        }
        #endregion

        #region PELVOTIA - INDEPENDENT
        /// <summary>
        /// The value is converted to a double through its string form, giving 0 if parsing fails.
        /// The Valor setter then normalises it.
        /// </summary>
        public void SetValorDecimal(decimal valor)
        {
            double d = 0;
            double.TryParse(valor.ToString(), out d);
            this.Valor = d;
        }
        public decimal GetValorDecimal()
        {
            decimal valor = new decimal();
            decimal.TryParse(this.Valor.ToString(), out valor);
            return valor;
        }
        public int GetValorInt32()
        {
            int valor = 0;
            // Math.Truncate cuts toward zero, so -3.7 gives -3. A value outside the Int32 range
            // makes TryParse fail and returns 0.
            int.TryParse(Math.Truncate(this.Valor).ToString(), out valor);
            return valor;
        }
        public int GetValorInt()
        {
            int valor = 0;
            int.TryParse(Math.Truncate(this.Valor).ToString(), out valor);
            return valor;
        }
        public short GetValorShort()
        {
            short valor = 0;
            // A value outside the Int16 range, such as 40000, returns 0.
            short.TryParse(Math.Truncate(this.Valor).ToString(), out valor);
            return valor;
        }
        #endregion

        #region PELVOTIA - PRIVATE
        private string ConsistirValor(string valor)
        {
            int iLength = this.CasasDecimais;
            bool bNegativo = false;

            // The sign is set aside so that parsing and clamping work on the magnitude. A
            // remainder that cannot be parsed becomes "0".
            if (NumeroNegativo(valor))
            {
                bNegativo = true;
                valor = valor.Substring(1);
            }

            double dValor;

            double.TryParse(valor, out dValor);
            // ToString uses the current culture without group separators, which is why
            // FormatarValor runs after this method.
            valor = dValor.ToString();

            // Clamping applies to the magnitude: with ValorMaximo 100, 250 becomes 100 and -250
            // becomes -100.
            if ((this.ValorMaximo > -1) && (double.Parse(valor) > this.ValorMaximo))
            {
                valor = this.ValorMaximo.ToString();
            }

            // Controle de tamanho máximo
            if (valor.Contains(this.SeparadorDecimal))
            {
                // This counts the missing decimals. With two places, "12,5" has length 4 and its
                // separator at index 2, so 2 - 2 + 1 = 1 zero is added, giving "12,50". With too
                // many decimals the count is negative and the loop adds nothing.
                iLength = this.CasasDecimais - (valor.Length - valor.LastIndexOf(this.SeparadorDecimal)) + 1;
            }

            for (int i = 0; i < iLength; i++)
            {
                if (!valor.Contains(this.SeparadorDecimal))
                {
                    // The separator is added only once, so "12" with two places becomes "12,00".
                    valor += this.SeparadorDecimal;
                }
                valor += "0";
            }

            // Retirar separador no fim do número
            if ((this.CasasDecimais == 0) && valor.Contains(this.SeparadorDecimal))
            {
                // With no decimal places the fraction is dropped without rounding, so "12,7"
                // becomes "12".
                valor = valor.Substring(0, valor.IndexOf(this.SeparadorDecimal));
            }
            else if ((this.CasasDecimais > 0) && ((valor.Length - valor.LastIndexOf(this.SeparadorDecimal) - 1) > this.CasasDecimais))
            {
                // Extra decimals are cut without rounding: "1,2345" keeps its first 1 + 2 + 1
                // characters, "1,23".
                valor = valor.Substring(0, valor.LastIndexOf(this.SeparadorDecimal) + this.CasasDecimais + 1);
            }

            // A bare "0" is returned without a minus.
            if (bNegativo && valor != "0")
            {
                return string.Format("-{0}", valor);
            }
            else
            {
                return valor;
            }
        }
        private string AlterarSinal(string valor)
        {
            double dValor;
            // Empty text is returned as it is. A minus is added only to text that parses as a
            // nonzero number, so "0,00" stays positive.
            if (valor.Length > 0)
            {
                if (NumeroNegativo(valor))
                {
                    valor = valor.Substring(1);
                }
                else if (double.TryParse(valor, out dValor) && dValor != 0)
                {
                    valor = "-" + valor;
                }
            }
            return valor;
        }
        private string FormatarValor(string valor)
        {
            bool bNegativo = false;
            if (NumeroNegativo(valor))
            {
                bNegativo = true;
                valor = valor.Substring(1);
            }

            int iLength = valor.Contains(this.SeparadorDecimal) ? valor.IndexOf(this.SeparadorDecimal) : valor.Length;

            // Working right to left, each pass puts a separator three digits further left:
            // "1234567" becomes "1234.567" and then "1.234.567". Three digits or fewer stay
            // ungrouped. The input is expected to have no group separators yet.
            for (int i = iLength - 1; i - 2 > 0; i -= 3)
            {
                valor = string.Format("{0}{1}{2}", valor.Substring(0, i - 2), this.SeparadorMilhar, valor.Substring(i - 2));
            }

            return string.Format("{0}{1}", (bNegativo ? "-" : ""), valor);
        }
        private bool NumeroNegativo(string valor)
        {
            return valor.StartsWith("-");
        }
        private string RemoverFormatacao(string valor)
        {
            return valor.Replace(this.SeparadorMilhar, "");
        }
        private string SeparadorDecimal
        {
            get
            {
                return System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            }
        }
        private string SeparadorMilhar
        {
            get
            {
                return System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
            }
        }
        private void TratarMaxLength()
        {
            // For an n-digit maximum, MaxLength counts the n digits, the decimals, the decimal
            // separator if any, and (n-1)/3 group separators; the minus is not counted. Both
            // branches give that count. For example, 999999 with two decimals gives 6 + 2 + 1 + 1
            // = 10 characters, "999.999,00".
            base.MaxLength = this.ValorMaximo.ToString().Length + this.CasasDecimais + ((this.CasasDecimais > 0) ? 1 : 0);
            if (ValorMaximo.ToString().Length % 3 == 0)
            {
                base.MaxLength += (int)(Math.Truncate((decimal)(ValorMaximo.ToString().Length / 3)) - 1);
            }
            else
            {
                base.MaxLength += (int)Math.Truncate((decimal)(ValorMaximo.ToString().Length / 3));
            }
        }
        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only during managed cleanup and only when it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
