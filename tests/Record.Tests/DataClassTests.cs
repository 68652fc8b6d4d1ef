/*
 * Exercises the DataClass helpers, one group per test: date reordering, clipped substring
 * functions, zero padding, lenient number and date parsing, and whitespace removal. It also covers
 * reversible string scrambling with a hash, DataTable sorting and filtering, and clearing or
 * disabling the controls on a form. Each test calls one shared instance and compares the results
 * with literal expected values.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace Record.Tests
{
    public class DataClassTests
    {
        private readonly DataClass data = new DataClass();

        [Fact]
        public void DatesTurnFromDayMonthYearToMonthDayYear()
        {
            // Day and month swap places, so 31/12/2020 becomes 12/31/2020. A blank mask made only
            // of separators and spaces gives an empty string rather than a bad date.
            Assert.Equal("12/31/2020", data.DateToMDY("31/12/2020"));
            Assert.Equal("", data.DateToMDY("  /  /    "));
            Assert.Equal("12/31/2020", data.ConvertMdy("31/12/2020"));
            Assert.Equal("", data.ConvertMdy(""));
        }

        [Fact]
        public void SubStringLeftAndRightStopAtTheEndsOfTheText()
        {
            // Start is zero-based and lengths are clipped: from index 4 of abcdef only ef remains,
            // and a start at the end gives empty. Left and Right clip the same way, and a zero or
            // negative count gives empty.
            Assert.Equal("cde", data.SubString("abcdef", 2, 3));
            Assert.Equal("ef", data.SubString("abcdef", 4, 10));
            Assert.Equal("", data.SubString("abc", 3, 1));
            Assert.Equal("ab", data.Left("abc", 2));
            Assert.Equal("abc", data.Left("abc", 5));
            Assert.Equal("", data.Left("abc", 0));
            Assert.Equal("bc", data.Right("abc", 2));
            Assert.Equal("abc", data.Right("abc", 9));
            Assert.Equal("", data.Right("abc", -1));
        }

        [Fact]
        public void CharSlNoPadsWithZerosToTheLength()
        {
            Assert.Equal("007", data.CharSlNo(7, 3));
            // The length is a minimum width only, so a longer number such as 1234 is not cut to 3
            // digits.
            Assert.Equal("1234", data.CharSlNo(1234, 3));
        }

        [Fact]
        public void NumbersAndDatesAreReadOnlyFromValidText()
        {
            // Surrounding spaces are ignored, but any other stray character, or empty text, yields
            // 0 instead of an exception.
            Assert.Equal(42, data.StringToInt(" 42 "));
            Assert.Equal(0, data.StringToInt("4a"));
            Assert.Equal(0, data.StringToInt(""));
            Assert.Equal(-1.5m, data.StringToDecimal("-1.5"));
            // A comma is not read as a decimal separator here, so 1,5 gives 0 rather than 1.5.
            Assert.Equal(0m, data.StringToDecimal("1,5"));
            Assert.Equal(0m, data.StringToDecimal(" "));
            Assert.True(data.IsDecimal("2.5"));
            Assert.False(data.IsDecimal("two"));
            Assert.True(data.IsDate("2020-12-31"));
            // Month 13 makes the date invalid.
            Assert.False(data.IsDate("2020-13-31"));
        }

        [Fact]
        public void CondenseWhiteSpaceRemovesTheSpaces()
        {
            Assert.Equal("abc", data.CondenseWhiteSpace(" a b  c "));
            Assert.Equal("", data.CondenseWhiteSpace(""));
        }

        [Fact]
        public void EncryptStringRoundTripsAndGetHashIsStable()
        {
            var secret = "Pass word 123";
            var encrypted = data.EncryptString(secret, false);
            // The scrambled form is two characters longer than the input and does not contain the
            // plain text. Passing true reverses it, and empty input stays empty.
            Assert.Equal(secret.Length + 2, encrypted.Length);
            Assert.DoesNotContain("Pass", encrypted);
            Assert.Equal(secret, data.EncryptString(encrypted, true));
            Assert.Equal("", data.EncryptString("", false));

            // The exact hash text is pinned, so any change to the hashing breaks this test. A
            // one-letter change in the input must give a different hash.
            Assert.Equal("18EFCC91", data.GetHash("abc"));
            Assert.NotEqual(data.GetHash("abc"), data.GetHash("abd"));
        }

        [Fact]
        public void SortDataTableAndReturnSelectedDataTable()
        {
            var table = new DataTable();
            table.Columns.Add("Code", typeof(string));
            table.Columns.Add("Qty", typeof(int));
            table.Rows.Add("012", 5);
            table.Rows.Add("005", 1);
            table.Rows.Add("007", 9);

            var sorted = data.SortDataTable(table, "Code");
            // Codes are strings, so the order is textual: 005, 007, 012.
            Assert.Equal(new object[] { "005", "007", "012" }, new[] { sorted.Rows[0][0], sorted.Rows[1][0], sorted.Rows[2][0] });

            var selected = data.ReturnSelectedDataTable(table, "Qty > 4");
            Assert.Equal(2, selected.Rows.Count);
            // Matching rows keep the source order (012 before 007), and the source table keeps all
            // three of its rows.
            Assert.Equal("012", selected.Rows[0]["Code"]);
            Assert.Equal("007", selected.Rows[1]["Code"]);
            Assert.Equal(3, table.Rows.Count);
        }

        [Fact]
        public void ClearAndEnableControlsAndDisableTextBoxes()
        {
            var choices = new DataTable();
            choices.Columns.Add("Name", typeof(string));
            choices.Columns.Add("Id", typeof(string));
            choices.Rows.Add("--Select--", "-1");
            choices.Rows.Add("One", "1");
            using (var form = new Form())
            {
                var text = new TextBox { Text = "old" };
                var combo = new ComboBox { DisplayMember = "Name", ValueMember = "Id", Enabled = false };
                form.Controls.Add(text);
                form.Controls.Add(combo);
                combo.DataSource = choices;
                // The form is shown before an index is picked so the data-bound combo is populated
                // and live, as it is in the running program.
                form.Show();
                combo.SelectedIndex = 1;

                data.DisableTextBoxes(form);
                Assert.False(text.Enabled);

                data.ClearAndEnableControls(form);
                Assert.Equal("", text.Text);
                Assert.True(text.Enabled);
                // Clearing returns the combo to index 0, the --Select-- row. It also empties the
                // text and re-enables every control, including the combo that began disabled.
                Assert.Equal(0, combo.SelectedIndex);
                Assert.True(combo.Enabled);
            }
        }
    }
}
