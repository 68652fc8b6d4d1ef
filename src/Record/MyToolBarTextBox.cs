/*
 * A toolbar text box that filters typed keys. In text mode it can upper-case each key. In numeric
 * mode it lets through digits and, by setting, the culture's decimal separator, negative sign and
 * space; it caps the digits after the separator, turns Enter into a Tab and swallows other
 * printable keys. OnKeyPress runs the base handler first, then the static filter, which needs only
 * the event args and the current text. Enabling or disabling the box switches its background
 * between white and a light grey.
 */
using System;
using System.Linq;
using System.Windows.Forms;
namespace Record
{
    public class MyToolBarTextBox : ToolStripTextBox
    {
        private bool _isnumeric;
        /// <summary>
        /// Read only when isnumeric is false; numeric mode never upper-cases.
        /// </summary>
        private bool _allupper;
        private bool _allowSpace;
        private bool _allowNegitive;
        private bool _allowDecimal;
        public bool allowDecimal
        {
            get { return _allowDecimal; }
            set { _allowDecimal = value; }
        }
        public bool allowNegitive
        {
            get { return _allowNegitive; }
            set { _allowNegitive = value; }
        }
        public bool allowSpace
        {
            get { return _allowSpace; }
            set { _allowSpace = value; }
        }
        public bool allupper
        {
            get { return _allupper; }
            set { _allupper = value; }
        }
        public bool isnumeric
        {
            get { return _isnumeric; }
            set { _isnumeric = value; }
        }        

        //For decimal textbox settings
        private int _decimalLength = 2;
        /// <summary>
        /// Maximum digits after the decimal separator, default 2; used only when both isnumeric and
        /// allowDecimal are set.
        /// </summary>
        public int decimalLength
        {
            get { return _decimalLength; }
            set { _decimalLength = value; }
        }

        //For database operation 
        public string _dbFieldName;
        public string _dbFieldType;        
        public string dbFieldType
        {
            get { return _dbFieldType; }
            set { _dbFieldType = value; }
        }
        public string dbFieldName
        {
            get { return _dbFieldName; }
            set { _dbFieldName = value; }
        }
        public MyToolBarTextBox()
        {
            // The background colour is set only when Enabled later changes, not at construction.
            EnabledChanged += new EventHandler(OnEnabledChanged);
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {

            base.OnKeyPress(e);
            // Text still holds the value before this key is applied, so every length and separator
            // check sees the old text.
            FilterKeyPress(e, this.Text, isnumeric, _allupper, _allowDecimal, _allowNegitive, _allowSpace, _decimalLength);
        }

        /// <summary>
        /// The key rules of this box, shared with TextBoxControl.MyTextBox.
        /// </summary>
        internal static void FilterKeyPress(KeyPressEventArgs e, string text, bool isnumeric, bool allupper, bool allowDecimal, bool allowNegitive, bool allowSpace, int decimalLength)
        {
            if (!isnumeric)
            {
                if (allupper)
                    e.KeyChar = Char.ToUpper(e.KeyChar);
            }
            else
            {
                // Read on each key press, so the separator and sign follow the current culture,
                // e.g. "," instead of "." in some cultures.
                global::System.Globalization.NumberFormatInfo numberFormatInfo = global::System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

                string decimalSeparator = numberFormatInfo.NumberDecimalSeparator;
                string negativeSign = numberFormatInfo.NegativeSign;
                string keyInput = e.KeyChar.ToString();
                if (Char.IsDigit(e.KeyChar))
                {
                    // Digits are OK
                    if (allowDecimal)
                    {
                        if (text.Contains(decimalSeparator))
                        {
                            // With decimalLength 2 and text "12.34", the part after "." is "34"
                            // (length 2), so the digit is swallowed and a beep sounds.
                            if (text.Substring(text.IndexOf(decimalSeparator) + decimalSeparator.Length).Length == decimalLength)
                            {
                                e.Handled = true;
                                Console.Beep();
                            }
                        }
                    }

                }
                else if (allowDecimal && keyInput.Equals(decimalSeparator))
                {
                    // Decimal separator is OK
                    if (text.Contains(decimalSeparator))
                        e.Handled = true;
                }
                else if (allowNegitive && keyInput.Equals(negativeSign))
                {
                    // Negative sign is OK
                }
                else if (e.KeyChar == '\b')
                {
                    // Backspace key is OK
                }
                else if (allowSpace && e.KeyChar == ' ')
                {
                    //space
                }
                else if (e.KeyChar == '\r')
                {
                    // e.Handled stays false here, so the Enter character still passes on after the
                    // Tab is queued.
                    SendKeys.Send("{TAB}");
                }
                else if (!Char.IsControl(e.KeyChar))
                {
                    // Swallow this invalid key; control keys such as copy and paste pass
                    e.Handled = true;
                }
            }
        }
        void OnEnabledChanged(object sender, EventArgs e)
        {
            if (this.Enabled)
                this.BackColor = System.Drawing.Color.White;
            else
                this.BackColor = System.Drawing.Color.WhiteSmoke;
        }
    }
}
