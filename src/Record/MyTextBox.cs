/*
 * A bordered text box that hands each typed key to Record.MyToolBarTextBox.FilterKeyPress along
 * with its own settings. Its background turns WhiteSmoke while it is disabled and White again when
 * enabled.
 */
using System;
using System.Windows.Forms;
namespace TextBoxControl
{
    /// <summary>
    /// The form counterpart of Record.MyToolBarTextBox: the same key rules and disabled colour.
    /// </summary>
    public class MyTextBox : TextBox
    {
        public bool AllowDecimal { get; set; }
        public bool AllowNegitive { get; set; }
        public bool AllowSpace { get; set; }
        public bool AllUpper { get; set; }
        public bool IsNumeric { get; set; }
        /// <summary>
        /// Digits allowed after the decimal point. With the default of 2, typing 4 after 1.2 is
        /// accepted but typing 4 after 1.23 is refused.
        /// </summary>
        public int DecimalLength { get; set; } = 2;

        //For database operation 
        public string DbFieldName { get; set; }
        public string DbFieldType { get; set; }

        public MyTextBox()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // This runs after base.OnKeyPress, so KeyPress handlers see the raw key. Passing the
            // current Text lets the filter judge the key against what is already typed.
            Record.MyToolBarTextBox.FilterKeyPress(e, this.Text, IsNumeric, AllUpper, AllowDecimal, AllowNegitive, AllowSpace, DecimalLength);
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.BackColor = this.Enabled ? System.Drawing.Color.White : System.Drawing.Color.WhiteSmoke;
        }
    }
}
