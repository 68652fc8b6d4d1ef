/*
 * Lets the user search the table behind an owning record form and jump to a chosen row. On load it
 * reads the owner's top-level labels tagged with a field type of C, N or D and builds
 * dtSearchCombo, which fills two field pickers. Picking a field records its database name and type
 * and shows either the text box or the date picker for the value. Search builds a SELECT from one
 * condition, or two joined by AND/OR, runs it through DataClass and binds the result to the grid.
 * Double-clicking a result reloads the owner by key and closes. Owner must be a frmMyDataForm
 * before the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Record
{
    public class frmSearch : Form
    {
        private System.Windows.Forms.GroupBox groupBoxSearchCriteria;
        private System.Windows.Forms.GroupBox groupBoxResults;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbSearchField1;
        private System.Windows.Forms.ComboBox cmbAndOr;
        private System.Windows.Forms.ComboBox cmbSearchField2;
        private TextBoxControl.MyTextBox txtSearchValue1;
        private TextBoxControl.MyTextBox txtSearchValue2;
        private MyButton btnSearch;
        private MyButton btnExit;
        private System.Windows.Forms.DataGridView dgvResults;
        private System.Windows.Forms.ComboBox cmbSearchCriteria1;
        private System.Windows.Forms.ComboBox cmbSearchCriteria2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        /// <summary>
        /// The owner form, taken from Owner at load; it supplies the table name, sort order and key
        /// field, and receives the chosen row.
        /// </summary>
        private frmMyDataForm frm;
        /// <summary>
        /// The last search result; the grid is bound to it and the double-click handler reads key
        /// values from its default view.
        /// </summary>
        private DataTable dtTemp;
        /// <summary>
        /// One row per searchable owner label: zero-padded tab index, label text, field name and
        /// type code. Both field combos list its Description values.
        /// </summary>
        public DataTable dtSearchCombo = new DataTable();
        /// <summary>
        /// Built at load as a bracketed select list, e.g. "[Nm] as [Name],[Amt] as [Amount]".
        /// </summary>
        private string TableFieldName;
        private string TableOrderBy;
        private string TableName;
        private DataClass DataClassObj = new DataClass();
        /// <summary>
        /// The field name and type for each condition, set by the combo handlers and read by
        /// btnSearch_Click; empty until a field is picked.
        /// </summary>
        private string dbFieldName1;
        private string dbFieldName2;
        private string dbFieldType1;
        private string dbFieldType2;

        public frmSearch()
        {
            InitializeComponent();
        }
        private void frmSearch_Load(object sender, EventArgs e)
        {
            // Chained assignment: every one of these strings starts as "", so the type checks in
            // btnSearch_Click fall through when no field is picked.
            TableFieldName = TableOrderBy = TableName = dbFieldName1 = dbFieldName2 = dbFieldType1 = dbFieldType2 = "";
            dtSearchCombo.Columns.Add(new DataColumn("TabIndex", typeof(string)));
            dtSearchCombo.Columns.Add(new DataColumn("Description", typeof(string)));
            dtSearchCombo.Columns.Add(new DataColumn("DbFieldName", typeof(string)));
            dtSearchCombo.Columns.Add(new DataColumn("DbFieldType", typeof(string)));

            // A direct cast, so Load throws if Owner is not a frmMyDataForm, and fails on the next
            // line if Owner is null.
            frm = (frmMyDataForm)Owner;
            TableOrderBy = frm.TableOrderBy;
            TableName = frm.TableName;
            string dbFieldName;

            // Only the owner's direct children are scanned; labels inside group boxes or panels
            // are not found.
            foreach (System.Windows.Forms.Control ctrl in frm.Controls)
            {
                if (ctrl is LabelControl.MyLabel)
                {
                    dbFieldName = ((LabelControl.MyLabel)ctrl).DbFieldName;
                    if (dbFieldName != null)
                    {
                        if (((LabelControl.MyLabel)ctrl).DbFieldType != null)
                        {
                            // Other type codes are skipped, so each later switch on the type only
                            // ever sees C, N or D.
                            if (((LabelControl.MyLabel)ctrl).DbFieldType == "C" || ((LabelControl.MyLabel)ctrl).DbFieldType == "N" || ((LabelControl.MyLabel)ctrl).DbFieldType == "D")
                            {
                                DataRow row = dtSearchCombo.NewRow();
                                row["TabIndex"] = DataClassObj.CharSlNo(ctrl.TabIndex, 3);
                                row["Description"] = ctrl.Text;
                                row["DbFieldName"] = ((LabelControl.MyLabel)ctrl).DbFieldName;
                                row["DbFieldType"] = ((LabelControl.MyLabel)ctrl).DbFieldType;
                                dtSearchCombo.Rows.Add(row);
                            }
                        }
                    }
                }
            }
            // The TabIndex column is text, so sorting works on the string from CharSlNo; the rows
            // then follow the owner's tab order only if it pads the numbers to equal width.
            dtSearchCombo = DataClassObj.SortDataTable(dtSearchCombo, "TabIndex");
            // The blank first entry leaves the second condition optional; btnSearch_Click adds a
            // second condition only when this combo's text is not empty.
            cmbSearchField2.Items.Add("");
            for (int i = 0; i < dtSearchCombo.Rows.Count; i++)
            {
                cmbSearchField1.Items.Add(dtSearchCombo.Rows[i]["Description"].ToString());
                cmbSearchField2.Items.Add(dtSearchCombo.Rows[i]["Description"].ToString());
                if (TableFieldName == "")
                {
                    TableFieldName = "[" + dtSearchCombo.Rows[i]["DbFieldName"].ToString() +
                                     "] as ["
                                         + dtSearchCombo.Rows[i]["Description"].ToString() + "]";
                }
                else
                {
                    TableFieldName = TableFieldName + ",[" + dtSearchCombo.Rows[i]["DbFieldName"].ToString() +
                                     "] as ["
                                        + dtSearchCombo.Rows[i]["Description"].ToString() + "]";
                }
            }
            // Each criteria combo starts on "Equal" and the join on "AND". Setting
            // cmbSearchField1's index raises its SelectedIndexChanged, which sets up the first
            // value input. cmbSearchField2 is left unselected, so no second condition is used.
            cmbSearchCriteria1.SelectedIndex = 0;
            cmbAndOr.SelectedIndex = 0;
            cmbSearchCriteria2.SelectedIndex = 0;
            if (cmbSearchField1.Items.Count > 0)
            {
                cmbSearchField1.SelectedIndex = 0;
            }
        }

        private void cmbSearchField1_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.ComboBox cmb = (System.Windows.Forms.ComboBox)sender;
            if (cmb.Text == "")
            {
                txtSearchValue1.DbFieldType = "";
                txtSearchValue1.DbFieldName = "";
            }
            else
            {
                string comboSelectedValue = (string)cmb.SelectedItem;
                // Quotes are doubled for the DataTable filter expression. The description came
                // from this same table, so a match exists; if two labels share a text, the first
                // row wins.
                DataRow[] result = dtSearchCombo.Select("Description='" + comboSelectedValue.Replace("'", "''") + "'");
                string dbFieldType = result[0]["DbFieldType"].ToString();
                txtSearchValue1.DbFieldType = result[0]["DbFieldType"].ToString();
                txtSearchValue1.DbFieldName = result[0]["DbFieldName"].ToString();
                dbFieldType1 = result[0]["DbFieldType"].ToString();
                dbFieldName1 = result[0]["DbFieldName"].ToString();

                // For D the text box keeps its text and is hidden. Search then checks dbFieldType1
                // rather than the text, so the date picker's value is used.
                switch (dbFieldType)
                {
                    case "N":
                        txtSearchValue1.Visible = true;
                        dateTimePicker1.Visible = false;
                        txtSearchValue1.IsNumeric = true;
                        txtSearchValue1.AllowDecimal = true;
                        txtSearchValue1.TextAlign = HorizontalAlignment.Right;
                        txtSearchValue1.Text = "";
                        break;
                    case "C":
                        txtSearchValue1.Visible = true;
                        dateTimePicker1.Visible = false;
                        txtSearchValue1.IsNumeric = false;
                        txtSearchValue1.AllowDecimal = false;
                        txtSearchValue1.TextAlign = HorizontalAlignment.Left;
                        txtSearchValue1.Text = "";
                        break;
                    case "D":
                        txtSearchValue1.IsNumeric = false;
                        txtSearchValue1.AllowDecimal = false;
                        txtSearchValue1.Visible = false;
                        dateTimePicker1.Visible = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Does the same as the first field handler, for the second condition's text box, date
        /// picker and stored field.
        /// </summary>
        private void cmbSearchField2_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.ComboBox cmb = (System.Windows.Forms.ComboBox)sender;
            if (cmb.Text == "")
            {
                txtSearchValue2.DbFieldType = "";
                txtSearchValue2.DbFieldName = "";
            }
            else
            {
                string comboSelectedValue = (string)cmb.SelectedItem;
                DataRow[] result = dtSearchCombo.Select("Description='" + comboSelectedValue.Replace("'", "''") + "'");
                string dbFieldType = result[0]["DbFieldType"].ToString();
                txtSearchValue2.DbFieldType = result[0]["DbFieldType"].ToString();
                txtSearchValue2.DbFieldName = result[0]["DbFieldName"].ToString();
                dbFieldType2 = result[0]["DbFieldType"].ToString();
                dbFieldName2 = result[0]["DbFieldName"].ToString();
                switch (dbFieldType)
                {
                    case "N":
                        txtSearchValue2.Visible = true;
                        dateTimePicker2.Visible = false;
                        txtSearchValue2.IsNumeric = true;
                        txtSearchValue2.AllowDecimal = true;
                        txtSearchValue2.TextAlign = HorizontalAlignment.Right;
                        txtSearchValue2.Text = "";
                        break;
                    case "C":
                        txtSearchValue2.Visible = true;
                        dateTimePicker2.Visible = false;
                        txtSearchValue2.IsNumeric = false;
                        txtSearchValue2.AllowDecimal = false;
                        txtSearchValue2.TextAlign = HorizontalAlignment.Left;
                        txtSearchValue2.Text = "";
                        break;
                    case "D":
                        txtSearchValue2.IsNumeric = false;
                        txtSearchValue2.AllowDecimal = false;
                        txtSearchValue2.Visible = false;
                        dateTimePicker2.Visible = true;
                        break;
                }
            }
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            string query = "";

            // A visible, empty first text box means no filter, so every row is returned in the
            // owner's order. A D field hides the text box and always builds a condition.
            if (txtSearchValue1.Visible && txtSearchValue1.Text == "")
            {
                query = "select * from [" + this.TableName + "] order by " + this.TableOrderBy;
            }
            else
            {
                // The second value is required only when a second field is chosen and its text box
                // is showing.
                if (cmbSearchField2.Text.Trim() != "" && txtSearchValue2.Visible && txtSearchValue2.Text == "")
                {
                    MessageBox.Show("Enter Search Value");
                    txtSearchValue2.Focus();
                    return;
                }
                string Criteria = "";

                // The criteria combos are drop-down lists set to "Equal" at load, so one case
                // always matches. "Less Than" and "More Than" become the inclusive <= and >=.
                switch (cmbSearchCriteria1.Text.Trim())
                {
                    case "Equal":
                        Criteria = "=";
                        break;
                    case "Not Equal":
                        Criteria = "!=";
                        break;
                    case "Less Than":
                        Criteria = "<=";
                        break;
                    case "More Than":
                        Criteria = ">=";
                        break;
                }

                if (dbFieldType1 == "C")
                {
                    // Text fields ignore the chosen criterion and match on contains: the value
                    // O'Neil becomes LIKE '%O''Neil%'.
                    query = "select * from [" + this.TableName + "] where [" + dbFieldName1 + "] LIKE '%" + txtSearchValue1.Text.Replace("'", "''") + "%'";
                }
                else
                {
                    if (dbFieldType1 == "N")
                    {
                        string numberValue1;
                        // The text is parsed and written back in invariant form before it goes
                        // into the SQL; text that will not parse stops the search with a prompt.
                        if (!TryFormatNumber(txtSearchValue1.Text, out numberValue1))
                        {
                            MessageBox.Show("Enter Search Value");
                            txtSearchValue1.Focus();
                            return;
                        }
                        query = "select * from [" + this.TableName + "] where [" + dbFieldName1 + "] " + Criteria + " " + numberValue1;
                    }
                    else
                    {
                        if (dbFieldType1 == "D")
                        {
                            // The date is written as text in single quotes, using whatever
                            // ReturnDateMDY returns for the picker.
                            query = "select * from [" + this.TableName + "] where [" + dbFieldName1 + "] " + Criteria + " '" + DataClassObj.ReturnDateMDY(dateTimePicker1) + "'";
                        }
                    }
                }
                if (cmbSearchField2.Text != "")
                {
                    // Criteria is reused, so the second condition gets its own operator and not
                    // the first one's.
                    switch (cmbSearchCriteria2.Text.Trim())
                    {
                        case "Equal":
                            Criteria = "=";
                            break;
                        case "Not Equal":
                            Criteria = "!=";
                            break;
                        case "Less Than":
                            Criteria = "<=";
                            break;
                        case "More Than":
                            Criteria = ">=";
                            break;
                    }
                    // The chosen AND or OR is inserted as is. The two conditions are not wrapped
                    // in brackets, and the query keeps the SQL's own AND-before-OR rule.
                    query = query + " " + cmbAndOr.Text.Trim();
                    if (dbFieldType2 == "C")
                    {
                        query = query + " [" + dbFieldName2 + "] LIKE '%" + txtSearchValue2.Text.Replace("'", "''") + "%'";
                    }
                    else
                    {
                        if (dbFieldType2 == "N")
                        {
                            string numberValue2;
                            if (!TryFormatNumber(txtSearchValue2.Text, out numberValue2))
                            {
                                MessageBox.Show("Enter Search Value");
                                txtSearchValue2.Focus();
                                return;
                            }
                            query = query + " [" + dbFieldName2 + "] " + Criteria + " " + numberValue2;
                        }
                        else
                        {
                            if (dbFieldType2 == "D")
                            {
                                query = query + " [" + dbFieldName2 + "] " + Criteria + " '" + DataClassObj.ReturnDateMDY(dateTimePicker2) + "'";
                            }
                        }
                    }
                }
                // Every branch that got here ends with the owner's sort clause, the same one the
                // unfiltered query uses.
                query = query + " order by " + TableOrderBy;
            }
            dtTemp = DataClassObj.GetData(query);
            dgvResults.DataSource = dtTemp;

            // The grid makes its columns from dtTemp in the same order, so index i refers to the
            // same column in both. Int32, Int64 and Decimal columns are right-aligned and all
            // others left-aligned.
            for (int i = 0; i < dtTemp.Columns.Count; i++)
            {
                if (dtTemp.Columns[i].DataType.ToString() == "System.Int32"
                    || dtTemp.Columns[i].DataType.ToString() == "System.Int64"
                    || dtTemp.Columns[i].DataType.ToString() == "System.Decimal")
                    dgvResults.Columns[i].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                else
                    dgvResults.Columns[i].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            }
            // Hides the grid's last column. This assumes the result has at least one column.
            dgvResults.Columns[dgvResults.Columns.Count - 1].Visible = false;
        }
        /// <summary>
        /// Parses with NumberStyles.Float in invariant culture. A leading sign, a decimal point and
        /// an exponent are accepted, but thousands separators are not, so "12.5" passes and "1,200"
        /// fails. On failure the output is null and the result is false.
        /// </summary>
        private static bool TryFormatNumber(string text, out string numberText)
        {
            decimal number;
            if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                numberText = number.ToString(CultureInfo.InvariantCulture);
                return true;
            }
            numberText = null;
            return false;
        }
        /// <summary>
        /// Keeps the margins the designer gave. At the minimum size of 433×409 the results box is
        /// 376×206, and the criteria box's Left is 433/2 − 376/2 = 216 − 188 = 28 in integer
        /// division.
        /// </summary>
        private void frmSearch_SizeChanged(object sender, EventArgs e)
        {
            groupBoxResults.Width = this.Width - 57;
            groupBoxResults.Height = this.Height - 203;
            groupBoxSearchCriteria.Left = (this.Width / 2) - (groupBoxSearchCriteria.Width / 2);
        }
        private void dgvResults_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the column header gives RowIndex −1, which would fail when used to index
            // the view.
            if (e.RowIndex < 0)
            {
                return;
            }
            // The grid shows dtTemp's default view, so the row index counts in its sort order.
            // Reloads the owner by key value. N keys go in unquoted and C keys are quoted with
            // single quotes doubled. Any other key type skips the reload, yet DisplayData and
            // Close still run.
            if (this.frm.TableKeyFieldType == "N")
            {
                frm.GetData("Select TOP 1 * from " + this.frm.TableName + " where " + this.frm.TableKeyFieldName + " =" + dtTemp.DefaultView[e.RowIndex][frm.TableKeyFieldName].ToString());
            }
            else
            {
                if (this.frm.TableKeyFieldType == "C")
                {
                    frm.GetData("Select TOP 1 * from " + this.frm.TableName + " where " + this.frm.TableKeyFieldName + " ='" + dtTemp.DefaultView[e.RowIndex][frm.TableKeyFieldName].ToString().Replace("'", "''") + "'");
                }
            }
            // Runs for every row double-click, even when the key type skipped the reload, and then
            // closes the search.
            frm.DisplayData();
            this.Close();
        }
        private void frmSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The form gets this key only if the focused control passes it on or KeyPreview is set.
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.Close();
            }
        }
        #region frmSearch
        /// <summary>
        /// Frees the designer's components container, if one was made, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both value text boxes share their row's position with a date picker,
        /// and the field handlers switch which one is visible. The criteria combos list Equal, Not
        /// Equal, More Than and Less Than. This method also wires the Load, SizeChanged and
        /// KeyPress handlers and turns on KeyPreview.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBoxSearchCriteria = new System.Windows.Forms.GroupBox();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.cmbSearchCriteria2 = new System.Windows.Forms.ComboBox();
            this.cmbSearchCriteria1 = new System.Windows.Forms.ComboBox();
            this.btnExit = new MyButton();
            this.btnSearch = new MyButton();
            this.cmbAndOr = new System.Windows.Forms.ComboBox();
            this.cmbSearchField2 = new System.Windows.Forms.ComboBox();
            this.cmbSearchField1 = new System.Windows.Forms.ComboBox();
            this.groupBoxResults = new System.Windows.Forms.GroupBox();
            this.dgvResults = new System.Windows.Forms.DataGridView();
            this.txtSearchValue1 = new TextBoxControl.MyTextBox();
            this.txtSearchValue2 = new TextBoxControl.MyTextBox();
            this.groupBoxSearchCriteria.SuspendLayout();
            this.groupBoxResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxSearchCriteria
            // 
            this.groupBoxSearchCriteria.Controls.Add(this.dateTimePicker2);
            this.groupBoxSearchCriteria.Controls.Add(this.dateTimePicker1);
            this.groupBoxSearchCriteria.Controls.Add(this.cmbSearchCriteria2);
            this.groupBoxSearchCriteria.Controls.Add(this.cmbSearchCriteria1);
            this.groupBoxSearchCriteria.Controls.Add(this.btnExit);
            this.groupBoxSearchCriteria.Controls.Add(this.btnSearch);
            this.groupBoxSearchCriteria.Controls.Add(this.txtSearchValue2);
            this.groupBoxSearchCriteria.Controls.Add(this.cmbAndOr);
            this.groupBoxSearchCriteria.Controls.Add(this.cmbSearchField2);
            this.groupBoxSearchCriteria.Controls.Add(this.txtSearchValue1);
            this.groupBoxSearchCriteria.Controls.Add(this.cmbSearchField1);
            this.groupBoxSearchCriteria.Location = new System.Drawing.Point(24, 12);
            this.groupBoxSearchCriteria.Name = "groupBoxSearchCriteria";
            this.groupBoxSearchCriteria.Size = new System.Drawing.Size(376, 139);
            this.groupBoxSearchCriteria.TabIndex = 0;
            this.groupBoxSearchCriteria.TabStop = false;
            this.groupBoxSearchCriteria.Text = "Search Criteria";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "dd/MM/yyyy";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(254, 73);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(100, 20);
            this.dateTimePicker2.TabIndex = 10;
            this.dateTimePicker2.Visible = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "dd/MM/yyyy";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(254, 19);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(100, 20);
            this.dateTimePicker1.TabIndex = 9;
            this.dateTimePicker1.Visible = false;
            //
            //  cmbSearchCriteria2
            //
            this.cmbSearchCriteria2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearchCriteria2.FormattingEnabled = true;
            this.cmbSearchCriteria2.Items.AddRange(new object[] {
            "Equal",
            "Not Equal",
            "More Than",
            "Less Than"});
            this.cmbSearchCriteria2.Location = new System.Drawing.Point(153, 75);
            this.cmbSearchCriteria2.Name = "cmbSearchCriteria2";
            this.cmbSearchCriteria2.Size = new System.Drawing.Size(78, 21);
            this.cmbSearchCriteria2.TabIndex = 8;
            // 
            // cmbSearchCriteria1
            // 
            this.cmbSearchCriteria1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearchCriteria1.FormattingEnabled = true;
            this.cmbSearchCriteria1.Items.AddRange(new object[] {
            "Equal",
            "Not Equal",
            "More Than",
            "Less Than"});
            this.cmbSearchCriteria1.Location = new System.Drawing.Point(153, 19);
            this.cmbSearchCriteria1.Name = "cmbSearchCriteria1";
            this.cmbSearchCriteria1.Size = new System.Drawing.Size(78, 21);
            this.cmbSearchCriteria1.TabIndex = 7;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(179, 102);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(55, 23);
            this.btnExit.TabIndex = 6;
            this.btnExit.Text = "&Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            //  btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(115, 102);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(58, 23);
            this.btnSearch.TabIndex = 5;
            this.btnSearch.Text = "&Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            //  cmbAndOr
            // 
            this.cmbAndOr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAndOr.FormattingEnabled = true;
            this.cmbAndOr.Items.AddRange(new object[] {
            "AND",
            "OR"});
            this.cmbAndOr.Location = new System.Drawing.Point(153, 48);
            this.cmbAndOr.Name = "cmbAndOr";
            this.cmbAndOr.Size = new System.Drawing.Size(66, 21);
            this.cmbAndOr.TabIndex = 3;
            // 
            // cmbSearchField2
            // 
            this.cmbSearchField2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearchField2.FormattingEnabled = true;
            this.cmbSearchField2.Location = new System.Drawing.Point(21, 73);
            this.cmbSearchField2.Name = "cmbSearchField2";
            this.cmbSearchField2.Size = new System.Drawing.Size(121, 21);
            this.cmbSearchField2.TabIndex = 2;
            this.cmbSearchField2.SelectedIndexChanged += new System.EventHandler(this.cmbSearchField2_SelectedIndexChanged);
            // 
            // cmbSearchField1
            // 
            this.cmbSearchField1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearchField1.FormattingEnabled = true;
            this.cmbSearchField1.Location = new System.Drawing.Point(21, 19);
            this.cmbSearchField1.Name = "cmbSearchField1";
            this.cmbSearchField1.Size = new System.Drawing.Size(121, 21);
            this.cmbSearchField1.TabIndex = 0;
            this.cmbSearchField1.SelectedIndexChanged += new System.EventHandler(this.cmbSearchField1_SelectedIndexChanged);
            // 
            // groupBoxResults
            // 
            this.groupBoxResults.AutoSize = true;
            this.groupBoxResults.Controls.Add(this.dgvResults);
            this.groupBoxResults.Location = new System.Drawing.Point(24, 157);
            this.groupBoxResults.Name = "groupBoxResults";
            this.groupBoxResults.Size = new System.Drawing.Size(376, 206);
            this.groupBoxResults.TabIndex = 1;
            this.groupBoxResults.TabStop = false;
            this.groupBoxResults.Text = "Results";
            // 
            // dgvResults
            // 
            this.dgvResults.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvResults.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvResults.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvResults.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResults.Location = new System.Drawing.Point(3, 16);
            this.dgvResults.Name = "dgvResults";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvResults.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvResults.RowHeadersVisible = false;
            this.dgvResults.Size = new System.Drawing.Size(370, 187);
            this.dgvResults.TabIndex = 0;
            this.dgvResults.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResults_CellDoubleClick);
            // 
            // txtSearchValue1
            // 
            this.txtSearchValue1.AllowDecimal = false;
            this.txtSearchValue1.AllowNegitive = false;
            this.txtSearchValue1.AllowSpace = false;
            this.txtSearchValue1.AllUpper = false;
            this.txtSearchValue1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSearchValue1.DbFieldName = null;
            this.txtSearchValue1.DbFieldType = null;
            this.txtSearchValue1.DecimalLength = 2;
            this.txtSearchValue1.IsNumeric = false;
            this.txtSearchValue1.Location = new System.Drawing.Point(254, 19);
            this.txtSearchValue1.Name = "txtSearchValue1";
            this.txtSearchValue1.Size = new System.Drawing.Size(100, 20);
            this.txtSearchValue1.TabIndex = 1;
            // 
            // txtSearchValue2
            // 
            this.txtSearchValue2.AllowDecimal = false;
            this.txtSearchValue2.AllowNegitive = false;
            this.txtSearchValue2.AllowSpace = false;
            this.txtSearchValue2.AllUpper = false;
            this.txtSearchValue2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSearchValue2.DbFieldName = null;
            this.txtSearchValue2.DbFieldType = null;
            this.txtSearchValue2.DecimalLength = 2;
            this.txtSearchValue2.IsNumeric = false;
            this.txtSearchValue2.Location = new System.Drawing.Point(254, 73);
            this.txtSearchValue2.Name = "txtSearchValue2";
            this.txtSearchValue2.Size = new System.Drawing.Size(100, 20);
            this.txtSearchValue2.TabIndex = 4;
            // 
            // frmSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(425, 382);
            this.Controls.Add(this.groupBoxResults);
            this.Controls.Add(this.groupBoxSearchCriteria);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(433, 409);
            this.Name = "frmSearch";
            this.Text = "Search";
            this.Load += new System.EventHandler(this.frmSearch_Load);
            this.SizeChanged += new System.EventHandler(this.frmSearch_SizeChanged);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSearch_KeyPress);
            this.groupBoxSearchCriteria.ResumeLayout(false);
            this.groupBoxSearchCriteria.PerformLayout();
            this.groupBoxResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
