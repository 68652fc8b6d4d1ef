/*
 * Checks key filtering on both text box kinds by calling their protected OnKeyPress through
 * reflection, and checks that MyTextBox greys out when disabled. Each call sets the text first,
 * since the filter judges a key against what is already typed.
 */
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TextBoxControl;
using Xunit;

namespace Record.Tests
{
    public class TextBoxTests
    {
        public TextBoxTests()
        {
            // Fixes the culture so the decimal-point cases do not depend on the machine's
            // settings.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Sends one key to the box as typing would, and gives the key it lets through, or null.
        /// </summary>
        private static char? Press(object box, string text, char key)
        {
            // Text is set by reflection too, so the helper works for either box type.
            box.GetType().GetProperty("Text").SetValue(box, text);
            var e = new KeyPressEventArgs(key);
            box.GetType().GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { e });
            // A refused key is marked Handled. An accepted key may still be changed, as
            // upper-casing does.
            return e.Handled ? (char?)null : e.KeyChar;
        }

        [Fact]
        public void MyToolBarTextBoxFiltersKeysByItsSettings()
        {
            var box = new MyToolBarTextBox { allupper = true };
            Assert.Equal('A', Press(box, "", 'a'));

            box.isnumeric = true;
            Assert.Null(Press(box, "", 'a'));
            Assert.Equal('7', Press(box, "", '7'));
            Assert.Equal('\b', Press(box, "1", '\b'));
            Assert.Null(Press(box, "1", '.'));
            Assert.Null(Press(box, "", '-'));
            // Numeric mode refuses letters, a period, a minus and a space, but lets digits and
            // backspace through.
            Assert.Null(Press(box, "1", ' '));

            box.allowDecimal = true;
            box.allowNegitive = true;
            box.allowSpace = true;
            box.decimalLength = 1;
            Assert.Equal('.', Press(box, "1", '.'));
            Assert.Null(Press(box, "1.", '.'));
            Assert.Equal('5', Press(box, "1.", '5'));
            // With decimalLength 1, one digit after the point is allowed and a second is refused,
            // as is a second point.
            Assert.Null(Press(box, "1.5", '6'));
            Assert.Equal('-', Press(box, "", '-'));
            Assert.Equal(' ', Press(box, "1", ' '));
        }

        [Fact]
        public void MyTextBoxFiltersKeysByItsSettingsAndGreysWhenDisabled()
        {
            var box = new MyTextBox { AllUpper = true };
            Assert.Equal('A', Press(box, "", 'a'));

            box.IsNumeric = true;
            Assert.Null(Press(box, "", 'a'));
            Assert.Null(Press(box, "1", '.'));
            box.AllowDecimal = true;
            Assert.Equal('.', Press(box, "1", '.'));
            Assert.Equal('4', Press(box, "1.2", '4'));
            // The default DecimalLength of 2 refuses a third decimal until it is raised to 3.
            Assert.Null(Press(box, "1.23", '4'));
            box.DecimalLength = 3;
            Assert.Equal('4', Press(box, "1.23", '4'));
            Assert.Null(Press(box, "", '-'));
            box.AllowNegitive = true;
            Assert.Equal('-', Press(box, "", '-'));
            Assert.Null(Press(box, "1", ' '));
            box.AllowSpace = true;
            Assert.Equal(' ', Press(box, "1", ' '));

            box.Enabled = false;
            // Disabling switches the background to WhiteSmoke, and enabling restores White.
            Assert.Equal(System.Drawing.Color.WhiteSmoke, box.BackColor);
            box.Enabled = true;
            Assert.Equal(System.Drawing.Color.White, box.BackColor);
        }
    }
}
