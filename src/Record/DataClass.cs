/*
 * Provides one shared gateway to the application's database and a set of form, string and date
 * helpers for a Windows Forms program. Every query method first calls OpenConnection, which
 * creates either an OLE DB or a SqlClient connection the first time, chosen by dbTypeSql, and then
 * reuses that same connection object. The method builds its SQL text by joining strings and runs
 * it. Most methods then call CloseConnection, but GetData and the reader methods leave the
 * connection open. Errors are shown in message boxes and turned into plain results such as -1, an
 * empty string or an empty table, so callers test those values instead of catching exceptions.
 * dbTypeSql and cMyConnectionString must be set before the first query, because the connection is
 * built only once.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Data.OleDb;
using System.Text;

using System.Security.Cryptography;

using Microsoft.ApplicationBlocks.Data;


namespace Record
{
    /// <summary>
    /// AddTrans and DelTrans keep the Acc_Transaction rows and the running totals in CustomerMaster
    /// in step, and DoForm turns the projectForms and userRights tables into add, edit and delete
    /// flags on a form.
    /// </summary>
    public class DataClass
    {
        /// <summary>
        /// The connection fields are created on first use and kept for the life of the instance, so
        /// every method works on the same connection.
        /// </summary>
        SqlConnection conSql;
        /// <summary>
        /// The command fields are replaced by every call that runs SQL, so each one only ever holds
        /// the most recent command.
        /// </summary>
        SqlCommand commandSql;
        System.Data.OleDb.OleDbConnection conOleDb;
        System.Data.OleDb.OleDbCommand commandOleDb;
        public static string userName="";

        /// <summary>
        /// This value is read only on the SqlClient path, and only when conSql is first created. An
        /// empty value means the configured ConnectAccess connection string is used, and changing
        /// the value after the first query has no effect.
        /// </summary>
        public string cMyConnectionString = "";

        /// <summary>
        /// false selects the OLE DB branch of every method and true selects the SqlClient branch,
        /// so the flag must match the kind of connection string in use.
        /// </summary>
        public bool dbTypeSql = false;

        public DataClass()
        {
            
         
        }

        /// <summary>
        /// Creates the connection for the current dbTypeSql only if it does not exist yet, then
        /// opens it if it is not already open. OLE DB always takes its connection string from the
        /// SLogger entry in the configuration. A failure while building an OLE DB connection is
        /// shown in a message box, while a failure while building a SqlClient connection is thrown
        /// again, wrapped, with a prefix on the message.
        /// </summary>
        void OpenConnection()
        {
            if (this.dbTypeSql == false)
            {
                if (conOleDb == null)
                {
                    try
                    {
                        conOleDb = new System.Data.OleDb.OleDbConnection(
                          System.Configuration.ConfigurationManager.ConnectionStrings
                            ["SLogger.Properties.Settings.ConnectionString"].ToString());

                    }
                    catch (System.Data.OleDb.OleDbException ex)
                    {
                        DisplayMessage("Database Error: " + ex);
                    }
                    catch (Exception ex)
                    {
                        DisplayMessage("Database Error: " + ex);
                    }
                }
                // The open check lets nested calls work without reopening the connection. For
                // example, CheckTimeStamp calls OpenConnection and then GetData, which calls
                // OpenConnection again.
                if (conOleDb.State != System.Data.ConnectionState.Open)
                    conOleDb.Open();
            }
            else if (this.dbTypeSql == true)
            {
                if (conSql == null)
                {
                    try
                    {
                        // An empty cMyConnectionString falls back to the configuration entry. Any
                        // other value is used exactly as given.
                        if (cMyConnectionString == "")
                            conSql = new SqlConnection(
                              System.Configuration.ConfigurationManager.ConnectionStrings
                                ["ConnectAccess.Properties.Settings.ConnectionString"].ToString());
                        else
                            conSql = new SqlConnection(cMyConnectionString);
                    }
                    catch (System.Data.SqlClient.SqlException ex)
                    {
                        throw new Exception("Database Error: " + ex.Message, ex);

                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Application Error: " + ex.Message, ex);
                    }
                }
                if (conSql.State != System.Data.ConnectionState.Open)
                    conSql.Open();
            }
        }

        /// <summary>
        /// Closes the connection but keeps the object, so the next OpenConnection reopens the same
        /// connection. The method needs OpenConnection to have created the connection of the
        /// current type first.
        /// </summary>
        void CloseConnection()
        {
            if (this.dbTypeSql == false)
            {
                if (conOleDb.State != System.Data.ConnectionState.Closed)
                    conOleDb.Close();
            }
            else if (this.dbTypeSql == true)
            {
                if (conSql.State != System.Data.ConnectionState.Closed)
                    conSql.Close();
            }
        }

        // Doubles single quotes so a value can be placed inside a quoted SQL literal
        private string EscapeSql(string value)
        {
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }

        //Function to obtain any result
        public DataTable GetData(string sqlString)
        {
            // Opens the connection and never closes it. The connection stays open until a later
            // ExecuteCommand, ExecuteScalar, ExecuteScalarString or populate call closes it in its
            // finally block.
            OpenConnection();

            // If the query fails, a message is shown and the table that comes back is empty or
            // only partly filled. Callers such as DelTrans and CheckTimeStamp depend on that empty
            // table.
            System.Data.DataTable dt = new System.Data.DataTable();
            // Create SQL data adapter
            System.Data.SqlClient.SqlDataAdapter myCommand;
            // Create OleDb data adapter
            System.Data.OleDb.OleDbDataAdapter myOleDb;


            if (this.dbTypeSql == false)
            {
                // Create the MDB database commands and data handling functions
                commandOleDb = new System.Data.OleDb.OleDbCommand(sqlString, conOleDb);
                myOleDb = new System.Data.OleDb.OleDbDataAdapter(commandOleDb);
                try
                {
                    // Fill the table from the MDB database
                    myOleDb.Fill(dt);
                }
                catch (System.Data.OleDb.OleDbException ex)
                {
                    DisplayMessage("Database Error: " + ex);
                }
                catch (Exception ex)
                {
                    DisplayMessage("Application Error: " + ex);
                }
                finally
                {
                    // Only the adapter and the command are disposed here. The shared connection
                    // stays open for later calls.
                    myOleDb.Dispose();
                    commandOleDb.Dispose();
                }
            }
            else if (this.dbTypeSql == true)
            {
                // Create the Sql database commands and data handling functions
                commandSql = new System.Data.SqlClient.SqlCommand(sqlString, conSql);
                myCommand = new System.Data.SqlClient.SqlDataAdapter(commandSql);
                try
                {
                    // Fill the table from the Sql database
                    myCommand.Fill(dt);
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    DisplayMessage("Database Error: " + ex);
                }
                catch (Exception ex)
                {
                    DisplayMessage("Application Error: " + ex);
                }
                finally
                {
                    myCommand.Dispose();
                    commandSql.Dispose();
                }
            }

            return dt;
        }

        /// <summary>
        /// Always uses SqlClient, whatever dbTypeSql says. Because of
        /// CommandBehavior.CloseConnection, closing the returned reader also closes conSql, so the
        /// caller must close the reader to free the connection.
        /// </summary>
        public SqlDataReader ExecuteReader(string sqlString)
        {

            OpenConnection();

            commandSql = new System.Data.SqlClient.SqlCommand(sqlString, conSql);
            return commandSql.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// This is the OLE DB version of ExecuteReader. Closing the reader closes conOleDb.
        /// </summary>
        public System.Data.OleDb.OleDbDataReader ExecuteReaderOleDb(string sqlString)
        {

            OpenConnection();

            commandOleDb = new System.Data.OleDb.OleDbCommand(sqlString, conOleDb);
            return commandOleDb.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// Swaps the first two slash-separated parts and keeps the third, so "A/B/C" becomes
        /// "B/A/C". Input made only of slashes and blanks, such as "  /  /    ", returns an empty
        /// string. Input that has fewer than two slashes throws IndexOutOfRangeException.
        /// </summary>
        public string DateToMDY(string dt)
        {
            string[] parts = dt.Split('/');
            // Turning the slashes into spaces makes an empty template with only separators trim
            // down to nothing.
            string test = dt.Replace('/', ' ');
            if (test.Trim() == "")
                return "";
            else
            {
                dt = parts[1] + "/" + parts[0] + "/" + parts[2];
                return dt;
            }

        }

        /// <summary>
        /// Inserts one ledger row and then moves that customer's totals by the same amounts.
        /// TotalBill rises by drAmt, TotalReceive rises by crAmt and balance rises by drAmt minus
        /// crAmt. For example, drAmt 500 and crAmt 200 add 300 to the balance. Text values go
        /// through EscapeSql, while the numbers are joined into the SQL as they are.
        /// </summary>
        public int AddTrans(int RefNo, string dt, string BookType, int CustCode, string CustName, string Particular, decimal drAmt, decimal crAmt, string ChqNo)
        {
            string sqlString = "insert into Acc_Transaction(Ref_No,dt,Book_Type,Cust_Code,Cust_Name,particular,dr_amt,cr_amt,Chq_No) values (" + RefNo + ",'" +
                                EscapeSql(dt) + "','" + EscapeSql(BookType) + "'," + CustCode + ",'" + EscapeSql(CustName) + "','" + EscapeSql(Particular) + "'," + drAmt
                                    + "," + crAmt + ",'" + EscapeSql(ChqNo) + "')";
            int ret = ExecuteCommand(sqlString);

            string s = "update CustomerMaster set TotalBill = totalbill + " + drAmt.ToString() +
                     " , TotalReceive = TotalReceive + " + crAmt.ToString() +
                      " ,balance = balance + " + drAmt.ToString()
                      + " - " + crAmt.ToString()
                      + " where custId = " + CustCode + "";

            // ExecuteCommand returns -1 on error and 0 when no row was inserted. In both cases the
            // customer totals are left alone, so they only move when the insert succeeded.
            if (ret > 0)
                ExecuteCommand(s);


            return ret;
        }

        /// <summary>
        /// Removes every ledger row of one voucher, identified by RefNo, dt and BookType, and then
        /// undoes that voucher's effect on each customer. The amounts are read before the delete
        /// because they cannot be summed once the rows are gone. Returns the number of rows
        /// deleted, or 0 when nothing matched.
        /// </summary>
        public int DelTrans(int RefNo, string dt, string BookType)
        {
            int ret = 0;
            // Grouping by cust_code gives one row per customer. For example, two lines for
            // customer 7 with dr_amt 100 and 50 become a single row with dr_amt 150.
            string str = "Select cust_code,Sum(dr_amt) as dr_amt, sum(cr_amt) as cr_amt from acc_transaction where Ref_No =" + RefNo + " and dt ='" + EscapeSql(dt) + "' and Book_Type ='" + EscapeSql(BookType) + "' group by cust_code";
            DataTable dt1 = GetData(str);
            // GetData gives an empty table when the query fails, so nothing is deleted whose
            // balances could not be read back.
            if (dt1.Rows.Count == 0)
                return ret;

            string sqlString = "Delete from  Acc_Transaction where Ref_No =" + RefNo + " and dt ='" + EscapeSql(dt) + "' and Book_Type ='" + EscapeSql(BookType) + "'";
            ret = ExecuteCommand(sqlString);

            // Each customer row reverses what AddTrans did. Continuing the example, TotalBill
            // falls by 150 and balance becomes balance - 150 + cr_amt.
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                string s = "update CustomerMaster set TotalBill = totalbill - " + Convert.ToDecimal(dt1.Rows[i]["dr_amt"].ToString())
                          + " ,TotalReceive = TotalReceive - " + Convert.ToDecimal(dt1.Rows[i]["cr_amt"].ToString())
                          + " ,balance = balance - " + Convert.ToDecimal(dt1.Rows[i]["dr_amt"].ToString())
                          + " + " + Convert.ToDecimal(dt1.Rows[i]["cr_amt"].ToString())
                          + " where custId = " + dt1.Rows[i]["Cust_code"].ToString() + "";

                ExecuteCommand(s);
            }


            return ret;
        }

        /// <summary>
        /// Returns the sum of dr_amt minus cr_amt over the customer's rows dated up to and
        /// including dt. A customer with no such rows makes ExecuteScalarString return an empty
        /// string. Convert.ToDecimal then throws a FormatException, which is caught, so the result
        /// is 0.
        /// </summary>
        public decimal GetOpBal(int CustCode, string dt)
        {
            decimal dRet = 0;
            try
            {
                string sqlString = "Select SUM(dr_amt - cr_amt) as balance from Acc_transaction where dt <= '" + EscapeSql(dt) + "' and cust_code= " + CustCode + " group by Cust_code";
                string str = ExecuteScalarString(sqlString);
                dRet = Convert.ToDecimal(str);
            }
            catch { }

            return dRet;

        }
        /// <summary>
        /// The third argument is a character count, not an end position. SubString("abcdef", 2, 3)
        /// gives "cde", and SubString("abcdef", 2, 10) is cut short to "cdef". A start at or past
        /// the end, such as 6 here, gives an empty string.
        /// </summary>
        public string SubString(string str, int nStartPos, int nEndPos)
        {
            if (nStartPos > (str.Length - 1)) return "";

            if (nStartPos + nEndPos > str.Length)
                return str.Substring(nStartPos);

            return str.Substring(nStartPos, nEndPos);

        }
        /// <summary>
        /// Returns the first nLength characters, or the whole string when it is shorter.
        /// Left("abc", 5) gives "abc", and a count of zero or less gives an empty string.
        /// </summary>
        public string Left(string str, int nLength)
        {
            if (nLength <= 0) return "";

            if (nLength > str.Length) return str;

            return str.Substring(0, nLength);
        }
        /// <summary>
        /// Returns the last nLength characters. Right("abcdef", 2) gives "ef". A count of zero or
        /// less gives an empty string, and a count longer than the string gives the whole string.
        /// </summary>
        public string Right(string str, int nLength)
        {
            if (nLength <= 0) return "";

            if (nLength > str.Length) return str;

            return str.Substring(str.Length - nLength, nLength);
        }


        //Function to insert, update or delete records
        public int ExecuteCommand(string sqlString)
        {
            // Returns the number of rows affected, or -1 after showing the error. The finally
            // block always closes the connection, including one that an earlier GetData left open.
            OpenConnection();
            int result = 0;
            // Establish the command parameters
            if (this.dbTypeSql == false)
            {
                commandOleDb = new System.Data.OleDb.OleDbCommand(sqlString, conOleDb);
                try
                {
                    //Execute the insert, update or delete query
                    result = commandOleDb.ExecuteNonQuery();
                }
                catch (System.Data.OleDb.OleDbException ex)
                {
                    MessageBox.Show("Error: " + ex.Message, "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = -1;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message, "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = -1;
                }
                finally
                {
                    commandOleDb.Dispose();
                    CloseConnection();
                }
            }
            else if (this.dbTypeSql == true)
            {
                commandSql = new System.Data.SqlClient.SqlCommand(sqlString, conSql);
                try
                {
                    //Execute the insert, update or delete query
                    result = commandSql.ExecuteNonQuery();
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    MessageBox.Show("Error: " + ex.Message, "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = -1;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message, "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = -1;
                }
                finally
                {
                    commandSql.Dispose();
                    CloseConnection();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first column of the first row as an int. When there are no rows,
        /// ExecuteScalar returns null and Convert.ToInt32 turns that into 0. A NULL value comes
        /// back as DBNull, which cannot be converted, so it ends in the catch block and returns -1.
        /// The connection is closed in every case.
        /// </summary>
        public int ExecuteScalar(string sqlString)
        {
            OpenConnection();
            int result = 0;

            if (this.dbTypeSql == false)
            {
                try
                {
                    commandOleDb = new System.Data.OleDb.OleDbCommand(sqlString, conOleDb);
                    result = Convert.ToInt32(commandOleDb.ExecuteScalar());
                }
                catch (System.Data.OleDb.OleDbException ex)
                {
                    MessageBox.Show("Error: " + ex.Message, "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = -1;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message, "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = -1;
                }
                finally
                {
                    CloseConnection();
                }
            }
            else if (this.dbTypeSql == true)
            {
                try
                {
                    commandSql = new System.Data.SqlClient.SqlCommand(sqlString, conSql);
                    result = Convert.ToInt32(commandSql.ExecuteScalar());
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    MessageBox.Show("Error: " + ex.Message, "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = -1;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message, "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = -1;
                }
                finally
                {
                    CloseConnection();
                }
            }
            return result;
        }

        /// <summary>
        /// Convert.ToString turns null and DBNull into an empty string. An empty result therefore
        /// can mean no row, a NULL value or a failed query, and GetOpBal treats all three as 0.
        /// </summary>
        public string ExecuteScalarString(string sqlString)
        {
            OpenConnection();
            string result = "";

            if (this.dbTypeSql == false)
            {
                try
                {
                    commandOleDb = new System.Data.OleDb.OleDbCommand(sqlString, conOleDb);
                    result = Convert.ToString(commandOleDb.ExecuteScalar());
                }
                catch (System.Data.OleDb.OleDbException ex)
                {
                    MessageBox.Show("Error: " + ex.Message, "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = "";
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message, "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = "";
                }
                finally
                {
                    CloseConnection();
                }
            }
            else if (this.dbTypeSql == true)
            {
                try
                {
                    commandSql = new System.Data.SqlClient.SqlCommand(sqlString, conSql);
                    result = Convert.ToString(commandSql.ExecuteScalar());
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    MessageBox.Show("Error: " + ex.Message, "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = "";
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message, "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = "";
                }
                finally
                {
                    CloseConnection();
                }
            }
            return result;
        }


        /// <summary>
        /// Builds month/day/year with no zero padding. Month 3 and day 7 give "3/7/" followed by
        /// the four-digit year.
        /// </summary>
        public string ReturnDateMDY(DateTimePicker dt)
        {
            string result = dt.Value.Month.ToString() + "/" +
                                   dt.Value.Day.ToString() + "/" + dt.Value.Year.ToString();

            return result;
        }


        /// <summary>
        /// Returns true only when a row with this row_id still exists in tableName, so an edit can
        /// stop if the record is gone. When the count query fails, GetData returns an empty table,
        /// Rows[0] throws, and the catch shows the error and returns false.
        /// </summary>
        public bool CheckTimeStamp(string tableName, string rowId)
        {
            OpenConnection();
            System.Data.DataTable res = new System.Data.DataTable();
            int result;

            string sqlString = "Select Count(*) as cnt from " + tableName + " where row_id = '" + EscapeSql(rowId) + "'";
            try
            {
                res = GetData(sqlString);

                result = Convert.ToInt32(res.Rows[0][0].ToString());

            }
            catch (Exception e)
            {
                MessageBox.Show("Error: " + e.Message, "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (result == 0)
            {
                MessageBox.Show("It seems record has been deleted or edited by some other users!");
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Fills a combo box with DisplayMember and ValueMember from TableName, ordered by
        /// ValueMember, and puts a "--Select--" entry with the value "-1" at the top.
        /// ClearAndEnableControls resets combo boxes to that "-1" value. On any error the combo box
        /// is hidden and its items are cleared.
        /// </summary>
        public ComboBox PopulateDDL(ComboBox cboComboBox, string DisplayMember, string ValueMember, string TableName)
        {
            OpenConnection();
            ComboBox cb = cboComboBox;
            DataSet dds = new DataSet();
            string sqlString;

            int count;
            SqlCommand  myCommand ;
            SqlDataAdapter  myAdapter ;
            DataRow dtRow;
            System.Data.OleDb.OleDbCommand  myOleDbCommand;
            System.Data.OleDb.OleDbDataAdapter   myOleDbAdapter;
            if (this.dbTypeSql == false)
            {
                try
                {
                    myOleDbCommand = new System.Data.OleDb.OleDbCommand();
                    if (conOleDb.State != System.Data.ConnectionState.Open)
                        conOleDb.Open();

                    sqlString = "Select " + DisplayMember + " , " + ValueMember + " From " + TableName + " order by " + ValueMember;

                    myOleDbCommand.CommandText = sqlString;
                    myOleDbCommand.CommandType = CommandType.Text;
                    myOleDbCommand.Connection = conOleDb;
                    // This runs the SELECT once through ExecuteNonQuery, and the count it returns
                    // is not used. The connection is then closed, and Fill opens and closes the
                    // closed connection by itself when it reads the rows.
                    count = myOleDbCommand.ExecuteNonQuery();
                    myOleDbAdapter = new System.Data.OleDb.OleDbDataAdapter(myOleDbCommand);
                    conOleDb.Close();

                    myOleDbAdapter.Fill(dds);

                    // The placeholder row is inserted at index 0 before binding, so it is shown
                    // first and is the first item selected.
                    dtRow = dds.Tables[0].NewRow();
                    dtRow[DisplayMember] = "--Select--";
                    dtRow[ValueMember] = "-1";
                    dds.Tables[0].Rows.InsertAt(dtRow, 0);
                    cb.DataSource = dds.Tables[0];
                    cb.DisplayMember = DisplayMember;
                    cb.ValueMember = ValueMember;
                }
                catch
                {
                    cb.Visible = false;
                    cb.Items.Clear();
                    conOleDb.Close();
                }
                finally
                {
                    CloseConnection();
                }
            }
            else if (this.dbTypeSql == true)
            {
                try
                {
                    myCommand = new System.Data.SqlClient.SqlCommand();
                    if (conSql.State != System.Data.ConnectionState.Open)
                        conSql.Open();

                    sqlString = "Select " + DisplayMember + " , " + ValueMember + " From " + TableName + " order by " + ValueMember;

                    myCommand.CommandText = sqlString;
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Connection = conSql;
                    count = myCommand.ExecuteNonQuery();
                    myAdapter = new System.Data.SqlClient.SqlDataAdapter(myCommand);
                    conSql.Close();

                    myAdapter.Fill(dds);

                    dtRow = dds.Tables[0].NewRow();
                    dtRow[DisplayMember] = "--Select--";
                    dtRow[ValueMember] = "-1";
                    dds.Tables[0].Rows.InsertAt(dtRow, 0);
                    cb.DataSource = dds.Tables[0];
                    cb.DisplayMember = DisplayMember;
                    cb.ValueMember = ValueMember;
                }

                catch
                {
                    cb.Visible = false;
                    cb.Items.Clear();
                    conSql.Close();
                }
                finally
                {
                    CloseConnection();
                }
            }

            return cb;
        }
        /// <summary>
        /// Returns true when another row already matches condition, which is a raw WHERE clause
        /// that the caller supplies. When addFlag is false (editing), the row being edited is left
        /// out by its row_id, so a record that keeps its own unchanged values does not count as its
        /// own duplicate.
        /// </summary>
        public bool CheckExisting(string tableName, string condition, bool addFlag, string rowId)
        {
            OpenConnection();
            int result = 0;
            string sqlString = "Select Count(*) as cnt from " + tableName + " where " + condition;
            if (addFlag == false)
                sqlString = sqlString + " and row_id <> '" + EscapeSql(rowId) + "'";


            result = ExecuteScalar(sqlString);
            // -1 means the count failed and ExecuteScalar has shown why; the entry is not taken as new.
            if (result < 0)
                return true;
            // Any count above zero shows a warning and blocks the save. A count of 0 returns
            // false, which lets the save go ahead.
            if (result > 0)
            {
                MessageBox.Show("An entry already exists.", "Entry Exists", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// Visits only the direct children of parent, not controls inside panels or group boxes. It
        /// matches exact types only, so a class derived from TextBox or ComboBox is skipped.
        /// </summary>
        public void ClearAndEnableControls(Control parent)
        {
            foreach (Control ctrl in parent.Controls)
            {


                if (ctrl.GetType().Equals(typeof(TextBox)))
                {
                    ((TextBox)ctrl).Text = string.Empty;
                    ((TextBox)ctrl).Enabled = true;
                    ((TextBox)ctrl).BackColor = Color.White;
                }

                if (ctrl.GetType().Equals(typeof(ComboBox)))
                {
                    ((ComboBox)ctrl).SelectedValue = "-1";
                    ((ComboBox)ctrl).Enabled = true;
                }
             

            }
        }

        /// <summary>
        /// Removes every space character, not only repeated ones, so "a b  c" becomes "abc". Tabs
        /// and other whitespace stay in the text.
        /// </summary>
        public string CondenseWhiteSpace(string sText)
        {
            // Check empty string condition
            if (sText.Length == 0)
            {
                return sText;
            }
            // Condense whitespace
            sText = sText.Replace(" ", "");
            // Return text
            return sText;
        }

        /// <summary>
        /// Like ClearAndEnableControls, this only reaches direct children whose type is exactly
        /// TextBox.
        /// </summary>
        public void DisableTextBoxes(Control parent)
        {
            foreach (Control ctrl in parent.Controls)
            {


                if (ctrl.GetType().Equals(typeof(TextBox)))
                {

                    ((TextBox)ctrl).Enabled = false;

                }

            }
        }

        /// <summary>
        /// Uses the current culture's number format, so the characters accepted as decimal and
        /// group separators depend on the machine's settings.
        /// </summary>
        public bool IsDecimal(string Value)
        {
            decimal x;
            if (decimal.TryParse(Value, out x))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Any character other than a digit, '.' or '-' makes the result 0, so "1,000" gives 0 and
        /// "12.5" gives 12.5. Text that passes this filter but is not a valid number, such as
        /// "1-2", still reaches Convert.ToDecimal, which throws FormatException.
        /// </summary>
        public decimal StringToDecimal(string Value)
        {
            Value = Value.Trim();
            if (Value != "")
            {
                foreach (Char ch in Value)
                {
                    if ((ch < '0' || ch > '9') && ch != '.' && ch != '-') { return 0; }
                }
                return Convert.ToDecimal(Value);
            }
            else
                return 0;

        }

        /// <summary>
        /// Only digits and '-' are allowed, so "12.5" gives 0. A value outside the int range, such
        /// as "99999999999", makes Convert.ToInt32 throw OverflowException.
        /// </summary>
        public int StringToInt(string Value)
        {
            Value = Value.Trim();
            if (Value != "")
            {
                foreach (Char ch in Value)
                {
                    if ((ch < '0' || ch > '9') && ch != '-') { return 0; }
                }
                return Convert.ToInt32(Value);
            }
            else
                return 0;

        }

        /// <summary>
        /// Keeps the label's current font size and changes only the font family, the style and the
        /// colour. FontRegular below undoes this with a regular style and a different colour.
        /// </summary>
        public void FontBold(Label lbl)
        {
            lbl.ForeColor = Color.RoyalBlue;
            lbl.Font = new Font("Verdana", lbl.Font.Size, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));


        }
        public void FontRegular(Label lbl)
        {
            lbl.ForeColor = Color.Maroon;
            lbl.Font = new Font("Verdana", lbl.Font.Size, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));


        }

        /// <summary>
        /// Decides whether the current user may open frm and sets its record rights. The form is
        /// looked up in projectForms by frm.Name. frm must be a frmMyDataForm, or the casts below
        /// throw InvalidCastException.
        /// </summary>
        public bool DoForm(Form frm)
        {
            int projFormId = ExecuteScalar("Select formId from projectForms where formName='" + EscapeSql(frm.Name) + "'");
            DataTable dtRights = new DataTable();
            // A form id of 0 or -1 (no row, or a failed lookup) registers the form using its Name
            // and Text, then reads the new id back with @@IDENTITY. Users other than "admin" are
            // refused on this first registration.
            if (projFormId <= 0)
            {
                ExecuteCommand("Insert into projectForms(formName, formDisplayName) Values('" + EscapeSql(frm.Name) + "','" + EscapeSql(frm.Text) + "')");
                projFormId = ExecuteScalar("Select @@IDENTITY");

                if (Program.UserId != "admin") // admin
                {

                    return false;
                }

            }

            // The "admin" user gets every right on every form and never reads userRights.
            if (Program.UserId == "admin") // admin
            {
                ((frmMyDataForm)frm).RecAddRight = true;
                ((frmMyDataForm)frm).RecEditRight = true;
                ((frmMyDataForm)frm).RecDelRight = true;
                return true;
            }
            dtRights = GetData("Select * from userRights where userName = '" + EscapeSql(Program.UserId) + "' AND formId= " + projFormId);

            // Without a userRights row for this user and form, or with openRight false, the form
            // is refused. Otherwise the add, edit and delete flags are copied from that row.
            if (dtRights.Rows.Count == 0)
            {

                return false;
            }
            if (Convert.ToBoolean(dtRights.Rows[0]["openRight"].ToString()) == false)
            {
                return false;
            }

            ((frmMyDataForm)frm).RecAddRight = Convert.ToBoolean(dtRights.Rows[0]["addRight"].ToString());
            ((frmMyDataForm)frm).RecEditRight = Convert.ToBoolean(dtRights.Rows[0]["editRight"].ToString());
            ((frmMyDataForm)frm).RecDelRight = Convert.ToBoolean(dtRights.Rows[0]["delRight"].ToString());
            return true;
        }

        /// <summary>
        /// Adds the FieldtoBeListed values from rows where SearchField equals SearchValue, passing
        /// SearchValue as a parameter through SqlHelper. Work is done only when SqlServer is true.
        /// An empty SearchValue leaves the combo box unchanged. The method reads conSql directly,
        /// so dbTypeSql must be true for OpenConnection to have created it.
        /// </summary>
        public ComboBox BindComboBoxwithSearch(ComboBox cboComboBox, string FieldtoBeListed, string TabletoBeListed, string SearchField, string SearchValue, bool SqlServer)
        {
            OpenConnection();
            ComboBox cb = cboComboBox;

            try
            {
                if (SearchValue.Trim() != "")
                {
                    string sqlString = "Select " + FieldtoBeListed + "  From " + TabletoBeListed + " Where " + SearchField + " = @SearchValue";

                    if (SqlServer)
                    {
                        SqlDataReader dr = SqlHelper.ExecuteReader(conSql, CommandType.Text, sqlString,
                            new SqlParameter("@SearchValue", SearchValue.Trim()));
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                // The new values are added after any items already in the list.
                                // Nothing is cleared first.
                                cb.Items.Add(dr[0].ToString());
                            }

                        }

                        // "--Select--" goes in front of the values and is selected, even when the
                        // query found no rows.
                        cb.Items.Insert(0, "--Select--");
                        cb.SelectedIndex = 0;
                        dr.Close();
                    }
                    else
                    {
                    }

                }
            }
            catch
            {
                cb.Visible = false;
                cb.Items.Clear();
            }
            finally
            {

            }

            return cb;


        }

        /// <summary>
        /// Pads with leading zeros up to length characters. CharSlNo(42, 5) gives "00042", and a
        /// number that is already long enough is returned unchanged.
        /// </summary>
        public string CharSlNo(int value, int length)
        {

            string s = value.ToString();
            for (int i = s.Length ; i < length; i++)
            {

                s =  "0" + s;

            } 
            return s;
        }

        /// <summary>
        /// field is a DataView sort expression, such as "Name DESC". The result is a new table, and
        /// the input table keeps its order.
        /// </summary>
        public DataTable SortDataTable(DataTable dt, string field)
        {
            DataView dv = new DataView(dt);

            dv.Sort = field;

            return  dv.ToTable();
        }


        /// <summary>
        /// Returns true when DateTime.Parse accepts the text using the current culture's date
        /// format.
        /// </summary>
        public bool IsDate(string sDate)
        {
            DateTime dt;
            bool isDate = true;
            try
            {
                dt = DateTime.Parse(sDate);
            }
            catch
            {
                isDate = false;
            }
            return isDate;

        }


        /// <summary>
        /// Error messages use Program.SoftwareName as the caption of the message box.
        /// </summary>
        public void DisplayMessage(string msg)
        {
            MessageBox.Show(msg, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Returns the largest value of fieldName plus 1. For example, a maximum of 41 gives 42. An
        /// empty table makes Max return NULL, which reads as an empty string, so the result is 1. A
        /// failed query gives no rows, Rows[0] throws, and the method returns 0.
        /// </summary>
        public int GenerateNewRecId(string tableName, string fieldName)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = GetData("Select Max(" + fieldName + ") as MaxNo from " + tableName);
                if (dt.Rows[0][0].ToString() == "")
                    return 1;

                return Convert.ToInt32(dt.Rows[0][0].ToString()) + 1;
            }
            catch (Exception ex)
            {
                DisplayMessage("Error: " + ex);
                return 0;
            }
        }


        /// <summary>
        /// Copy keeps the columns and constraints, so clearing its rows leaves an empty table with
        /// the same schema. The rows that match condition, a DataTable filter expression, are then
        /// imported into it. An empty condition selects every row.
        /// </summary>
        public DataTable ReturnSelectedDataTable(DataTable dtSubRecords, string condition)
        {
            DataTable dtReturn = dtSubRecords.Copy();
            dtReturn.Rows.Clear();
            DataRow[] dtRows = dtSubRecords.Select(condition);
            for (int i = 0; i < dtRows.Length; i++)

                dtReturn.ImportRow(dtRows[i]);

            return dtReturn;

        }

        /// <summary>
        /// Inserts the rows of dtSubRecords that match condition into dbTableName, one INSERT per
        /// row. When primaryFieldName is given, it is put in front of every row as an extra first
        /// column.
        /// </summary>
        public void InsertSubRecords(string dbTableName, DataTable dtSubRecords, string condition,
                                        string primaryFieldName, string primaryValue)
        {
            string fieldVal = "", fieldName = "", sqlString = "", fields = "", fieldNames = "";

            dtSubRecords = ReturnSelectedDataTable(dtSubRecords, condition);

            // The column list is built once from the table's columns, in order, with each name in
            // square brackets. The per-row values below must follow that same order.
            if (primaryFieldName != "")
            {
                fieldNames = "[" + primaryFieldName + "]";
            }

            for (int i = 0; i < dtSubRecords.Columns.Count; i++)
            {
                if (fieldNames == "")
                    fieldNames = "[" + dtSubRecords.Columns[i].ColumnName.ToString() + "]";
                else
                    fieldNames = fieldNames + ", [" + dtSubRecords.Columns[i].ColumnName.ToString() + "]";

            }
            for (int i = 0; i < dtSubRecords.Rows.Count; i++)
            {
                fields = "";
                // primaryValue is put into the SQL exactly as given. A text key must therefore
                // arrive with its own quotes.
                if (primaryValue != "")
                    fields = primaryValue;
                for (int k = 0; k < dtSubRecords.Columns.Count; k++)
                {
                    fieldVal = dtSubRecords.Rows[i][k].ToString();
                    // Numeric column types are written without quotes, and every other type is
                    // quoted and escaped. For example, primary InvNo=15 with the row (Item "Pen",
                    // Qty 3) becomes insert into [T] ([InvNo], [Item], [Qty]) Values (15,'Pen',3).
                    switch (dtSubRecords.Columns[k].DataType.ToString())
                    {
                        case "System.Int16":
                        case "System.Int32":
                        case "System.Int64":
                        case "System.Decimal":
                        case "System.Double":
                            fieldName = fieldVal;
                            break;

                        default:
                            fieldName = "'" + EscapeSql(fieldVal) + "'";
                            break;
                    }
                    if (fields == "")
                        fields = fieldName;
                    else
                        fields = fields + "," + fieldName;
                }

                sqlString = "insert into [" + dbTableName + "] (" + fieldNames + ") Values (" + fields + ")";

                // Each row runs its own ExecuteCommand. A failed row shows its error and the loop
                // goes on with the next row.
                ExecuteCommand(sqlString);


            }
        }


        /// <summary>
        /// Binds a combo box to DisplayMember and ValueMember, with a blank first row. When
        /// ValueMember is empty, only DisplayMember is read and it is used as both the display and
        /// the value. On any error the combo box is hidden and its items are cleared.
        /// </summary>
        public ComboBox PopulateComboBox(ComboBox cboComboBox, string DisplayMember, string ValueMember, string TableName)
        {

            ComboBox cb = cboComboBox ;

            OpenConnection();
            DataTable dt ;
            string strSear="";
            DataSet ds = new DataSet();
            SqlDataAdapter dadp;
            DataRow dtr;
            System.Data.OleDb.OleDbDataAdapter dadpOleDb;
            AutoCompleteStringCollection col ;
            int j;

            if (this.dbTypeSql == false)
            {
                try
                {
                    if (ValueMember.ToString() == "")
                    {
                        strSear = "Select " + DisplayMember + "  From " + TableName + " order by " + DisplayMember;
                    }
                    else
                        strSear = "Select " + DisplayMember + " , " + ValueMember + " From " + TableName + " order by " + ValueMember;

                    dadpOleDb = new System.Data.OleDb.OleDbDataAdapter(strSear, conOleDb);
                    dadpOleDb.Fill(ds);
                    // This blank row, not "--Select--", is placed at index 0. The SelectedIndex =
                    // 0 below therefore starts the combo box on an empty entry.
                    dtr = ds.Tables[0].NewRow();
                    if (ValueMember.ToString() == "")
                    {
                        ds.Tables[0].Rows.InsertAt(dtr, 0);
                        cb.DataSource = ds.Tables[0];
                        cb.DisplayMember = DisplayMember;
                        cb.ValueMember = DisplayMember;

                    }
                    else
                    {
                        ds.Tables[0].Rows.InsertAt(dtr, 0);
                        cb.DataSource = ds.Tables[0];
                        cb.DisplayMember = DisplayMember;
                        cb.ValueMember = ValueMember;
                    }
                }
                catch
                {
                    cb.Visible = false;
                    cb.Items.Clear();
                    conOleDb.Close();
                }
                finally
                {
                    CloseConnection();
                }
            }
            else if (this.dbTypeSql == true)
            {
                try
                {
                    if (ValueMember.ToString() == "")
                    {
                        strSear = "Select " + DisplayMember + "  From " + TableName + " order by " + DisplayMember;
                    }
                    else
                        strSear = "Select " + DisplayMember + " , " + ValueMember + " From " + TableName + " order by " + ValueMember;

                    dadp = new System.Data.SqlClient.SqlDataAdapter(strSear, conSql);
                    dadp.Fill(ds);
                    dtr = ds.Tables[0].NewRow();
                    if (ValueMember.ToString() == "")
                    {
                        ds.Tables[0].Rows.InsertAt(dtr, 0);
                        cb.DataSource = ds.Tables[0];
                        cb.DisplayMember = DisplayMember;
                        cb.ValueMember = DisplayMember;

                    }
                    else
                    {
                        ds.Tables[0].Rows.InsertAt(dtr, 0);
                        cb.DataSource = ds.Tables[0];
                        cb.DisplayMember = DisplayMember;
                        cb.ValueMember = ValueMember;
                    }
                }
                catch
                {
                    cb.Visible = false;
                    cb.Items.Clear();
                    conSql.Close();
                }
                finally
                {
                    CloseConnection();
                }
            }
            // Runs the same query a second time to get plain rows for autocomplete. The blank row
            // is not in this result, and GetData leaves the connection open afterwards.
            dt = GetData(strSear);
            if (cb.Items.Count > 0)
                cb.SelectedIndex = 0;

            // Autocomplete suggestions are added only for a DropDown style combo box, because only
            // that style has an editable text part. The suggestions come from the first selected
            // column, which is DisplayMember.
            if (cb.DropDownStyle == ComboBoxStyle.DropDown)
            {

                cb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                cb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;

                col = new AutoCompleteStringCollection();

                for (j = 0; j < (dt.Rows.Count); j++)
                {
                    col.Add(dt.Rows[j][0].ToString());
                }

                cb.AutoCompleteCustomSource = col;
            }
            
            
            return cb;

        }

        /// <summary>
        /// Works like DateToMDY: "A/B/C" becomes "B/A/C". Only an exactly empty string is returned
        /// unchanged.
        /// </summary>
        public string ConvertMdy(string dmy)
        {
            if (dmy == "")
                return dmy;
            string[] parts = dmy.Split('/');
            string mdy;
            mdy = parts[1] + "/" + parts[0] + "/" + parts[2];
            return mdy;
        }
        /// <summary>
        /// Reverses the text and maps each character c to 155 - c. When encrypting, it also wraps
        /// the result in two characters whose codes are 0 to 99, taken from the last two digits of
        /// random numbers. Decrypting strips those two characters and runs the same steps again.
        /// Reversing twice and subtracting from 155 twice both give back the original, so one loop
        /// works in both directions.
        /// </summary>
        public string EncryptString(string strString, bool decrypt)
        {
            if (strString.Length == 0)
            {
                return strString;
            }
            if (decrypt)
            {
                strString = strString.Substring(1, strString.Length - 2);
            }

            string reversed = ReverseString(strString);
            string result = "";
            // Worked example: "ab" reversed is "ba". 155 - 98 is 57 ('9') and 155 - 97 is 58
            // (':'), giving "9:". Decrypting "9:" reverses it to ":9" and maps it back to 97 and
            // 98, which is "ab".
            foreach (char tempVal in reversed)
            {
                // encrypt
                result += (char)(155 - tempVal);
            }

            if (decrypt)
                return result;
            //generating random

            Random rnd = new Random();
            string FirstPart = rnd.Next().ToString();
            string SecondPart = rnd.Next().ToString();
            FirstPart = FirstPart.Substring(FirstPart.Length - 2);
            SecondPart = SecondPart.Substring(SecondPart.Length - 2);


            //wrap in random chars
            result = ((char)Convert.ToInt32(FirstPart)) + result + ((char)Convert.ToInt32(SecondPart));
            return result;
        }


        //Function to Reverse any String
        public string ReverseString(string strString)
        {
            int lngStrLen = strString.Length;
            char[] x = new char[lngStrLen];
            for (int i = 0; i < lngStrLen; i++)
            {
                x[i] = strString[(lngStrLen - 1) - i];
            }
            return new string (x);
        }


        /// <summary>
        /// Encodes the text as ASCII, so any non-ASCII character becomes '?' before hashing. It
        /// hashes the bytes with MD5 and passes the 16-byte result to convertString, which returns
        /// 8 characters.
        /// </summary>
        public string GetHash(string s)
        {

            MD5 md5 = new MD5CryptoServiceProvider();

            ASCIIEncoding AE = new ASCIIEncoding();
            byte[] t = AE.GetBytes(s);

            return convertString(md5.ComputeHash(t));
        }




        /// <summary>
        /// Expects an even number of bytes, because each step reads bt[iter] and bt[iter + 1].
        /// </summary>
        private static string convertString(Byte[] bt)
        {
            string sv = string.Empty;
            // combine each pair of bytes into a single hex digit
            for (int iter = 0; iter < bt.Length; iter = iter + 2)
            {
                Byte t1 = bt[iter]; Byte t2 = bt[iter + 1];
                int tval = t1 + t2;
                // Only the low four bits of the sum are kept, giving 0 to 15. For example, bytes
                // 30 and 16 sum to 46, and 46 & 15 is 14. Adding 65 to 14 - 10 gives 69, which is
                // 'E'. Values 0 to 9 are written as digits.
                tval = tval & 15;

                if (tval > 9)
                    sv = sv + (char)((tval - 10) + 65);
                else
                    sv = sv + tval;
            }
            return sv;
        }



    }
}
