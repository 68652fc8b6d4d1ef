/*
 * Records telephone calls from a telephony board and shows each channel's state in a window. The
 * constructor reads its settings from the first CompanySetup row and starts the board's CTI layer.
 * It then registers this form's handle for board events and adds one dtStatus row and one list
 * item, in the same order, for each mapped channel. WndProc receives board events as window
 * messages and updates the row and list item at the same index. Entering a connected state may
 * start recording to a file under Wave, and returning to idle stops it, writes a CallLog row and
 * clears the row. When bPRILogger is set, a second mode reads monitored circuits through Spy*
 * calls and records on their call-in channel, instead of using the analog Ssm* calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.ApplicationBlocks.Data;
using System.IO;
namespace Record
{
    public class frmRecorder : Form
    {
        /// <summary>
        /// Board events reach WndProc as window messages numbered WM_USER plus an event code.
        /// WndProc subtracts this base and handles only E_CHG_ChState, E_CHG_SpyState,
        /// E_CHG_RcvDTMF and E_CHG_RingCount from the codes below.
        /// </summary>
        public const int WM_USER = 0x0400;
        public const int E_CHG_ChState = 24;
        public const int E_SYS_BargeIn = 46;
        public const int E_SYS_NoSound = 47;
        public const int E_CHG_RcvDTMF = 12;
        public const int E_PROC_RecordEnd = 19;
        public const int E_CHG_RingCount = 30;
        public const int E_CHG_SpyState = 49;

        /// <summary>
        /// State codes carried in the low 16 bits of an E_CHG_ChState or E_CHG_SpyState message.
        /// WndProc turns each one into the status text its inner switch keys on. S_CALL_UNAVAILABLE
        /// and S_CALL_LOCKED have no case there, so they yield an empty status that takes no
        /// branch.
        /// </summary>
        public const int S_CALL_STANDBY = 0;
        public const int S_CALL_PICKUPED = 1;
        public const int S_CALL_RINGING = 2;
        public const int S_CALL_TALKING = 3;
        public const int S_CALL_ANALOG_WAITDIALTONE = 4;
        public const int S_CALL_ANALOG_TXPHONUM = 5;
        public const int S_CALL_ANALOG_WAITDIALRESULT = 6;
        public const int S_CALL_PENDING = 7;
        public const int S_CALL_OFFLINE = 8;
        public const int S_CALL_WAIT_REMOTE_PICKUP = 9;
        public const int S_CALL_ANALOG_CLEAR = 10;
        public const int S_CALL_UNAVAILABLE = 11;
        public const int S_CALL_LOCKED = 12;
        #region Designer 
        /// <summary>
        /// Items are added only in the constructor, one per dtStatus row and in row order, so list
        /// item i always shows row i; WndProc updates both through that one index.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem largeIconsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem detailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smallIconsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileToolStripMenuItem;
        private System.Windows.Forms.ImageList imageListSmall;
        private System.Windows.Forms.ImageList imageListLarge;
        /// <summary>
        /// Read-only log written by AddLog, which clears it after about 400 entries.
        /// </summary>
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Releases the container that owns the context menu, both image lists and the timer, then
        /// lets the base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the controls and wires the menu, Activated, FormClosing and ResizeEnd handlers.
        /// Both image lists name their images IDLE, OFFLINE, PICKUP and RING, and WndProc picks
        /// icons through these keys, so renaming a key here stops the icon change for that state.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecorder));
            this.listView1 = new System.Windows.Forms.ListView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.largeIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smallIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
            this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.txtLog = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(396, 343);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.largeIconsToolStripMenuItem,
            this.detailsToolStripMenuItem,
            this.smallIconsToolStripMenuItem,
            this.listToolStripMenuItem,
            this.tileToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(142, 114);
            // 
            // largeIconsToolStripMenuItem
            // 
            this.largeIconsToolStripMenuItem.CheckOnClick = true;
            this.largeIconsToolStripMenuItem.Name = "largeIconsToolStripMenuItem";
            this.largeIconsToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.largeIconsToolStripMenuItem.Text = "Large Icons";
            this.largeIconsToolStripMenuItem.Click += new System.EventHandler(this.largeIconsToolStripMenuItem_Click);
            // 
            // detailsToolStripMenuItem
            // 
            this.detailsToolStripMenuItem.CheckOnClick = true;
            this.detailsToolStripMenuItem.Name = "detailsToolStripMenuItem";
            this.detailsToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.detailsToolStripMenuItem.Text = "Details";
            this.detailsToolStripMenuItem.Click += new System.EventHandler(this.detailsToolStripMenuItem_Click);
            // 
            // smallIconsToolStripMenuItem
            // 
            this.smallIconsToolStripMenuItem.CheckOnClick = true;
            this.smallIconsToolStripMenuItem.Name = "smallIconsToolStripMenuItem";
            this.smallIconsToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.smallIconsToolStripMenuItem.Text = "Small Icons";
            this.smallIconsToolStripMenuItem.Click += new System.EventHandler(this.smallIconsToolStripMenuItem_Click);
            // 
            // listToolStripMenuItem
            // 
            this.listToolStripMenuItem.CheckOnClick = true;
            this.listToolStripMenuItem.Name = "listToolStripMenuItem";
            this.listToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.listToolStripMenuItem.Text = "List";
            this.listToolStripMenuItem.Click += new System.EventHandler(this.listToolStripMenuItem_Click);
            // 
            // tileToolStripMenuItem
            // 
            this.tileToolStripMenuItem.CheckOnClick = true;
            this.tileToolStripMenuItem.Name = "tileToolStripMenuItem";
            this.tileToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.tileToolStripMenuItem.Text = "Tile";
            this.tileToolStripMenuItem.Click += new System.EventHandler(this.tileToolStripMenuItem_Click);            
            // 
            // imageListSmall
            // 
            this.imageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmall.ImageStream")));
            this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSmall.Images.SetKeyName(0, "IDLE");
            this.imageListSmall.Images.SetKeyName(1, "OFFLINE");
            this.imageListSmall.Images.SetKeyName(2, "PICKUP");
            this.imageListSmall.Images.SetKeyName(3, "RING");
            // 
            // imageListLarge
            // 
            this.imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLarge.ImageStream")));
            this.imageListLarge.TransparentColor = System.Drawing.Color.Black;
            this.imageListLarge.Images.SetKeyName(0, "IDLE");
            this.imageListLarge.Images.SetKeyName(1, "OFFLINE");
            this.imageListLarge.Images.SetKeyName(2, "PICKUP");
            this.imageListLarge.Images.SetKeyName(3, "RING");
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(399, 0);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.Size = new System.Drawing.Size(388, 343);
            this.txtLog.TabIndex = 1;
            // 
            // frmRecorder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 343);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.listView1);
            this.Name = "frmRecorder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recorder";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.frmRecorder_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRecorder_FormClosing);
            this.ResizeEnd += new System.EventHandler(this.frmRecorder_ResizeEnd);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Events Set
        /// <summary>
        /// Sequential layout lets this struct be passed by reference to the native SsmSetEvent. The
        /// constructor sets only dwWorkMode and lpHandlerParam, and the other fields keep the zero
        /// a new struct starts with.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct EVENT_SET_INFO
        {
            public uint dwWorkMode;
            public System.IntPtr lpHandlerParam;
            public uint dwOutCondition;
            public uint dwOutParamVal;
            public uint dwUser;
        }

        /// <summary>
        /// Imports SsmSetEvent from the board's native library; the constructor treats a return of
        /// -1 as failure.
        /// </summary>
        [DllImport("SHP_A3.dll")]
        public static extern int SsmSetEvent(int wEvent, int nReference, bool bEnable, ref EVENT_SET_INFO pEventSet);
        #endregion

        #region Variables
        /// <summary>
        /// Call state for each monitored channel, one row per channel. A row holds the mapped phone
        /// number, the previous and current state code and text, caller and callee, start time and
        /// call type (I, O, or empty between calls). It also holds the spy-mode in and out channels
        /// (-1 when none), the recording file name and the Record flag.
        /// </summary>
        public DataTable dtStatus = new DataTable();
        public DataTable dtState = new DataTable();
        /// <summary>
        /// Settings table; only its first row is read, and the constructor closes the form when it
        /// has no rows.
        /// </summary>
        public DataTable dtCompanySetup = new DataTable();
        /// <summary>
        /// Runs the queries on the default database: settings, extension mappings and the CallLog
        /// inserts.
        /// </summary>
        DataClass dataClassObj = new DataClass();
        /// <summary>
        /// Second connection used only for the TaggedInfo lookup. The constructor marks it with
        /// dbTypeSql, and its connection string is built from CompanySetup only when ConnectToSql
        /// is true and is empty otherwise.
        /// </summary>
        DataClass dataClassObjSql = new DataClass();
        int totAllowedPorts = 4;
        /// <summary>
        /// Incremented once for each channel row the constructor adds.
        /// </summary>
        int portCount = 0;
        /// <summary>
        /// Channel count from SsmGetMaxCh, or from SpyGetMaxCic when bPRILogger is set; -1 means
        /// the call failed.
        /// </summary>
        public int nMaxCh = 0;
        /// <summary>
        /// Passed to SsmSetRecVolume in analog mode and, together with nVolumeOut, to SsmTalkWithEx
        /// in spy mode.
        /// </summary>
        public int nVolumeIn = 0;
        public int nVolumeOut = 0;
        /// <summary>
        /// Entries written to txtLog since it was last cleared.
        /// </summary>
        public int nLogCount = 0;
        /// <summary>
        /// When nonzero, the number used in recording file names and in the TaggedInfo lookup is
        /// first passed through Right with this length. Zero leaves that number out of the file
        /// name.
        /// </summary>
        public int nExtenLength = 0;
        /// <summary>
        /// Recording limit handed to SsmRecToFile: MaxRecordTime times 1000, so a setting of 120
        /// gives 120000, or uint.MaxValue when the setting is 0 or empty.
        /// </summary>
        public uint nRecordingTime;
        /// <summary>
        /// Selects the Spy* path. Channels are counted with SpyGetMaxCic and skip the channel type
        /// test. Call type and numbers come from Spy* calls, and recording runs on the circuit's
        /// call-in channel.
        /// </summary>
        bool bPRILogger = false;
        /// <summary>
        /// Chooses a .mp3 name with file type 85 instead of a .wav name with file type 17.
        /// </summary>
        bool bRecordinMP3 = false;
        /// <summary>
        /// When set, each new recording's file name gets the TaggedInfo value found for the
        /// extension in sTableName.
        /// </summary>
        bool bConnectToSql = false;
        /// <summary>
        /// Table and column of the TaggedInfo lookup, placed unquoted into the query text.
        /// </summary>
        string sTableName;
        string sExtnNoFieldName;
        string sSqlServer;
        string sDataBaseName;
        string sUserName;
        string sPwd;
        /// <summary>
        /// Reused for every ExtensionMapping query; only the latest result is kept.
        /// </summary>
        DataTable dtExtensions;
        /// <summary>
        /// Filled in the constructor with the work mode and this form's window handle, then passed
        /// by reference to SsmSetEvent.
        /// </summary>
        EVENT_SET_INFO EventSet = new EVENT_SET_INFO();
        /// <summary>
        /// recordingFor value from the current channel's mapping, compared with All or with the
        /// call's Outgoing or Incoming label.
        /// </summary>
        string srecordingFor;
        
        #endregion

        #region OnFormLoad
        /// <summary>
        /// The order of steps matters. Settings are read first, and the dtStatus columns exist
        /// before any row is added. The CTI layer is started and events are registered before
        /// channels are queried, and the list is built last from the finished rows. A startup
        /// failure shows a message and returns early, leaving the form with the rows added so far.
        /// A failed SsmGetChType is the exception: it shows a message and the loop goes on.
        /// </summary>
        public frmRecorder()
        {
            InitializeComponent();
            // Every setting below comes from Rows[0].
            dtCompanySetup = dataClassObj.GetData("Select * from CompanySetup");
            if (dtCompanySetup.Rows.Count < 1)
            {
                // Closing inside the constructor and then returning skips everything after it, so
                // the CTI layer is never started and no channel is tracked.
                MessageBox.Show("Error in Company Setup. No records found.");
                this.Close();
                return;
            }
            dataClassObjSql.dbTypeSql = true;
            if (Convert.ToBoolean(dtCompanySetup.Rows[0]["ConnectToSql"]))
            {
                sSqlServer = dtCompanySetup.Rows[0]["SqlServer"].ToString();
                sDataBaseName = dtCompanySetup.Rows[0]["DataBaseName"].ToString();
                sUserName = dtCompanySetup.Rows[0]["UserName"].ToString();
                sPwd = dtCompanySetup.Rows[0]["Pwd"].ToString();
                // The same ConnectToSql column also sets bConnectToSql below, so the TaggedInfo
                // lookup runs only when this string was built.
                dataClassObjSql.cMyConnectionString = "server =" + sSqlServer + ";database=" + sDataBaseName + ";User ID=" + sUserName + ";Password=" + sPwd;
            }
            else
                dataClassObjSql.cMyConnectionString = "";

            // Convert.ToBoolean on the text accepts True or False in any case and throws on other
            // text.
            bPRILogger = Convert.ToBoolean(dtCompanySetup.Rows[0]["PRLLogger"].ToString());
            bConnectToSql = Convert.ToBoolean(dtCompanySetup.Rows[0]["ConnectToSql"].ToString());
            bRecordinMP3 = Convert.ToBoolean(dtCompanySetup.Rows[0]["RecordInMP3"].ToString());
            nVolumeIn = dataClassObj.StringToInt(dtCompanySetup.Rows[0]["VolumeIn"].ToString());
            nVolumeOut = dataClassObj.StringToInt(dtCompanySetup.Rows[0]["VolumeOut"].ToString());
            nExtenLength = dataClassObj.StringToInt(dtCompanySetup.Rows[0]["ExtenLength"].ToString());
            sTableName = dtCompanySetup.Rows[0]["TableName"].ToString();
            sExtnNoFieldName = dtCompanySetup.Rows[0]["ExtnNoFieldName"].ToString();

            // A value of 0 or an empty value passes the largest uint. Any other value is
            // multiplied by 1000, so 300 becomes 300000.
            if (dtCompanySetup.Rows[0]["MaxRecordTime"].ToString() == "0" || dtCompanySetup.Rows[0]["MaxRecordTime"].ToString()=="")
                nRecordingTime = uint.MaxValue;
            else
                nRecordingTime = Convert.ToUInt32(dtCompanySetup.Rows[0]["MaxRecordTime"])*1000;


            // The column names are keys used throughout WndProc, and channelNo is compared with
            // each event's channel to find the row.
            dtStatus.Columns.Add(new DataColumn("channelNo", typeof(int)));
            dtStatus.Columns.Add(new DataColumn("phoneNo", typeof(string)));
            dtStatus.Columns.Add(new DataColumn("old_status", typeof(string)));
            dtStatus.Columns.Add(new DataColumn("status", typeof(string)));
            dtStatus.Columns.Add(new DataColumn("callerId", typeof(string)));
            dtStatus.Columns.Add(new DataColumn("calledId", typeof(string)));
            dtStatus.Columns.Add(new DataColumn("old_nState", typeof(int)));
            dtStatus.Columns.Add(new DataColumn("nState", typeof(int)));
            dtStatus.Columns.Add(new DataColumn("dtmf", typeof(string)));
            dtStatus.Columns.Add(new DataColumn("startDt", typeof(DateTime)));
            dtStatus.Columns.Add(new DataColumn("callType", typeof(string)));
            dtStatus.Columns.Add(new DataColumn("nCallInCh", typeof(int)));
            dtStatus.Columns.Add(new DataColumn("nCallOutCh", typeof(int)));
            dtStatus.Columns.Add(new DataColumn("FileName", typeof(string)));
            dtStatus.Columns.Add(new DataColumn("Record", typeof(Boolean)));


            // Splits the maximized form into halves, the list on the left and the log on the
            // right. ResizeEnd and Activated later redo this with a 5 pixel margin and also set
            // the heights.
            this.listView1.SmallImageList = this.imageListSmall;
            this.listView1.LargeImageList = this.imageListLarge;
            this.WindowState = FormWindowState.Maximized;
            listView1.Left = 0;
            listView1.Top = 0;
            listView1.Width = (this.Width - 2) / 2;
            txtLog.Top = 0;
            txtLog.Left = (this.Width - 2) / 2;
            txtLog.Width = (this.Width - 2) / 2;

            // Five columns that match the item text plus the four subitems built at the end of the
            // constructor.
            System.Windows.Forms.ColumnHeader columnHeader;
            columnHeader = new ColumnHeader();
            columnHeader.Text = "Channel";
            columnHeader.Width = 60;
            listView1.Columns.Add(columnHeader);
            columnHeader = new ColumnHeader();
            columnHeader.Text = "Status";
            columnHeader.Width = 90;
            listView1.Columns.Add(columnHeader);
            columnHeader = new ColumnHeader();
            columnHeader.Text = "CallerID";
            columnHeader.Width = 100;
            listView1.Columns.Add(columnHeader);
            columnHeader = new ColumnHeader();
            columnHeader.Text = "CalledID";
            columnHeader.Width = 100;
            listView1.Columns.Add(columnHeader);
            columnHeader = new ColumnHeader();
            columnHeader.Text = "Call Duration";
            columnHeader.Width = 100;
            listView1.Columns.Add(columnHeader);
            // Starts the board layer with two ini files; -1 means failure, and the error text
            // comes from SsmGetLastErrMsgA.
            if (shpa3api.SsmApi.SsmStartCti("ShConfig.ini", "ShIndex.ini") == -1)
            {
                MessageBox.Show(shpa3api.SsmApi.SsmGetLastErrMsgA());
                return;
            }
            AddLog("CTI Started.");

            // Stops when the usable and configured board counts differ, for example 2 configured
            // but only 1 usable.
            if (shpa3api.SsmApi.SsmGetMaxUsableBoard() != shpa3api.SsmApi.SsmGetMaxCfgBoard())
            {
                MessageBox.Show(shpa3api.SsmApi.SsmGetLastErrMsgA());
                return;
            }
            AddLog(shpa3api.SsmApi.SsmGetMaxUsableBoard().ToString() + " CTI Board Found.");
            if (!bPRILogger )
                nMaxCh = shpa3api.SsmApi.SsmGetMaxCh();
            else
                nMaxCh = shpa3api.SsmApi.SpyGetMaxCic();

            if (nMaxCh == -1)
            {
                MessageBox.Show("Fail to call SsmGetMaxCh");
                return;
            }
            AddLog(nMaxCh.ToString() + " Channels found.");

            // lpHandlerParam carries this form's handle, and -1 is passed for both the event and
            // the channel arguments. The events are then decoded in WndProc.
            EventSet.dwWorkMode = 0x3;
            EventSet.lpHandlerParam = this.Handle;
            if (SsmSetEvent(-1, -1, true, ref EventSet) == -1)
            {
                MessageBox.Show("Fail to call SsmSetEvent");
                return;
            }
            // Only channels with an ExtensionMapping row are tracked, and the first mapping row
            // supplies the phone number. In analog mode the channel must also report type 3. In
            // spy mode nChType is set to -2, so every mapped circuit passes.
            for (int ch = 0; ch < nMaxCh; ch++)
            {
                dtExtensions = dataClassObj.GetData("Select * from ExtensionMapping where channelNo=" + ch.ToString());
                if (dtExtensions.Rows.Count > 0)
                {
                    AddLog(ch.ToString() + " Channel found in master.");
                    int nChType;
                    if (!bPRILogger )
                        nChType = shpa3api.SsmApi.SsmGetChType(ch);
                    else
                        nChType = -2;

                    // The loop continues after this message, and -1 fails the type test below, so
                    // that channel is not added.
                    if (nChType == -1)
                        MessageBox.Show("Fail to call SsmGetChType");
                    if (nChType == -2 || nChType == 3)
                    {
                        if (!bPRILogger )
                            shpa3api.SsmApi.SsmStartPickupAnalyze(ch);

                        // A new row starts idle, with state 0, Record false and -1 for both in and
                        // out channels. callType, callerId, calledId and startDt stay null, which
                        // ToString reads as empty text.
                        DataRow drStatus = dtStatus.NewRow();
                        drStatus["channelNo"] = ch;
                        drStatus["status"] = "IDLE";
                        drStatus["phoneNo"] = dtExtensions.Rows[0]["phoneNo"].ToString();
                        drStatus["old_nState"] = 0;
                        drStatus["nState"] = 0;
                        drStatus["Record"] = false;
                        drStatus["nCallInCh"] = -1;
                        drStatus["nCallOutCh"] = -1;
                        dtStatus.Rows.Add(drStatus);
                        portCount++;
                    }
                }
                else
                    AddLog(ch.ToString() + " Channel not found in master.");
            }
            
            
            // Adds one list item per row in row order, which keeps index i valid for both in
            // WndProc. The subitems are named so WndProc can find them by key; the Call Duration
            // subitem shows startDt, which is empty at this point.
            for (int i = 0; i < dtStatus.Rows.Count; i++)
            {
                System.Windows.Forms.ListViewItem itm;
                System.Windows.Forms.ListViewItem.ListViewSubItem sbitm;
                itm = new ListViewItem();
                itm.Text = dtStatus.Rows[i]["channelNo"].ToString();
                sbitm = new ListViewItem.ListViewSubItem();
                sbitm.Name = "status";
                sbitm.Text = dtStatus.Rows[i]["status"].ToString();
                itm.SubItems.Add(sbitm);
                sbitm = new ListViewItem.ListViewSubItem();
                sbitm.Name = "CallerID";
                sbitm.Text = dtStatus.Rows[i]["callerId"].ToString();
                itm.SubItems.Add(sbitm);
                sbitm = new ListViewItem.ListViewSubItem();
                sbitm.Name = "CalledID";
                sbitm.Text = dtStatus.Rows[i]["calledId"].ToString();
                itm.SubItems.Add(sbitm);
                sbitm = new ListViewItem.ListViewSubItem();
                sbitm.Name = "Call Duration";
                sbitm.Text = dtStatus.Rows[i]["startDt"].ToString();
                itm.SubItems.Add(sbitm);
                itm.ImageKey = "IDLE";
                listView1.Items.Add(itm);
            }
            
        }
        #endregion

        #region WndProc
        /// <summary>
        /// For each handled event the matching row is found by scanning dtStatus for channelNo, and
        /// an event for a channel without a row changes only the log. Messages at or below WM_USER
        /// skip the switch. A message that reaches the end is passed on to base.WndProc.
        /// </summary>
        [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            int ch;
            int nState;
            char digit;
            string stChStatus;
            string sqlCmd = "";
            // Buffers with a capacity of 80 that the board's caller and callee id calls fill.
            // Fresh buffers are made for each message, so numbers from an earlier event never
            // carry over.
            StringBuilder callerId = new StringBuilder(80);
            StringBuilder calledId = new StringBuilder(80);

            // Subtracting WM_USER gives the event code; a result of zero or less is an ordinary
            // window message.
            int nMsg = m.Msg - WM_USER;
            if (nMsg > 0)
            {
                switch (nMsg)
                {
                    #region E_CHG_ChState, E_CHG_SpyState
                    case E_CHG_ChState:
                    case E_CHG_SpyState:
                        {
                            // WParam is the channel, or the circuit in spy mode, and the low 16
                            // bits of LParam are the new state; for example, LParam 0x00020003
                            // gives state 3, TALKING.
                            ch = (int)m.WParam;
                            nState = (int)m.LParam & 0xffff;
                            stChStatus = "";
                            switch (nState)
                            {
                                case S_CALL_STANDBY:
                                    stChStatus = "IDLE";
                                    break;
                                case S_CALL_PICKUPED:
                                    stChStatus = "PICKEDUP";
                                    break;
                                case S_CALL_RINGING:
                                    stChStatus = "RINGING";
                                    break;
                                case S_CALL_TALKING:
                                    stChStatus = "TALKING";
                                    break;
                                case S_CALL_ANALOG_WAITDIALTONE:
                                    stChStatus = "ANALOG DIALTONE";
                                    break;
                                case S_CALL_ANALOG_TXPHONUM:
                                    stChStatus = "ANALOG TXPONUM";
                                    break;
                                case S_CALL_ANALOG_WAITDIALRESULT:
                                    stChStatus = "ANALOG WAIT DIAL RESULT";
                                    break;
                                case S_CALL_PENDING:
                                    stChStatus = "CALL PENDING";
                                    break;
                                case S_CALL_OFFLINE:
                                    stChStatus = "OFFLINE";
                                    break;
                                case S_CALL_WAIT_REMOTE_PICKUP:
                                    stChStatus = "REMOTE PICKUP";
                                    break;
                                case S_CALL_ANALOG_CLEAR:
                                    stChStatus = "ANALOG CLEAR";
                                    break;
                            }
                            // Every state change is logged, even when the channel has no row.
                            AddLog(ch + " State : " + nState + " " + stChStatus);
                            if (dtStatus.Rows.Count > 0)
                            {
                                for (int i = 0; i < dtStatus.Rows.Count; i++)
                                {
                                    // channelNo is stored as an int but compared through its text
                                    // form.
                                    if (Convert.ToInt32(dtStatus.Rows[i]["channelNo"].ToString()) == ch)
                                    {
                                        // The previous code and text are kept so the IDLE branch
                                        // can spot an incoming call that only rang.
                                        dtStatus.Rows[i]["old_nState"] = dtStatus.Rows[i]["nState"];
                                        dtStatus.Rows[i]["nState"] = nState;
                                        dtStatus.Rows[i]["old_status"] = dtStatus.Rows[i]["status"];
                                        dtStatus.Rows[i]["status"] = stChStatus;
                                        listView1.Items[i].SubItems["status"].Text = stChStatus;

                                        // Branches on the text rather than the code, so a state
                                        // that has no text takes no branch.
                                        switch (stChStatus)
                                        {
                                            case "IDLE":
                                                {
                                                    // Analog mode stops the recording on the channel
                                                    // itself. Spy mode acts only when a call-in channel
                                                    // was stored: it breaks the SsmTalkWithEx link and
                                                    // stops the recording on that call-in channel.
                                                    if (!bPRILogger)
                                                    {
                                                        shpa3api.SsmApi.SsmStopRecToFile(ch);
                                                    }
                                                    else
                                                    {
                                                        if (Convert.ToInt32(dtStatus.Rows[i]["nCallInCh"].ToString()) >= 0)
                                                        {
                                                            shpa3api.SsmApi.SsmStopTalkWith(Convert.ToInt32(dtStatus.Rows[i]["nCallOutCh"].ToString()), Convert.ToInt32(dtStatus.Rows[i]["nCallInCh"].ToString()));
                                                            shpa3api.SsmApi.SsmStopRecToFile(Convert.ToInt32(dtStatus.Rows[i]["nCallInCh"].ToString()));
                                                        }
                                                    }
                                                    // A call is logged only if RINGING or a connected
                                                    // state set a start time, so an idle-to-idle change
                                                    // writes nothing.
                                                    if (dtStatus.Rows[i]["startDt"].ToString() != "")
                                                    {
                                                        string callTypeLog = dtStatus.Rows[i]["callType"].ToString();
                                                        TimeSpan ts = DateTime.Now - Convert.ToDateTime(dtStatus.Rows[i]["startDt"]);
                                                        int totalSeconds = Convert.ToInt32(ts.TotalSeconds);
                                                        // Duration is stored as minutes before the point and
                                                        // seconds after it. 125 seconds gives 125/60 = 2 by
                                                        // integer division plus (125 mod 60)/100 = 0.05, so
                                                        // 2.05, and 59 seconds gives 0.59. Convert.ToInt32
                                                        // first rounds the fractional seconds.
                                                        decimal callDuration = Math.Round(Convert.ToDecimal((totalSeconds / 60) + Convert.ToDecimal(totalSeconds) % 60 / 100), 2);
                                                        // An incoming call whose status just before IDLE was
                                                        // RINGING went from ringing straight to idle and is
                                                        // logged with type M.
                                                        if (dtStatus.Rows[i]["callType"].ToString() == "I" && dtStatus.Rows[i]["old_status"].ToString() == "RINGING" )
                                                            callTypeLog = "M";
                                                        // Text values have their single quotes doubled
                                                        // before they go into the statement. channelNo,
                                                        // startDt and the duration go in as their text
                                                        // forms, so startDt follows the current culture's
                                                        // date format.
                                                        sqlCmd = "insert into CallLog(channelNo, extnNo, callType, date_time, duration, calledId, callerId) Values(" + dtStatus.Rows[i]["channelNo"].ToString() + ",'" + dtStatus.Rows[i]["phoneNo"].ToString().Replace("'", "''") + "','" + callTypeLog.Replace("'", "''") + "','" + dtStatus.Rows[i]["startDt"].ToString() + "'," + callDuration + ",'" + dtStatus.Rows[i]["calledId"].ToString().Replace("'", "''") + "','" + dtStatus.Rows[i]["callerId"].ToString().Replace("'", "''") + "')";
                                                        dataClassObj.ExecuteCommand(sqlCmd);
                                                    }
                                                    // Clears the row for the next call; the empty
                                                    // callType is what the RINGING and connected
                                                    // branches test to recognise a new call.
                                                    dtStatus.Rows[i]["callType"] = "";
                                                    dtStatus.Rows[i]["callerId"] = "";
                                                    dtStatus.Rows[i]["calledId"] = "";
                                                    dtStatus.Rows[i]["dtmf"] = "";
                                                    dtStatus.Rows[i]["Record"] = false;
                                                    dtStatus.Rows[i]["startDt"] = DBNull.Value;
                                                    dtStatus.Rows[i]["nCallInCh"] = -1;
                                                    dtStatus.Rows[i]["nCallOutCh"] = -1;

                                                    listView1.Items[i].SubItems["callerId"].Text = "";
                                                    listView1.Items[i].SubItems["calledId"].Text = "";
                                                    listView1.Items[i].ImageKey = "IDLE";
                                                    break;
                                                }
                                            // Both states run this block, so PICKEDUP followed by
                                            // TALKING runs it twice. The second run sets startDt
                                            // again and, if Record is true, starts another
                                            // recording.
                                            case "PICKEDUP":
                                            case "TALKING":
                                                {
                                                    // In analog mode, if no RINGING came before the
                                                    // pickup, the call was dialled from this line and is
                                                    // typed as outgoing. Otherwise, and always in spy
                                                    // mode, the caller and callee numbers are fetched
                                                    // now that the call is connected.
                                                    if (dtStatus.Rows[i]["callType"].ToString() == "" && !bPRILogger)
                                                    {
                                                        dtStatus.Rows[i]["callType"] = "O";
                                                    }
                                                    else
                                                    {
                                                        if (!bPRILogger)
                                                        {
                                                            shpa3api.SsmApi.SsmGetCallerId(ch, callerId);
                                                            // The analog board gives no callee here, so the
                                                            // number from the ring count or the dialled
                                                            // digits is kept.
                                                            calledId.Append(dtStatus.Rows[i]["calledId"]);
                                                        }
                                                        else
                                                        {
                                                            // In spy mode the call type comes from the two
                                                            // channel numbers: a call-in channel above the
                                                            // call-out channel gives O, anything else gives I.
                                                            // For example, in 12 and out 5 gives O.
                                                            dtStatus.Rows[i]["nCallInCh"] = shpa3api.SsmApi.SpyGetCallInCh(ch);
                                                            dtStatus.Rows[i]["nCallOutCh"] = shpa3api.SsmApi.SpyGetCallOutCh(ch);
                                                            if (shpa3api.SsmApi.SpyGetCallInCh(ch) > shpa3api.SsmApi.SpyGetCallOutCh(ch))
                                                                dtStatus.Rows[i]["callType"] = "O";
                                                            else
                                                                dtStatus.Rows[i]["callType"] = "I";

                                                            shpa3api.SsmApi.SpyGetCallerId(ch, callerId);
                                                            shpa3api.SsmApi.SpyGetCalleeId(ch, calledId);
                                                        }
                                                        listView1.Items[i].SubItems["callerId"].Text = callerId.ToString();
                                                        listView1.Items[i].SubItems["calledId"].Text = calledId.ToString();

                                                        dtStatus.Rows[i]["callerId"] = callerId.ToString();
                                                        dtStatus.Rows[i]["calledId"] = calledId.ToString();
                                                    }

                                                    // Reads this channel's recording rule; with no
                                                    // mapping row, Record keeps whatever value it
                                                    // already has.
                                                    dtExtensions = dataClassObj.GetData("Select * from ExtensionMapping where channelNo = " + ch);
                                                    if (dtExtensions.Rows.Count > 0)
                                                    {
                                                        string sCallType = "";
                                                        string timeStart = "";
                                                        // Times are compared as integers made by joining the
                                                        // hour text with the CharSlNo result for the minute.
                                                        // Start and end are built the same way from the
                                                        // mapping's from and to columns.
                                                        string timeCurrent=DateTime.Now.Hour.ToString() + dataClassObj.CharSlNo(DateTime.Now.Minute,2);
                                                        string timeEnd = "";

                                                        timeStart = dtExtensions.Rows[0]["fromHour"].ToString() + dataClassObj.CharSlNo(Convert.ToInt32(dtExtensions.Rows[0]["fromMinute"]),2);
                                                        timeEnd = dtExtensions.Rows[0]["toHour"].ToString() + dataClassObj.CharSlNo(Convert.ToInt32(dtExtensions.Rows[0]["toMinute"]),2);
                                                        this.srecordingFor = dtExtensions.Rows[0]["recordingFor"].ToString();
                                                        
                                                        if (dtStatus.Rows[i]["callType"].ToString() == "O")
                                                            sCallType = "Outgoing";
                                                        if (dtStatus.Rows[i]["callType"].ToString() == "I")
                                                            sCallType = "Incoming";

                                                        // Record becomes true only when the current time
                                                        // lies between start and end, inclusive, and
                                                        // recordingFor is All or equals the call's Outgoing
                                                        // or Incoming label. Nothing in this block sets it
                                                        // back to false. A window whose start is later than
                                                        // its end matches no time.
                                                        if(Convert.ToInt32(timeStart) <= Convert.ToInt32(timeCurrent))
                                                            if(Convert.ToInt32(timeCurrent) <= Convert.ToInt32(timeEnd))
                                                                if (srecordingFor == "All" )
                                                                    dtStatus.Rows[i]["Record"] = true;
                                                                else if (srecordingFor == sCallType )
                                                                    dtStatus.Rows[i]["Record"] = true;
                                                                else if (srecordingFor == sCallType)
                                                                    dtStatus.Rows[i]["Record"] = true;
                                                    }
                                                    // startDt becomes the connect time, replacing any
                                                    // time RINGING set. It also supplies the time stamp
                                                    // in the file name.
                                                    DateTime dt = DateTime.Now;
                                                    dtStatus.Rows[i]["startDt"] = dt;
                                                    
                                                    if (Convert.ToBoolean(dtStatus.Rows[i]["Record"]))
                                                    {
                                                        // Folders are created under the working directory:
                                                        // first Wave, then a folder for the day named from
                                                        // the year, month and day.
                                                        DirectoryInfo dir = new DirectoryInfo("Wave");
                                                        if (!dir.Exists)
                                                            dir.Create();
                                                        dir = new DirectoryInfo("Wave\\" + dt.Year + dataClassObj.CharSlNo(dt.Month,2) + dataClassObj.CharSlNo(dt.Day,2));
                                                        if (!dir.Exists)
                                                            dir.Create();

                                                        StringBuilder fileName = new StringBuilder("Wave\\" + dt.Year.ToString() + dataClassObj.CharSlNo(dt.Month,2) + dataClassObj.CharSlNo(dt.Day,2) + "\\");
                                                        // The name joins the date, hour, minute, second and
                                                        // channel with dashes. The optional parts below
                                                        // follow, then the extension.
                                                        fileName.Append(dt.Year + dataClassObj.CharSlNo(dt.Month,2) + dataClassObj.CharSlNo(dt.Day,2) + "-" + dataClassObj.CharSlNo(dt.Hour,2) + "-" + dataClassObj.CharSlNo(dt.Minute,2) + "-" + dataClassObj.CharSlNo(dt.Second,2) + "-" + ch.ToString());
                                                        int FileType = 0;

                                                        string sCallerID;

                                                        // The number used for the name and the lookup is the
                                                        // mapped phone number in analog mode and the caller
                                                        // id in spy mode.
                                                        if (!bPRILogger)
                                                            sCallerID = dtStatus.Rows[i]["phoneNo"].ToString();
                                                        else
                                                            sCallerID =  callerId.ToString();

                                                        if (nExtenLength != 0)
                                                        {
                                                            sCallerID = dataClassObj.Right(sCallerID, nExtenLength);
                                                            fileName.Append("-" + sCallerID);
                                                        }

                                                        // Spy mode also appends the caller and callee ids,
                                                        // so when nExtenLength is set the caller id appears
                                                        // twice.
                                                        if (bPRILogger)
                                                            fileName.Append("-" + callerId.ToString() + "-" + calledId.ToString());

                                                        // Looks up TaggedInfo with the number chosen above;
                                                        // an empty result adds nothing to the name.
                                                        if (bConnectToSql)
                                                        {
                                                            string Scommand = "select TaggedInfo from " + sTableName + " where " + sExtnNoFieldName + " = '" + sCallerID.Replace("'", "''") + "'";
                                                            string TaggedInfo = dataClassObjSql.ExecuteScalarString(Scommand);
                                                            if (TaggedInfo != "")
                                                                fileName.Append("-" + TaggedInfo);
                                                        }

                                                        if (bRecordinMP3)
                                                        {
                                                            fileName.Append(".mp3");
                                                            FileType = 85;
                                                        }
                                                        else
                                                        {
                                                            fileName.Append(".wav");
                                                            FileType = 17;
                                                        }
                                                        // The name is stored before recording starts and
                                                        // stays in the row even if a start step below fails.
                                                        dtStatus.Rows[i]["FileName"] = fileName.ToString();
                                                        // Analog mode sets the input volume, then records
                                                        // the channel itself. Spy mode links the call-out
                                                        // and call-in channels with their volumes, turns on
                                                        // the record mixer on the call-in channel and
                                                        // records there. A failed step logs the board's
                                                        // error text and returns from WndProc at once, so
                                                        // the icon is not changed and base.WndProc is not
                                                        // called for this message.
                                                        if (!bPRILogger)
                                                        {
                                                            if (shpa3api.SsmApi.SsmSetRecVolume(ch, nVolumeIn) == -1)
                                                            {
                                                                AddLog(ch + " Error " + shpa3api.SsmApi.SsmGetLastErrMsgA());
                                                                return;
                                                            }
                                                            if (shpa3api.SsmApi.SsmRecToFile(ch, fileName.ToString(), FileType, 0, nRecordingTime, 10, 0) == -1)
                                                            {
                                                                AddLog(ch + " Error " + shpa3api.SsmApi.SsmGetLastErrMsgA());
                                                                return;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (shpa3api.SsmApi.SsmTalkWithEx(shpa3api.SsmApi.SpyGetCallOutCh(ch), nVolumeOut, shpa3api.SsmApi.SpyGetCallInCh(ch), nVolumeIn) == -1)
                                                            {
                                                                AddLog(ch + " Error " + shpa3api.SsmApi.SsmGetLastErrMsgA());
                                                                return;
                                                            }
                                                            if (shpa3api.SsmApi.SsmSetRecMixer(shpa3api.SsmApi.SpyGetCallInCh(ch), true, 0) == -1)
                                                            {
                                                                AddLog(ch + " Error " + shpa3api.SsmApi.SsmGetLastErrMsgA());
                                                                return;
                                                            }
                                                            if (shpa3api.SsmApi.SsmRecToFile(shpa3api.SsmApi.SpyGetCallInCh(ch), fileName.ToString(), FileType, 0, nRecordingTime, 10, 0) == -1)
                                                            {
                                                                AddLog(ch + " Error " + shpa3api.SsmApi.SsmGetLastErrMsgA());
                                                                return;
                                                            }
                                                        }
                                                    }
                                                    // The PICKUP icon is set whether or not recording
                                                    // started.
                                                    listView1.Items[i].ImageKey = "PICKUP";
                                                    break;
                                                }
                                            // The first RINGING of a call marks it incoming and
                                            // sets startDt, and later RINGING events keep both; in
                                            // spy mode the type is then worked out again from the
                                            // channel numbers. The numbers are read again each
                                            // time, and Record is cleared so that only a connected
                                            // call can turn recording on.
                                            case "RINGING":
                                                {
                                                    if (dtStatus.Rows[i]["callType"].ToString() == "")
                                                    {
                                                        dtStatus.Rows[i]["callType"] = "I";
                                                        dtStatus.Rows[i]["startDt"] = DateTime.Now;
                                                    }
                                                    if (!bPRILogger)
                                                    {
                                                        shpa3api.SsmApi.SsmGetCallerId(ch, callerId);
                                                    }
                                                    else
                                                    {
                                                        dtStatus.Rows[i]["nCallInCh"] = shpa3api.SsmApi.SpyGetCallInCh(ch);
                                                        dtStatus.Rows[i]["nCallOutCh"] = shpa3api.SsmApi.SpyGetCallOutCh(ch);
                                                        if (shpa3api.SsmApi.SpyGetCallInCh(ch) > shpa3api.SsmApi.SpyGetCallOutCh(ch))
                                                            dtStatus.Rows[i]["callType"] = "O";
                                                        else
                                                            dtStatus.Rows[i]["callType"] = "I";

                                                        shpa3api.SsmApi.SpyGetCallerId(ch, callerId);
                                                        shpa3api.SsmApi.SpyGetCalleeId(ch, calledId);
                                                    }
                                                    listView1.Items[i].SubItems["callerId"].Text = callerId.ToString();
                                                    listView1.Items[i].SubItems["calledId"].Text = calledId.ToString();
                                                    dtStatus.Rows[i]["Record"] = false;
                                                    dtStatus.Rows[i]["callerId"] = callerId.ToString();
                                                    dtStatus.Rows[i]["calledId"] = calledId.ToString();

                                                    listView1.Items[i].ImageKey = "RING";
                                                    break;
                                                }
                                            // Only the icon changes; the row keeps its call data.
                                            case "OFFLINE":
                                                listView1.Items[i].ImageKey = "OFFLINE";
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    #endregion

                    #region E_CHG_RcvDTMF
                    // The DTMF digit in the low 16 bits of LParam, cast to char, is added to the
                    // end of the callee in both the list and the row. A null calledId concatenates
                    // as empty text, so the first digit stands alone.
                    case E_CHG_RcvDTMF:
                        ch = (int)m.WParam;
                        digit = (char)((int)m.LParam & 0xffff);
                        if (dtStatus.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtStatus.Rows.Count; i++)
                            {
                                if (Convert.ToInt32(dtStatus.Rows[i]["channelNo"].ToString()) == ch)
                                {
                                    listView1.Items[i].SubItems["calledId"].Text = listView1.Items[i].SubItems["calledId"].Text + digit.ToString();
                                    dtStatus.Rows[i]["calledId"] += digit.ToString();
                                }
                            }
                        }
                        break;
                    #endregion 

                    #region E_CHG_RingCount
                    // On each ring count event the caller id and the board's phone number string
                    // are read again and replace the values in both the list and the row.
                    case E_CHG_RingCount:
                        ch = (int)m.WParam;
                        if (dtStatus.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtStatus.Rows.Count; i++)
                            {
                                if (Convert.ToInt32(dtStatus.Rows[i]["channelNo"].ToString()) == ch)
                                {
                                    shpa3api.SsmApi.SsmGetCallerId(ch, callerId);
                                    shpa3api.SsmApi.SsmGetPhoNumStr(ch, calledId);
                                    
                                    listView1.Items[i].SubItems["callerId"].Text = callerId.ToString();
                                    listView1.Items[i].SubItems["calledId"].Text = calledId.ToString();

                                    dtStatus.Rows[i]["callerId"] = callerId.ToString();
                                    dtStatus.Rows[i]["calledId"] = calledId.ToString();
                                }
                            }
                        }
                        break;
                    #endregion 	
                }
            }
            base.WndProc(ref m);
        }
        #endregion

        #region Form Closing
        /// <summary>
        /// Only a Yes answer shuts the CTI layer and lets the form close; any other answer cancels
        /// the close.
        /// </summary>
        private void frmRecorder_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show("Are you sure wants to close Record Application?", "S Logger", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                shpa3api.SsmApi.SsmCloseCti();
                AddLog("CTI Closed.");
            }
            else
                e.Cancel = true;
        }
        #endregion 

        #region Menus
        /// <summary>
        /// Each view item has CheckOnClick, so the clicked item toggles itself and the handler
        /// unchecks the other four. Clicking an item that is already checked unchecks it, but its
        /// view stays set; the handlers below follow the same pattern.
        /// </summary>
        private void largeIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listView1.View = View.LargeIcon;
            detailsToolStripMenuItem.CheckState = CheckState.Unchecked;
            smallIconsToolStripMenuItem.CheckState = CheckState.Unchecked;
            listToolStripMenuItem.CheckState = CheckState.Unchecked;
            tileToolStripMenuItem.CheckState = CheckState.Unchecked;
        }

        private void detailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listView1.View = View.Details;
            largeIconsToolStripMenuItem.CheckState = CheckState.Unchecked;
            smallIconsToolStripMenuItem.CheckState = CheckState.Unchecked;
            listToolStripMenuItem.CheckState = CheckState.Unchecked;
            tileToolStripMenuItem.CheckState = CheckState.Unchecked;
        }

        private void smallIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listView1.View = View.SmallIcon;
            detailsToolStripMenuItem.CheckState = CheckState.Unchecked;
            largeIconsToolStripMenuItem.CheckState = CheckState.Unchecked;
            listToolStripMenuItem.CheckState = CheckState.Unchecked;
            tileToolStripMenuItem.CheckState = CheckState.Unchecked;
        }

        private void listToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listView1.View = View.List;
            detailsToolStripMenuItem.CheckState = CheckState.Unchecked;
            smallIconsToolStripMenuItem.CheckState = CheckState.Unchecked;
            largeIconsToolStripMenuItem.CheckState = CheckState.Unchecked;
            tileToolStripMenuItem.CheckState = CheckState.Unchecked;
        }

        private void tileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listView1.View = View.Tile;
            detailsToolStripMenuItem.CheckState = CheckState.Unchecked;
            smallIconsToolStripMenuItem.CheckState = CheckState.Unchecked;
            listToolStripMenuItem.CheckState = CheckState.Unchecked;
            largeIconsToolStripMenuItem.CheckState = CheckState.Unchecked;
        }



        #endregion

        #region Log addding
        /// <summary>
        /// The 401st call after a clear empties the box before appending, so the box holds at most
        /// 401 lines. Each line starts with a day/month/year time stamp on a 12-hour clock. Moving
        /// SelectionStart to the end keeps the caret after the newest line.
        /// </summary>
        void AddLog(string str)
        {
            nLogCount++;
            if (nLogCount > 400)
            {
                nLogCount = 0;
                txtLog.Text = "";
            }
            txtLog.AppendText(DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss") + " " + str + "\r\n");
            txtLog.SelectionStart = txtLog.Text.Length;
        }
        #endregion

        #region Form Resize
        /// <summary>
        /// Gives each half (Width - 5) / 2 and sets both heights to Height - 40. For example, a
        /// form 1285 wide and 800 high gives two panes 640 wide and 760 high, with the log starting
        /// at x 640.
        /// </summary>
        private void frmRecorder_ResizeEnd(object sender, EventArgs e)
        {
            listView1.Left = 0;
            listView1.Top = 0;
            listView1.Width = (this.Width - 5) / 2;
            listView1.Height = this.Height - 40;
            txtLog.Top = 0;
            txtLog.Left = (this.Width - 5) / 2;
            txtLog.Width = (this.Width - 5) / 2;
            txtLog.Height = this.Height - 40;
        }
        #endregion 

        #region Form Activated
        /// <summary>
        /// Applies the same layout as ResizeEnd each time the form gains focus, which also sets the
        /// heights that the constructor leaves at their designer values.
        /// </summary>
        private void frmRecorder_Activated(object sender, EventArgs e)
        {
            listView1.Left = 0;
            listView1.Top = 0;
            listView1.Width = (this.Width - 5) / 2;
            listView1.Height = this.Height - 40;
            txtLog.Top = 0;
            txtLog.Left = (this.Width - 5) / 2;
            txtLog.Width = (this.Width - 5) / 2;
            txtLog.Height = this.Height -40;
        }
        #endregion
    }
}
