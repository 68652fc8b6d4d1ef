/*
 * Checks that the search window builds its field lists from the owner form's labels and swaps the
 * value editor to suit each field's type. The owner is an frmMyDataForm given labels with and
 * without field names and types. The search window is shown owned by it, and its controls are
 * found by name anywhere in its tree.
 */
using System.Linq;
using System.Windows.Forms;
using LabelControl;
using TextBoxControl;
using Xunit;

namespace Record.Tests
{
    public class SearchTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            // Controls.Find with true searches nested containers, and indexing [0] throws if no
            // control has the name.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void OffersTheOwnersLabelledFieldsInTabOrderAndSwitchesTheValueEditor()
        {
            using (var owner = new frmMyDataForm { TableName = "Items", TableOrderBy = "Code" })
            {
                owner.Controls.Add(new MyLabel { Text = "Quantity", DbFieldName = "Qty", DbFieldType = "N", TabIndex = 12 });
                owner.Controls.Add(new MyLabel { Text = "Name", DbFieldName = "Name", DbFieldType = "C", TabIndex = 5 });
                owner.Controls.Add(new MyLabel { Text = "Added", DbFieldName = "Added", DbFieldType = "D", TabIndex = 7 });
                owner.Controls.Add(new MyLabel { Text = "Photo", DbFieldName = "Photo", DbFieldType = "B", TabIndex = 1 });
                owner.Controls.Add(new MyLabel { Text = "Note", DbFieldType = "C", TabIndex = 2 });
                owner.Controls.Add(new Label { Text = "Plain", TabIndex = 3 });
                owner.Show();
                var search = new frmSearch();
                search.Show(owner);

                var field1 = Find<ComboBox>(search, "cmbSearchField1");
                var field2 = Find<ComboBox>(search, "cmbSearchField2");
                // Only MyLabels with a field name and a type other than B are offered, ordered by
                // TabIndex 5, 7, 12. Photo (type B), Note (no field name) and the plain Label are
                // left out.
                Assert.Equal(new object[] { "Name", "Added", "Quantity" }, field1.Items.Cast<object>());
                // The second list starts with an empty entry, which is later used to clear its
                // field.
                Assert.Equal(new object[] { "", "Name", "Added", "Quantity" }, field2.Items.Cast<object>());

                var value1 = Find<MyTextBox>(search, "txtSearchValue1");
                var date1 = Find<DateTimePicker>(search, "dateTimePicker1");
                Assert.Equal("Name", field1.SelectedItem);
                Assert.True(value1.Visible);
                Assert.False(value1.IsNumeric);
                Assert.Equal(HorizontalAlignment.Left, value1.TextAlign);
                Assert.False(date1.Visible);

                field1.SelectedItem = "Quantity";
                Assert.True(value1.Visible);
                // Type N makes the box numeric with decimals and right-aligned, and copies the
                // label's field name Qty.
                Assert.True(value1.IsNumeric);
                Assert.True(value1.AllowDecimal);
                Assert.Equal(HorizontalAlignment.Right, value1.TextAlign);
                Assert.Equal("Qty", value1.DbFieldName);

                field1.SelectedItem = "Added";
                // Type D hides the text box in favour of the date picker but still records D as
                // the field type.
                Assert.False(value1.Visible);
                Assert.True(date1.Visible);
                Assert.Equal("D", value1.DbFieldType);

                var value2 = Find<MyTextBox>(search, "txtSearchValue2");
                field2.SelectedItem = "Added";
                Assert.True(Find<DateTimePicker>(search, "dateTimePicker2").Visible);
                Assert.False(value2.Visible);
                field2.SelectedItem = "";
                // Choosing the empty entry clears the box's field name.
                Assert.Equal("", value2.DbFieldName);
                search.Close();
            }
        }
    }
}
