using System.Data;
using System.Windows.Forms;

namespace Record
{
    /// <summary>
    /// Base of the data entry windows: names the table that the window edits, holds the rights that
    /// DataClass.DoForm grants, and shows a record in its MyTextBox fields.
    /// </summary>
    public class frmMyDataForm : Form
    {
        public string TableName;
        public string TableOrderBy;
        public string TableKeyFieldName;
        public string TableKeyFieldType;
        public bool RecAddRight;
        public bool RecEditRight;
        public bool RecDelRight;
        private DataClass DataClassObj = new DataClass();
        private DataTable dtData = new DataTable();

        public void GetData(string sqlString)
        {
            dtData = DataClassObj.GetData(sqlString);
        }

        /// <summary>
        /// Only text boxes directly on the window are filled, as frmSearch only reads labels there.
        /// </summary>
        public void DisplayData()
        {
            if (dtData.Rows.Count == 0)
                return;
            foreach (Control ctrl in Controls)
            {
                TextBoxControl.MyTextBox txt = ctrl as TextBoxControl.MyTextBox;
                if (txt != null && txt.DbFieldName != null && dtData.Columns.Contains(txt.DbFieldName))
                    txt.Text = dtData.Rows[0][txt.DbFieldName].ToString();
            }
        }
    }
}
