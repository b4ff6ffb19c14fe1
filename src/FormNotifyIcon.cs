/*
 * Keeps a window in the system tray that watches two databases, one remote and one local, and
 * copies records from the side that holds more of them to the other. The constructor ends extra
 * copies of the running program. Load restores the upload path, fills the scan interval list and
 * hides the window, and Shown starts a background thread that checks the connection whenever the
 * scan deadline has passed and paints the tray icon green or red. On the same deadline the
 * window's timer compares the record counts of both sides and runs the matching Method2 walk,
 * which saves each agent listed in SynchronismAgents on the other side. The deadline, the
 * connection flag and the shared DataSet tie the timer, the worker and the walks together, and
 * only the combo box handler moves the deadline.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using appConnection_ralleTor.Architecture;
using appConnection_ralleTor.Presentation;

namespace appConnection_ralleTor
{
    public partial class FormNotifyIcon : Form
    {
        ClassConnection cc = new ClassConnection();
        ClassModule cm = new ClassModule();
        ClassProduction cp = new ClassProduction();
        ClassTests ct = new ClassTests();
        ClassUsers us = new ClassUsers();
        /// <summary>
        /// Each player wraps a wave held in the program's resources. Play, as the walks use it,
        /// starts the sound and returns without waiting for it to end.
        /// </summary>
        public System.Media.SoundPlayer spCriticalStop = new System.Media.SoundPlayer(Properties.Resources.Waves_Windows_Critical_Stop);
        public System.Media.SoundPlayer spSuccess = new System.Media.SoundPlayer(Properties.Resources.Waves_Windows_Exclamation);
        public System.Media.SoundPlayer spErrorAliens = new System.Media.SoundPlayer(Properties.Resources.Waves_Error_Aliens);
        public System.Media.SoundPlayer spError = new System.Media.SoundPlayer(Properties.Resources.Waves_Windows_Error);
        public System.Media.SoundPlayer spAlarms = new System.Media.SoundPlayer(Properties.Resources.Waves_Windows_Alarms);
        public System.Media.SoundPlayer spLogon = new System.Media.SoundPlayer(Properties.Resources.Waves_Windows_Logon);
        public System.Media.SoundPlayer spLogoff = new System.Media.SoundPlayer(Properties.Resources.Waves_Windows_Logon);
        public System.Media.SoundPlayer spBalloon = new System.Media.SoundPlayer(Properties.Resources.Windows_Balloon);
        public System.Media.SoundPlayer spStartup = new System.Media.SoundPlayer(Properties.Resources.Windows_Startup);
        /// <summary>
        /// Deadline for the next scan. It is read by both the timer tick and the worker thread, and
        /// it is moved only by cmbScanTime_SelectedIndexChanged on the window thread. Its starting
        /// value is DateTime.MinValue, which any current time has already passed.
        /// </summary>
        DateTime dtNextScan = new DateTime();
        /// <summary>
        /// Last connection result. The worker thread writes it at each check, and the walks, which
        /// run on the window thread, read it between steps so that they stop early when the link
        /// drops.
        /// </summary>
        bool isConnected = false;
        int iConnection;
        /// <summary>
        /// Equipment codes compared with the TipoEquipamento of the first ProductionIDAgent row.
        /// Each one, or a second literal code beside it in the walks, picks the EP3 or the EP4 copy
        /// path.
        /// </summary>
        public const int iEQUIPMENT_EP3 = 22;
        public const int iEQUIPMENT_EP4 = 33;
        /// <summary>
        /// This flag is the bool every data call takes to choose the database: true is remote,
        /// false is local.
        /// </summary>
        private const bool DATABASE_REMOTE = true;
        private const bool DATABASE_LOCAL = false;
        /// <summary>
        /// The worker started by CommandThreading_StartSecondLine, kept so that it can be tested
        /// for life, joined and, if needed, aborted.
        /// </summary>
        Thread threadSecondLine;
        /// <summary>
        /// Written by the window thread and read by the worker at the top of each pass. Volatile
        /// keeps the worker from holding a cached false, so it sees the stop request at its next
        /// check.
        /// </summary>
        volatile bool isStopping = false;
        /// <summary>
        /// Login state. miLogin_Click fills most of these from the login dialog; the dialog's
        /// IIDAgent goes into iIDUser, so this field is not set there.
        /// </summary>
        int iIDAgent = 0;
        int iIDUser = 0;
        string sLogin = "";
        string sFullName = "";
        int iPrivilegeFE = 0;
        int iPrivilegeDB = 0;
        bool isLogged = false;
        DataTable dtUsers = new DataTable();
        /// <summary>
        /// The only separator used to split the stored upload path in FormNotifyIcon_Load.
        /// </summary>
        char[] sSeparators = { '\\' };
        int iCounter = 0;
        string sPathFile = string.Empty;

        /// <summary>
        /// Shared by the timer tick and the walks. Merge adds a table the first time it appears and
        /// rows after that, so each step clears the rows of the tables it is about to refill before
        /// merging again.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// Shaped by CreateTableChecklistOfAll into 99 columns, index 0 to 98, named Checklist.
        /// MakeUpdateOfTheCheckList and UpdateTestAndGaugingData both work on its first row.
        /// </summary>
        DataTable dtChecklistOfAll = new DataTable();
        DataTable dtTests = new DataTable();

        /// <summary>
        /// Written by UpdateTestAndGaugingData with the combined test outcome.
        /// </summary>
        int iResultOfAll = 0;

        /// <summary>
        /// Filled each round from the two LocalRemote_DateTime reads. The counts choose the
        /// direction of the copy, and the date of the source side is the one a walk stamps into the
        /// other side's SynchronizedTotal.
        /// </summary>
        DateTime dtRemote = DateTime.Now;
        int iNumberOfRecordsRemote = 0;
        DateTime dtLocal = DateTime.Now;
        int iNumberOfRecordsLocal = 0;

        /// <summary>
        /// Set to 1 by a walk when a save or a mark fails, and to 0 by the tick when a walk returns
        /// false.
        /// </summary>
        int iError = 0;
        /// <summary>
        /// Shared flag. The tick passes it by ref to ViewData_Synchronism, and each walk resets it
        /// for every row and returns it.
        /// </summary>
        bool bResult = false;

        /// <summary>
        /// The properties below pass straight through to the fields above, with no checks.
        /// </summary>
        public int IIDAgent
        {
            get { return iIDAgent; }
            set { iIDAgent = value; }
        }

        public int IIDUser
        {
            get { return iIDUser; }
            set { iIDUser = value; }
        }
        public string SLogin
        {
            get { return sLogin; }
            set { sLogin = value; }
        }
        public string SFullName
        {
            get { return sFullName; }
            set { sFullName = value; }
        }

        public int IPrivilegeFE
        {
            get { return iPrivilegeFE; }
            set { iPrivilegeFE = value; }
        }
        public int IPrivilegeDB
        {
            get { return iPrivilegeDB; }
            set { iPrivilegeDB = value; }
        }
        public bool IsLogged
        {
            get { return isLogged; }
            set { isLogged = value; }
        }

        public int IConnection
        {
            get { return iConnection; }
            set { iConnection = value; }
        }
        public DataTable DtUsers
        {
            get { return dtUsers; }
            set { dtUsers = value; }
        }

        /// <summary>
        /// Counts every running process with this program's name and kills each match from the
        /// second on, so at most one remains. Which one is spared follows the order
        /// Process.GetProcessesByName returns.
        /// </summary>
        public FormNotifyIcon()
        {
            // verifica se este programa ja esta rodando
            string sProcName = Process.GetCurrentProcess().ProcessName;
            int iCount = 0;
            // By name: reading the name of a process that ends meanwhile would throw here.
            foreach (Process theProc in Process.GetProcessesByName(sProcName))
            {
                if (theProc.ProcessName == sProcName)
                {
                    iCount++;
                    if (iCount > 1)
                    {
                        // This process is in the list as well, so when it is not the first one
                        // returned it is the one killed, and the program ends before its window is
                        // built.
                        theProc.Kill();
                    }
                }

            }

            InitializeComponent();
            // Set after InitializeComponent so that it replaces any position applied from the
            // form's resources.
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        private void FormNotifyIcon_Load(object sender, EventArgs e)
        {
            cm.existRegistry();
            // sPathFile holds the full path of the upload target, folder and file name in one
            // string; the lines below split it between the two text boxes.
            sPathFile = cm.readRegistry("PathUpload");
            // Only the backslash separates parts. A path written with forward slashes, or with no
            // backslash at all, stays one part and is taken whole as the file name, with no folder.
            string[] Names = sPathFile.Split(sSeparators);
            // Example: for C:\Data\out.txt the parts are C:, Data and out.txt. Len is 15 - 7 = 8,
            // so the folder is the first 7 characters, C:\Data, and the file is out.txt.
            int Count = Names.Length;
            int Len = sPathFile.Length - Names[Count - 1].Length;
            // Math.Max keeps the length at zero or more. An empty stored value gives one empty
            // part, a Len of 0 and an empty folder rather than a negative length.
            txtPath.Text = cm.readRegistry("PathUpload").Substring(0, Math.Max(Len - 1, 0));
            txtTargetFile.Text = Names[Count - 1];
            // The program starts in the tray: the window is minimized and hidden here, and Shown
            // hides it once more.
            WindowState = FormWindowState.Minimized;
            this.Hide();
            // The status bar shows a fixed text, the translated version prefix and PublishVersion.
            tsslblCompanyVersion.Text = "Exemplo Industrial. Versão: " + mTR("VersaoSoftware") + PublishVersion;
            // Starts in the logged-out state: only Login is offered, and the upload path controls
            // stay locked until miLogin_Click unlocks them.
            miLogin.Enabled = true;
            miLogout.Enabled = false;
            btnPath.Enabled = false;
            txtPath.Enabled = false;
            txtTargetFile.Enabled = false;
            // Each item is an anonymous object with Text and Value. The list shows Text, and
            // cmbScanTime_SelectedIndexChanged reads Value through dynamic as a string of
            // milliseconds.
            cmbScanTime.DisplayMember = "Text";
            cmbScanTime.ValueMember = "Value";
            cmbScanTime.Items.Add(new { Text = " 5 segundos", Value = "5000" });
            cmbScanTime.Items.Add(new { Text = "10 segundos", Value = "10000" });
            cmbScanTime.Items.Add(new { Text = "15 segundos", Value = "15000" });
            cmbScanTime.Items.Add(new { Text = "30 segundos", Value = "30000" });
            cmbScanTime.Items.Add(new { Text = "60 segundos", Value = "60000" });
            cmbScanTime.Items.Add(new { Text = "2 minutos", Value = "120000" });
            cmbScanTime.Items.Add(new { Text = "4 minutos", Value = "240000" });
            // Setting the index raises SelectedIndexChanged, which sets the first deadline to now
            // + 5 s. This happens before Shown starts the worker.
            cmbScanTime.SelectedIndex = 0;
            // Shows the balloon text from the resources for a requested 5000 ms.
            myNotifyIcon.ShowBalloonTip(5000);
            // The timer's interval is left at its default, so ticks come much more often than the
            // scan period; each tick does its work only once the deadline has passed.
            myTimer.Start();
        }

        private void FormNotifyIcon_Shown(object sender, EventArgs e)
        {
            // Hiding in Load does not keep a main form from its first showing, so the window is
            // hidden again here once it is on screen.
            WindowState = FormWindowState.Minimized;
            this.Visible = false;
            // The worker starts only now, after Load has set the first deadline.
            CommandThreading_StartSecondLine();
        }

        public string PublishVersion
        {
            get
            {
                string sOS = Environment.Is64BitOperatingSystem ? "64bit" : "32bit";

                if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
                {
                    Version v = System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion;
                    return string.Format("{0}.{1}.{2}.{3}", v.Major, v.Minor, v.Build, v.Revision);
                }
                else
                {
                    return mTR("NaoPublicado") + " [ " + sOS + " ]";
                }
            }
        }

        string mTR(string sStr)
        {
            return cm.mTranslate(sStr);
        }

        private void FormNotifyIcon_Resize(object sender, EventArgs e)
        {
            // Every resize, minimizing included, turns the tray icon on;
            // myNotifyIcon_MouseDoubleClick turns it off again after restoring the window.
            myNotifyIcon.Visible = true;
        }

        private void myNotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            // Setting WindowState raises Resize, which turns the icon on, so the icon is hidden
            // only after the state change; the other order would leave it showing.
            myNotifyIcon.Visible = false;
            iCounter = 0;
        }

        private void CommandThreading_StartSecondLine()
        {
            // At most one worker runs: a call while the worker is alive does nothing.
            if (threadSecondLine != null && threadSecondLine.IsAlive) return;
            // New threads are foreground threads by default, so the process keeps running while
            // this one loops; btnExit_Click stops it before closing the window.
            threadSecondLine = new Thread(UpdateIfTheDatabaseIsConnected);
            threadSecondLine.Name = "SL";
            threadSecondLine.Start();
        }

        private void CommandThreading_StopSecondLine()
        {
            // Nothing to stop if the worker was never started.
            if (threadSecondLine == null) return;

            // The worker leaves its loop at the next pass. Under Mono, aborting it in the middle of
            // a pass can crash the runtime as the thread ends, so Abort is kept for a worker still
            // stuck after 5 s, such as one waiting on a connection.
            isStopping = true;
            threadSecondLine.Join(5000);

            if (threadSecondLine.IsAlive)
            {
                try
                {
                    // Abort raises ThreadAbortException in the worker; the short sleep and the
                    // unbounded Join then wait for it to end. Any exception from these calls is
                    // dropped so that closing goes on.
                    threadSecondLine.Abort();
                    Thread.Sleep(1000);
                    threadSecondLine.Join();
                }
                catch
                {
                }
            }
        }

        private void UpdateIfTheDatabaseIsConnected()
        {
            // The loop ends when CommandThreading_StopSecondLine sets isStopping, or when it
            // aborts the thread. The label and the tray icon belong to the window's thread, so
            // they are set there through BeginInvoke; the time only when it changes, so that this
            // loop does not flood that thread.
            string sTimer = "";
            while (!isStopping)
            {
                // The long time string changes once a second, so the label is posted about once a
                // second although the loop has no pause.
                string sNow = DateTime.Now.ToLongTimeString();
                if (sNow != sTimer) BeginInvoke((MethodInvoker)(() => tssLabelTimer.Text = sNow));
                sTimer = sNow;

                // Only the window thread's tick moves dtNextScan forward, so until it does, every
                // pass after the deadline checks the connection again.
                if (DateTime.Now >= dtNextScan)
                {
                    // The result is kept twice: the walks read the field, and the tick reads the
                    // stored isConnected value, 1 or 0, before it starts a walk.
                    isConnected = cc.VerifyIfTheConnection();

                    if (isConnected == true)
                    {
                        BeginInvoke((MethodInvoker)(() => myNotifyIcon.Icon = Properties.Resources.database16x16green));
                        cm.saveRegistry("isConnected", "1");
                    }

                    // A second test of the same value, so exactly one of the two branches runs at
                    // each check.
                    if (isConnected == false)
                    {
                        BeginInvoke((MethodInvoker)(() => myNotifyIcon.Icon = Properties.Resources.database16x16red));
                        cm.saveRegistry("isConnected", "0");
                    }
                }
            }
        }

        private void myTimer_Tick(object sender, EventArgs e)
        {

            // The worker thread writes this label too; both write the same long time string.
            tssLabelTimer.Text = DateTime.Now.ToLongTimeString();

            // The deadline is shared with the worker, so both act in the same span of time after
            // it passes.
            if (DateTime.Now >= dtNextScan)
            {
                #region
                // Every exception in the round, from a read, a conversion or a walk, is swallowed,
                // and the round just ends until the next deadline. The whole round runs on the
                // window thread, so the window does not respond while a walk is working.
                try
                {
                    // Indexing ds.Tables by a name the DataSet does not hold returns null, and the
                    // first round holds none of these tables. Looping over the tables present
                    // clears only those that exist, so the merges below start from empty tables
                    // and Rows[0] reads this round's data.
                    foreach (DataTable myTable in ds.Tables)
                    {
                        if (myTable.TableName == "MainData")
                        {
                            ds.Tables["MainData"].Rows.Clear();
                        }

                        if (myTable.TableName == "SynchronismAgents")
                        {
                            ds.Tables["SynchronismAgents"].Rows.Clear();
                        }

                        if (myTable.TableName == "ProductionIDAgent")
                        {
                            ds.Tables["ProductionIDAgent"].Rows.Clear();
                        }

                        if (myTable.TableName == "ProductionEP4")
                        {
                            ds.Tables["ProductionEP4"].Rows.Clear();
                        }

                        if (myTable.TableName == "ProductionEP3")
                        {
                            ds.Tables["ProductionEP3"].Rows.Clear();
                        }

                        if (myTable.TableName == "Synchronized")
                        {
                            ds.Tables["Synchronized"].Rows.Clear();
                        }

                        if (myTable.TableName == "SynchronizedTotal")
                        {
                            ds.Tables["SynchronizedTotal"].Rows.Clear();
                        }
                    }

                    // Reset so that a round that ends early does not keep the last round's true.
                    bResult = false;

                    // Calling the combo handler moves the deadline one interval past now, before
                    // any database work. With 10 seconds chosen and a tick at 12:00:00, the next
                    // round starts at the first tick after 12:00:10, or right after this one if it
                    // runs past that time.
                    cmbScanTime_SelectedIndexChanged(sender, e);

                    // DateTime comparison remote and local
                    DataTable dtRemoteDateTime = cc.LocalRemote_DateTime(DATABASE_REMOTE);
                    // Rows[0] of an empty result throws, and a null field makes Convert throw;
                    // either way the catch below ends the round with nothing copied.
                    dtRemote = Convert.ToDateTime(dtRemoteDateTime.Rows[0]["UpdateDateTime"]);
                    iNumberOfRecordsRemote = Convert.ToInt32(dtRemoteDateTime.Rows[0]["NumberRecords"]);
                    DataTable dtLocalDateTime = cc.LocalRemote_DateTime(DATABASE_LOCAL);
                    dtLocal = Convert.ToDateTime(dtLocalDateTime.Rows[0]["UpdateDateTime"]);
                    iNumberOfRecordsLocal = Convert.ToInt32(dtLocalDateTime.Rows[0]["NumberRecords"]);

                    // Only the record counts decide, so equal counts end the round even when the
                    // dates differ. With 120 remote and 118 local the copy runs from remote to
                    // local; with 118 and 120 it runs the other way.
                    if (iNumberOfRecordsRemote == iNumberOfRecordsLocal) return;

                    // The stored value written by the worker gates the copy: a stored 0 ends the
                    // round here, and a value that is not a number throws into the catch below.
                    if (Convert.ToInt16(cm.readRegistry("isConnected")) == 1)
                    {
                        // The active users, from whichever side lists more of them, in both
                        // directions. The sync methods look up checklist logins in this table
                        // whichever database the checklist comes from.
                        ds.Merge(us.ViewData(true));
                        // The two count tests exclude each other, so at most one walk runs per
                        // round.
                        if (iNumberOfRecordsRemote > iNumberOfRecordsLocal)
                        {
                            // >>>>>>>>>>>>>>>>>> Remote -------------> Local <<<<<<<<<<<<<<<<<<<<<<<
                            ds.Merge(cc.ViewData_Synchronism(DATABASE_REMOTE, ref bResult));

                            // A false from the read, passed back through bResult, ends the round
                            // before any walk.
                            if (!bResult) return;

                            // Only the Method2 walks run from the tick. A false resets iError to
                            // 0; a true leaves it as the walk set it.
                            if (MakeSynchronism_From_Remote_To_Local_Method2())
                            {
                            }
                            else
                            {
                                iError = 0;
                            }
                        }

                        if (iNumberOfRecordsRemote < iNumberOfRecordsLocal)
                        {
                            // >>>>>>>>>>>>>>>>>> Remote <------------- Local <<<<<<<<<<<<<<<<<<<<<<<
                            ds.Merge(cc.ViewData_Synchronism(DATABASE_LOCAL, ref bResult));

                            if (!bResult) return;

                            if (MakeSynchronism_From_Local_To_Remote_Method2())
                            {
                            }
                            else
                            {
                                iError = 0;
                            }
                        }


                    }
                }
                catch
                {
                }
                #endregion
            }
        }

        /// <summary>
        /// Copies each agent listed in SynchronismAgents from remote to local. For every row it
        /// reads the agent's production or user data from remote into ds, saves it locally, then
        /// marks the agent on local and then on remote through UpdateSynchronized; when the last
        /// row succeeded it stamps the local SynchronizedTotal. It needs the SynchronismAgents and
        /// Users tables already in ds, as the tick merges them, and a missing one throws to the
        /// caller. It returns false at once when the connection flag drops or a checklist login is
        /// unknown.
        /// </summary>
        private bool MakeSynchronism_From_Remote_To_Local()
        {
            int row = 0;
            #region
            while (row < ds.Tables["SynchronismAgents"].Rows.Count)
            {
                // Reset for every row, so after the loop it holds the outcome of the last row
                // only. A last row of another AgentType, or one whose save failed, leaves it
                // false, and the total is then not stamped.
                bResult = false;


                // Only AgentType 7 and 3 are handled; a row of any other type is stepped over
                // without change.
                if (Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["AgentType"]) == 7) // ID Agent
                {
                    int AgentFrom = Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["Agent"]);

                    // isConnected is tested before each call to either side, so a drop reported by
                    // the worker stops the walk at the next step; steps already done stay done.
                    if (!isConnected) return false;

                    try
                    {
                        foreach (DataTable myTable in ds.Tables)
                        {
                            if (myTable.TableName == "ProductionIDAgent")
                            {
                                ds.Tables["ProductionIDAgent"].Rows.Clear();
                            }

                            if (myTable.TableName == "ProductionEP4")
                            {
                                ds.Tables["ProductionEP4"].Rows.Clear();
                            }

                            if (myTable.TableName == "ProductionEP3")
                            {
                                ds.Tables["ProductionEP3"].Rows.Clear();
                            }

                            if (myTable.TableName == "Synchronized")
                            {
                                ds.Tables["Synchronized"].Rows.Clear();
                            }

                            if (myTable.TableName == "SynchronizedTotal")
                            {
                                ds.Tables["SynchronizedTotal"].Rows.Clear();
                            }
                        }

                    }
                    catch
                    {
                    }

                    // With ProductionIDAgent emptied just above, Rows[0] below is this agent's
                    // first production row.
                    ds.Merge(cp.ViewData_ProductionIDAgent(AgentFrom, DATABASE_REMOTE));

                    // No production row on remote: only the agent itself is copied, stamped with
                    // the DateTime of its SynchronismAgents row.
                    if (ds.Tables["ProductionIDAgent"].Rows.Count == 0)
                    {
                        cp.IIDUser = AgentFrom;
                        cp.DInsertDateTime = Convert.ToDateTime(ds.Tables["SynchronismAgents"].Rows[row]["DateTime"]);
                        if (cp.SaveNew_OnlyAgent_Synchronism(DATABASE_LOCAL))
                        {
                            if (!isConnected) return false;

                            // acerta o datetime do registro que sera refeito "DATABASE_LOCAL", AgentTypeID = 7
                            if (cp.UpdateSynchronized(DATABASE_LOCAL, AgentFrom))
                            {
                                if (!isConnected) return false;

                                // acerta o datetime do registro que esta recebendo o Synchronismo e, como foi atrelado
                                // ao registro que sera refeito "DATABASE_LOCAL", AgentTypeID = 7
                                foreach (DataTable myTable in ds.Tables)
                                {
                                    if (myTable.TableName == "Synchronized")
                                    {
                                        ds.Tables["Synchronized"].Rows.Clear();
                                    }
                                }

                                // The source side is marked last, after the destination has both
                                // the record and its mark.
                                if (cp.UpdateSynchronized(DATABASE_REMOTE, AgentFrom))
                                {
                                    bResult = true;
                                }
                                else
                                {
                                    iError = 1;
                                }
                            }
                            else
                            {
                                iError = 1;
                            }
                        }
                    }
                    else
                    {
                        int iSerialNumber = 0;
                        int iOrder = 0;

                        // The first production row gives the serial number, order and equipment
                        // type that fetch the checklist; any further rows are not read.
                        iSerialNumber = Convert.ToInt32(ds.Tables["ProductionIDAgent"].Rows[0]["NumeroSerie"]);
                        iOrder = Convert.ToInt32(ds.Tables["ProductionIDAgent"].Rows[0]["OrderPR"]);


                        int iTipoEquipamento = 0;
                        iTipoEquipamento = Convert.ToInt32(ds.Tables["ProductionIDAgent"].Rows[0]["TipoEquipamento"]);

                        // The equipment type picks the path: 14 or iEQUIPMENT_EP4, which is 33,
                        // copies an EP4 checklist, and 13 or iEQUIPMENT_EP3, which is 22, copies
                        // an EP3 one. Any other type copies nothing, and bResult stays false for
                        // this row.
                        if (iTipoEquipamento == 14 || iTipoEquipamento == iEQUIPMENT_EP4)
                        {
                            if (!isConnected) return false;

                            // Production
                            ds.Merge(cp.ViewData_ProductionEP4_Synchronism(iSerialNumber, iOrder, DATABASE_REMOTE));

                            // Users
                            DataRow drUser = ds.Tables["Users"].Select("Login = '" + ds.Tables["ProductionEP4"].Rows[0]["Usuario"].ToString().Replace("'", "''") + "'").FirstOrDefault();
                            // An unknown login ends the whole method with false, not just this
                            // row. An empty ProductionEP4 table makes Rows[0] on the line above
                            // throw, which ends the tick round instead. A single quote in a login
                            // is doubled, as the filter expression's quoting asks.
                            if (drUser == null) return false;
                            // The saved record is tied to the user found by login in the Users
                            // table, not to the agent id from the SynchronismAgents row.
                            cp.IIDUser = Convert.ToInt32(drUser["IDAgent"]);

                            // The whole ProductionEP4 table goes to the save, not only its first
                            // row.
                            cp.DTChecklist = ds.Tables["ProductionEP4"];


                            // Save New Registry
                            if (cp.SaveNewWithEP4_Synchronism(DATABASE_LOCAL))
                            {
                                if (!isConnected) return false;

                                // acerta o datetime do registro que sera refeito "DATABASE_LOCAL", AgentTypeID = 7
                                if (cp.UpdateSynchronized(DATABASE_LOCAL, AgentFrom))
                                {
                                    if (!isConnected) return false;

                                    // acerta o datetime do registro que esta recebendo o Synchronismo e, como foi atrelado
                                    // ao registro que sera refeito "DATABASE_LOCAL", AgentTypeID = 7
                                    foreach (DataTable myTable in ds.Tables)
                                    {
                                        if (myTable.TableName == "Synchronized")
                                        {
                                            ds.Tables["Synchronized"].Rows.Clear();
                                        }
                                    }

                                    if (cp.UpdateSynchronized(DATABASE_REMOTE, AgentFrom))
                                    {
                                        bResult = true;
                                    }
                                    else
                                    {
                                        iError = 1;
                                    }
                                }
                                else
                                {
                                    iError = 1;
                                }
                            }
                        }

                        if (iTipoEquipamento == 13 || iTipoEquipamento == iEQUIPMENT_EP3)
                        {
                            if (!isConnected) return false;

                            // Production
                            ds.Merge(cp.ViewData_ProductionEP3_Synchronism(iSerialNumber, iOrder, DATABASE_REMOTE));

                            // Users
                            DataRow drUser = ds.Tables["Users"].Select("Login = '" + ds.Tables["ProductionEP3"].Rows[0]["Usuario"].ToString().Replace("'", "''") + "'").FirstOrDefault();
                            // Same login rule as the EP4 path: an unknown login ends the whole
                            // walk with false.
                            if (drUser == null) return false;
                            cp.IIDUser = Convert.ToInt32(drUser["IDAgent"]);

                            cp.DTChecklist = ds.Tables["ProductionEP3"];


                            // Save New Registry
                            if (cp.SaveNewWithEP3_Synchronism(DATABASE_LOCAL))
                            {
                                if (!isConnected) return false;

                                if (cp.UpdateSynchronized(DATABASE_LOCAL, AgentFrom))
                                {
                                    if (!isConnected) return false;

                                    foreach (DataTable myTable in ds.Tables)
                                    {
                                        if (myTable.TableName == "Synchronized")
                                        {
                                            ds.Tables["Synchronized"].Rows.Clear();
                                        }
                                    }

                                    if (cp.UpdateSynchronized(DATABASE_REMOTE, AgentFrom))
                                    {
                                        bResult = true;
                                    }
                                    else
                                    {
                                        iError = 1;
                                    }
                                }
                                else
                                {
                                    iError = 1;
                                }
                            }
                        }
                    }
                }

                // A Users row copies the user record itself, read into the UserIDAgent table.
                if (Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["AgentType"]) == 3) // Users
                {
                    int AgentFrom = Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["Agent"]);

                    if (!isConnected) return false;

                    try
                    {
                        foreach (DataTable myTable in ds.Tables)
                        {
                            if (myTable.TableName == "UserIDAgent")
                            {
                                ds.Tables["UserIDAgent"].Rows.Clear();
                            }

                            if (myTable.TableName == "Synchronized")
                            {
                                ds.Tables["Synchronized"].Rows.Clear();
                            }

                            if (myTable.TableName == "SynchronizedTotal")
                            {
                                ds.Tables["SynchronizedTotal"].Rows.Clear();
                            }
                        }
                    }
                    catch
                    {
                    }

                    // UserIDAgent was emptied just above, so after this merge it holds only this
                    // agent's user data.
                    ds.Merge(cp.ViewData_UserIDAgent(AgentFrom, DATABASE_REMOTE));

                    if (!isConnected) return false;

                    cp.DInsertDateTime = Convert.ToDateTime(ds.Tables["SynchronismAgents"].Rows[row]["DateTime"]);
                    // The whole UserIDAgent table goes to the save; an empty table is passed as it
                    // is, with no check here.
                    cp.DTUser = ds.Tables["UserIDAgent"];
                    if (cp.SaveNewWithUser_Synchronism(DATABASE_LOCAL))
                    {
                        if (!isConnected) return false;

                        if (cp.UpdateSynchronized(DATABASE_LOCAL, AgentFrom))
                        {
                            if (!isConnected) return false;

                            foreach (DataTable myTable in ds.Tables)
                            {
                                if (myTable.TableName == "Synchronized")
                                {
                                    ds.Tables["Synchronized"].Rows.Clear();
                                }
                            }

                            if (cp.UpdateSynchronized(DATABASE_REMOTE, AgentFrom))
                            {
                                bResult = true;
                            }
                            else
                            {
                                iError = 1;
                            }
                        }
                        else
                        {
                            iError = 1;
                        }
                    }

                }

                row++;
            }
            #endregion

            // A drop seen after the last row outweighs any success in the loop.
            if (!isConnected)
            {
                return false;
            }
            else
            {
                if (bResult)
                {
                    // The local SynchronizedTotal gets the remote date read in the tick.
                    if (cp.UpdateSynchronizedTotal(DATABASE_LOCAL, dtRemote))
                    {
                        bResult = true;
                        spStartup.Play(); // end of successful synchronism
                    }
                    else
                    {
                        bResult = false;
                        // impossible to update the table [ SynchronizedTotal ]
                        // in local database
                        spBalloon.Play();
                    }
                }

                return bResult;
            }
        }

        /// <summary>
        /// The same walk as MakeSynchronism_From_Remote_To_Local. The difference is that the
        /// SynchronismAgents row itself goes to each save through DRChecklist, and after a save
        /// only the remote side, the source, is marked through UpdateSynchronized.
        /// </summary>
        private bool MakeSynchronism_From_Remote_To_Local_Method2()
        {
            int row = 0;
            #region
            while (row < ds.Tables["SynchronismAgents"].Rows.Count)
            {
                // As in the first walk, only the outcome of the last row reaches the total stamp.
                bResult = false;


                if (Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["AgentType"]) == 7) // ID Agent
                {
                    int AgentFrom = Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["Agent"]);

                    if (!isConnected) return false;

                    try
                    {
                        foreach (DataTable myTable in ds.Tables)
                        {
                            if (myTable.TableName == "ProductionIDAgent")
                            {
                                ds.Tables["ProductionIDAgent"].Rows.Clear();
                            }

                            if (myTable.TableName == "ProductionEP4")
                            {
                                ds.Tables["ProductionEP4"].Rows.Clear();
                            }

                            if (myTable.TableName == "ProductionEP3")
                            {
                                ds.Tables["ProductionEP3"].Rows.Clear();
                            }

                            if (myTable.TableName == "Synchronized")
                            {
                                ds.Tables["Synchronized"].Rows.Clear();
                            }

                            if (myTable.TableName == "SynchronizedTotal")
                            {
                                ds.Tables["SynchronizedTotal"].Rows.Clear();
                            }
                        }

                    }
                    catch
                    {
                    }

                    // Read from remote, the source of this walk, into the emptied
                    // ProductionIDAgent table.
                    ds.Merge(cp.ViewData_ProductionIDAgent(AgentFrom, DATABASE_REMOTE));

                    // No production row on remote: only the agent is saved locally, through the
                    // Method2 save.
                    if (ds.Tables["ProductionIDAgent"].Rows.Count == 0)
                    {
                        cp.IIDUser = AgentFrom;
                        cp.DInsertDateTime = Convert.ToDateTime(ds.Tables["SynchronismAgents"].Rows[row]["DateTime"]);
                        // The SynchronismAgents row itself is handed to the save, besides the
                        // agent id and the date.
                        cp.DRChecklist = ds.Tables["SynchronismAgents"].Rows[row];
                        if (cp.SaveNew_OnlyAgent_Synchronism_Method2(DATABASE_LOCAL))
                        {
                            if (!isConnected) return false;

                            // acerta o datetime do registro que esta recebendo o Synchronismo
                            foreach (DataTable myTable in ds.Tables)
                            {
                                if (myTable.TableName == "Synchronized")
                                {
                                    ds.Tables["Synchronized"].Rows.Clear();
                                }
                            }

                            if (cp.UpdateSynchronized(DATABASE_REMOTE, AgentFrom))
                            {
                                bResult = true;
                            }
                            else
                            {
                                iError = 1;
                            }
                        }
                    }
                    else
                    {
                        int iSerialNumber = 0;
                        int iOrder = 0;

                        iSerialNumber = Convert.ToInt32(ds.Tables["ProductionIDAgent"].Rows[0]["NumeroSerie"]);
                        iOrder = Convert.ToInt32(ds.Tables["ProductionIDAgent"].Rows[0]["OrderPR"]);

                        int iTipoEquipamento = 0;
                        iTipoEquipamento = Convert.ToInt32(ds.Tables["ProductionIDAgent"].Rows[0]["TipoEquipamento"]);

                        if (iTipoEquipamento == 14 || iTipoEquipamento == iEQUIPMENT_EP4)
                        {
                            if (!isConnected) return false;

                            // Production
                            ds.Merge(cp.ViewData_ProductionEP4_Synchronism(iSerialNumber, iOrder, DATABASE_REMOTE));

                            // Users
                            DataRow drUser = ds.Tables["Users"].Select("Login = '" + ds.Tables["ProductionEP4"].Rows[0]["Usuario"].ToString().Replace("'", "''") + "'").FirstOrDefault();
                            if (drUser == null) return false;
                            cp.IIDUser = Convert.ToInt32(drUser["IDAgent"]);

                            // Both the checklist table and the agent's SynchronismAgents row go to
                            // the EP4 save.
                            cp.DTChecklist = ds.Tables["ProductionEP4"];
                            // DataRow Synchronism     
                            cp.DRChecklist = ds.Tables["SynchronismAgents"].Rows[row];

                            // Save New Registry
                            if (cp.SaveNewWithEP4_Synchronism_Method2(DATABASE_LOCAL))
                            {
                                if (!isConnected) return false;

                                // acerta o datetime do registro que esta recebendo o Synchronismo
                                foreach (DataTable myTable in ds.Tables)
                                {
                                    if (myTable.TableName == "Synchronized")
                                    {
                                        ds.Tables["Synchronized"].Rows.Clear();
                                    }
                                }

                                if (cp.UpdateSynchronized(DATABASE_REMOTE, AgentFrom))
                                {
                                    bResult = true;
                                }
                                else
                                {
                                    iError = 1;
                                }
                            }
                        }

                        if (iTipoEquipamento == 13 || iTipoEquipamento == iEQUIPMENT_EP3)
                        {
                            if (!isConnected) return false;

                            // Production
                            ds.Merge(cp.ViewData_ProductionEP3_Synchronism(iSerialNumber, iOrder, DATABASE_REMOTE));

                            // Users
                            DataRow drUser = ds.Tables["Users"].Select("Login = '" + ds.Tables["ProductionEP3"].Rows[0]["Usuario"].ToString().Replace("'", "''") + "'").FirstOrDefault();
                            if (drUser == null) return false;
                            cp.IIDUser = Convert.ToInt32(drUser["IDAgent"]);

                            cp.DTChecklist = ds.Tables["ProductionEP3"];
                            // DataRow Synchronism     
                            cp.DRChecklist = ds.Tables["SynchronismAgents"].Rows[row];

                            // Save New Registry
                            if (cp.SaveNewWithEP3_Synchronism_Method2(DATABASE_LOCAL))
                            {
                                if (!isConnected) return false;

                                // acerta o datetime do registro que esta recebendo o Synchronismo
                                foreach (DataTable myTable in ds.Tables)
                                {
                                    if (myTable.TableName == "Synchronized")
                                    {
                                        ds.Tables["Synchronized"].Rows.Clear();
                                    }
                                }

                                if (cp.UpdateSynchronized(DATABASE_REMOTE, AgentFrom))
                                {
                                    bResult = true;
                                }
                                else
                                {
                                    iError = 1;
                                }
                            }
                        }
                    }
                }

                if (Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["AgentType"]) == 3) // Users
                {
                    int AgentFrom = Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["Agent"]);

                    if (!isConnected) return false;

                    try
                    {
                        foreach (DataTable myTable in ds.Tables)
                        {
                            if (myTable.TableName == "UserIDAgent")
                            {
                                ds.Tables["UserIDAgent"].Rows.Clear();
                            }

                            if (myTable.TableName == "Synchronized")
                            {
                                ds.Tables["Synchronized"].Rows.Clear();
                            }

                            if (myTable.TableName == "SynchronizedTotal")
                            {
                                ds.Tables["SynchronizedTotal"].Rows.Clear();
                            }
                        }
                    }
                    catch
                    {
                    }

                    ds.Merge(cp.ViewData_UserIDAgent(AgentFrom, DATABASE_REMOTE));

                    if (!isConnected) return false;

                    // This user branch sets cp.IIDUser to the row's agent id before saving, as the
                    // agent-only path does.
                    cp.IIDUser = AgentFrom;
                    cp.DInsertDateTime = Convert.ToDateTime(ds.Tables["SynchronismAgents"].Rows[row]["DateTime"]);
                    cp.DTUser = ds.Tables["UserIDAgent"];
                    // DataRow Synchronism     
                    cp.DRChecklist = ds.Tables["SynchronismAgents"].Rows[row];
                    // The user save gets the agent id, the date, the user table and the
                    // SynchronismAgents row.
                    if (cp.SaveNewWithUser_Synchronism_Method2(DATABASE_LOCAL))
                    {
                        if (!isConnected) return false;

                        foreach (DataTable myTable in ds.Tables)
                        {
                            if (myTable.TableName == "Synchronized")
                            {
                                ds.Tables["Synchronized"].Rows.Clear();
                            }
                        }

                        if (cp.UpdateSynchronized(DATABASE_REMOTE, AgentFrom))
                        {
                            bResult = true;
                        }
                        else
                        {
                            iError = 1;
                        }
                    }
                }

                row++;
            }
            #endregion

            if (!isConnected)
            {
                return false;
            }
            else
            {
                if (bResult)
                {
                    if (cp.UpdateSynchronizedTotal(DATABASE_LOCAL, dtRemote))
                    {
                        bResult = true;
                        spStartup.Play(); // end of successful synchronism
                    }
                    else
                    {
                        bResult = false;
                        // impossible to update the table [ SynchronizedTotal ]
                        // in local database
                        spBalloon.Play();
                    }
                }

                return bResult;
            }
        }

        /// <summary>
        /// Mirror of MakeSynchronism_From_Remote_To_Local. It reads from local, saves to remote,
        /// marks remote and then local, and finally stamps the remote SynchronizedTotal with the
        /// local date.
        /// </summary>
        private bool MakeSynchronism_From_Local_To_Remote()
        {
            // The rows walked here are those the tick merged from the local side, as it calls the
            // reads with DATABASE_LOCAL in this direction.
            int row = 0;
            #region
            while (row < ds.Tables["SynchronismAgents"].Rows.Count)
            {
                bResult = false;


                if (Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["AgentType"]) == 7) // ID Agent
                {
                    int AgentFrom = Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["Agent"]);

                    if (!isConnected) return false;

                    try
                    {
                        foreach (DataTable myTable in ds.Tables)
                        {
                            if (myTable.TableName == "ProductionIDAgent")
                            {
                                ds.Tables["ProductionIDAgent"].Rows.Clear();
                            }

                            if (myTable.TableName == "ProductionEP4")
                            {
                                ds.Tables["ProductionEP4"].Rows.Clear();
                            }

                            if (myTable.TableName == "ProductionEP3")
                            {
                                ds.Tables["ProductionEP3"].Rows.Clear();
                            }

                            if (myTable.TableName == "Synchronized")
                            {
                                ds.Tables["Synchronized"].Rows.Clear();
                            }

                            if (myTable.TableName == "SynchronizedTotal")
                            {
                                ds.Tables["SynchronizedTotal"].Rows.Clear();
                            }
                        }

                    }
                    catch
                    {
                    }

                    // Production rows come from local, the source of this walk.
                    ds.Merge(cp.ViewData_ProductionIDAgent(AgentFrom, DATABASE_LOCAL));

                    if (ds.Tables["ProductionIDAgent"].Rows.Count == 0)
                    {
                        cp.IIDUser = AgentFrom;
                        cp.DInsertDateTime = Convert.ToDateTime(ds.Tables["SynchronismAgents"].Rows[row]["DateTime"]);
                        // Saved on remote with the agent id and the DateTime of the
                        // SynchronismAgents row.
                        if (cp.SaveNew_OnlyAgent_Synchronism(DATABASE_REMOTE))
                        {
                            if (!isConnected) return false;

                            // acerta o datetime do registro que sera refeito "DATABASE_REMOTE", AgentTypeID = 7
                            if (cp.UpdateSynchronized(DATABASE_REMOTE, AgentFrom))
                            {
                                if (!isConnected) return false;

                                // acerta o datetime do registro que esta recebendo o Synchronismo e, como foi atrelado
                                // ao registro que sera refeito "DATABASE_REMOTE", AgentTypeID = 7
                                foreach (DataTable myTable in ds.Tables)
                                {
                                    if (myTable.TableName == "Synchronized")
                                    {
                                        ds.Tables["Synchronized"].Rows.Clear();
                                    }
                                }

                                // The local side, the source, is marked last, once remote has the
                                // record and its mark.
                                if (cp.UpdateSynchronized(DATABASE_LOCAL, AgentFrom))
                                {
                                    bResult = true;
                                }
                                else
                                {
                                    iError = 1;
                                }
                            }
                            else
                            {
                                iError = 1;
                            }
                        }
                    }
                    else
                    {
                        int iSerialNumber = 0;
                        int iOrder = 0;

                        iSerialNumber = Convert.ToInt32(ds.Tables["ProductionIDAgent"].Rows[0]["NumeroSerie"]);
                        iOrder = Convert.ToInt32(ds.Tables["ProductionIDAgent"].Rows[0]["OrderPR"]);


                        int iTipoEquipamento = 0;
                        iTipoEquipamento = Convert.ToInt32(ds.Tables["ProductionIDAgent"].Rows[0]["TipoEquipamento"]);

                        // Same two codes per path as in the other walks; a type matching neither
                        // leaves the row uncopied.
                        if (iTipoEquipamento == 14 || iTipoEquipamento == iEQUIPMENT_EP4)
                        {
                            if (!isConnected) return false;

                            // Production
                            ds.Merge(cp.ViewData_ProductionEP4_Synchronism(iSerialNumber, iOrder, DATABASE_LOCAL));

                            // Users
                            DataRow drUser = ds.Tables["Users"].Select("Login = '" + ds.Tables["ProductionEP4"].Rows[0]["Usuario"].ToString().Replace("'", "''") + "'").FirstOrDefault();
                            // The login is looked up in the Users table the tick merged; an
                            // unknown one ends the walk with false, so later rows wait for a later
                            // round.
                            if (drUser == null) return false;
                            cp.IIDUser = Convert.ToInt32(drUser["IDAgent"]);

                            cp.DTChecklist = ds.Tables["ProductionEP4"];


                            // Save New Registry
                            if (cp.SaveNewWithEP4_Synchronism(DATABASE_REMOTE))
                            {
                                if (!isConnected) return false;

                                // acerta o datetime do registro que sera refeito "DATABASE_REMOTE", AgentTypeID = 7
                                if (cp.UpdateSynchronized(DATABASE_REMOTE, AgentFrom))
                                {
                                    if (!isConnected) return false;

                                    // acerta o datetime do registro que esta recebendo o Synchronismo e, como foi atrelado
                                    // ao registro que sera refeito "DATABASE_REMOTE", AgentTypeID = 7
                                    foreach (DataTable myTable in ds.Tables)
                                    {
                                        if (myTable.TableName == "Synchronized")
                                        {
                                            ds.Tables["Synchronized"].Rows.Clear();
                                        }
                                    }

                                    if (cp.UpdateSynchronized(DATABASE_LOCAL, AgentFrom))
                                    {
                                        bResult = true;
                                    }
                                    else
                                    {
                                        iError = 1;
                                    }
                                }
                                else
                                {
                                    iError = 1;
                                }
                            }
                        }

                        if (iTipoEquipamento == 13 || iTipoEquipamento == iEQUIPMENT_EP3)
                        {
                            if (!isConnected) return false;

                            // Production
                            ds.Merge(cp.ViewData_ProductionEP3_Synchronism(iSerialNumber, iOrder, DATABASE_LOCAL));

                            // Users
                            DataRow drUser = ds.Tables["Users"].Select("Login = '" + ds.Tables["ProductionEP3"].Rows[0]["Usuario"].ToString().Replace("'", "''") + "'").FirstOrDefault();
                            if (drUser == null) return false;
                            cp.IIDUser = Convert.ToInt32(drUser["IDAgent"]);

                            cp.DTChecklist = ds.Tables["ProductionEP3"];


                            // Save New Registry
                            if (cp.SaveNewWithEP3_Synchronism(DATABASE_REMOTE))
                            {
                                if (!isConnected) return false;

                                if (cp.UpdateSynchronized(DATABASE_REMOTE, AgentFrom))
                                {
                                    if (!isConnected) return false;

                                    foreach (DataTable myTable in ds.Tables)
                                    {
                                        if (myTable.TableName == "Synchronized")
                                        {
                                            ds.Tables["Synchronized"].Rows.Clear();
                                        }
                                    }

                                    if (cp.UpdateSynchronized(DATABASE_LOCAL, AgentFrom))
                                    {
                                        bResult = true;
                                    }
                                    else
                                    {
                                        iError = 1;
                                    }
                                }
                                else
                                {
                                    iError = 1;
                                }
                            }
                        }
                    }
                }

                // A Users row copies the user record read from local.
                if (Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["AgentType"]) == 3) // Users
                {
                    int AgentFrom = Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["Agent"]);

                    if (!isConnected) return false;

                    try
                    {
                        foreach (DataTable myTable in ds.Tables)
                        {
                            if (myTable.TableName == "UserIDAgent")
                            {
                                ds.Tables["UserIDAgent"].Rows.Clear();
                            }

                            if (myTable.TableName == "Synchronized")
                            {
                                ds.Tables["Synchronized"].Rows.Clear();
                            }

                            if (myTable.TableName == "SynchronizedTotal")
                            {
                                ds.Tables["SynchronizedTotal"].Rows.Clear();
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Read from local into the emptied UserIDAgent table.
                    ds.Merge(cp.ViewData_UserIDAgent(AgentFrom, DATABASE_LOCAL));

                    if (!isConnected) return false;

                    cp.IIDUser = AgentFrom;
                    cp.DInsertDateTime = Convert.ToDateTime(ds.Tables["SynchronismAgents"].Rows[row]["DateTime"]);
                    cp.DTUser = ds.Tables["UserIDAgent"];
                    // A failed save leaves bResult false and goes on to the next row without
                    // marking either side.
                    if (cp.SaveNewWithUser_Synchronism(DATABASE_REMOTE))
                    {
                        if (!isConnected) return false;

                        if (cp.UpdateSynchronized(DATABASE_REMOTE, AgentFrom))
                        {
                            if (!isConnected) return false;

                            foreach (DataTable myTable in ds.Tables)
                            {
                                if (myTable.TableName == "Synchronized")
                                {
                                    ds.Tables["Synchronized"].Rows.Clear();
                                }
                            }

                            if (cp.UpdateSynchronized(DATABASE_LOCAL, AgentFrom))
                            {
                                bResult = true;
                            }
                            else
                            {
                                iError = 1;
                            }
                        }
                        else
                        {
                            iError = 1;
                        }
                    }

                }

                row++;
            }
            #endregion

            // A drop seen after the loop returns false even when rows were copied, and the remote
            // total is then not stamped.
            if (!isConnected)
            {
                return false;
            }
            else
            {
                if (bResult)
                {
                    // This stamps the remote SynchronizedTotal with the local date read in the tick.
                    if (cp.UpdateSynchronizedTotal(DATABASE_REMOTE, dtLocal))
                    {
                        bResult = true;
                        spStartup.Play(); // end of successful synchronism
                    }
                    else
                    {
                        bResult = false;
                        // impossible to update the table [ SynchronizedTotal ]
                        // in local database
                        spBalloon.Play();
                    }

                }

                return bResult;
            }
        }

        /// <summary>
        /// Mirror of the Method2 remote-to-local walk. Rows, production data and users are read
        /// from local, each save goes to remote with the SynchronismAgents row attached, and only
        /// the local side, the source, is marked after a save. A successful last row makes it stamp
        /// the remote SynchronizedTotal with the local date read in the tick. It returns false as
        /// soon as the connection flag drops or a checklist login is not found in Users.
        /// </summary>
        private bool MakeSynchronism_From_Local_To_Remote_Method2()
        {
            int row = 0;
            #region
            while (row < ds.Tables["SynchronismAgents"].Rows.Count)
            {
                // Reset for each row; a row with neither AgentType 7 nor 3 ends with it false.
                bResult = false;


                if (Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["AgentType"]) == 7) // ID Agent
                {
                    int AgentFrom = Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["Agent"]);

                    if (!isConnected) return false;

                    try
                    {
                        foreach (DataTable myTable in ds.Tables)
                        {
                            if (myTable.TableName == "ProductionIDAgent")
                            {
                                ds.Tables["ProductionIDAgent"].Rows.Clear();
                            }

                            if (myTable.TableName == "ProductionEP4")
                            {
                                ds.Tables["ProductionEP4"].Rows.Clear();
                            }

                            if (myTable.TableName == "ProductionEP3")
                            {
                                ds.Tables["ProductionEP3"].Rows.Clear();
                            }

                            if (myTable.TableName == "Synchronized")
                            {
                                ds.Tables["Synchronized"].Rows.Clear();
                            }

                            if (myTable.TableName == "SynchronizedTotal")
                            {
                                ds.Tables["SynchronizedTotal"].Rows.Clear();
                            }
                        }

                    }
                    catch
                    {
                    }

                    // Read from local into the emptied ProductionIDAgent table.
                    ds.Merge(cp.ViewData_ProductionIDAgent(AgentFrom, DATABASE_LOCAL));

                    // No production row for this agent on local: only the agent record goes to
                    // remote.
                    if (ds.Tables["ProductionIDAgent"].Rows.Count == 0)
                    {
                        cp.IIDUser = AgentFrom;
                        cp.DInsertDateTime = Convert.ToDateTime(ds.Tables["SynchronismAgents"].Rows[row]["DateTime"]);
                        cp.DRChecklist = ds.Tables["SynchronismAgents"].Rows[row];
                        if (cp.SaveNew_OnlyAgent_Synchronism_Method2(DATABASE_REMOTE))
                        {
                            if (!isConnected) return false;

                            // acerta o datetime do registro que esta recebendo o Synchronismo
                            foreach (DataTable myTable in ds.Tables)
                            {
                                if (myTable.TableName == "Synchronized")
                                {
                                    ds.Tables["Synchronized"].Rows.Clear();
                                }
                            }

                            // Marks the local side once remote has the record; a failed mark sets
                            // iError but leaves the saved record in place.
                            if (cp.UpdateSynchronized(DATABASE_LOCAL, AgentFrom))
                            {
                                bResult = true;
                            }
                            else
                            {
                                iError = 1;
                            }
                        }
                    }

                    else
                    {
                        int iSerialNumber = 0;
                        int iOrder = 0;

                        // Serial number, order and equipment type come from the first production
                        // row only.
                        iSerialNumber = Convert.ToInt32(ds.Tables["ProductionIDAgent"].Rows[0]["NumeroSerie"]);
                        iOrder = Convert.ToInt32(ds.Tables["ProductionIDAgent"].Rows[0]["OrderPR"]);

                        int iTipoEquipamento = 0;
                        iTipoEquipamento = Convert.ToInt32(ds.Tables["ProductionIDAgent"].Rows[0]["TipoEquipamento"]);

                        // Two codes per path, as in the other walks; a type matching neither
                        // leaves the row uncopied and bResult false.
                        if (iTipoEquipamento == 14 || iTipoEquipamento == iEQUIPMENT_EP4)
                        {
                            if (!isConnected) return false;

                            // Production
                            ds.Merge(cp.ViewData_ProductionEP4_Synchronism(iSerialNumber, iOrder, DATABASE_LOCAL));

                            // Users
                            DataRow drUser = ds.Tables["Users"].Select("Login = '" + ds.Tables["ProductionEP4"].Rows[0]["Usuario"].ToString().Replace("'", "''") + "'").FirstOrDefault();
                            // Ends the whole walk, so the rows after this one wait for a later
                            // round.
                            if (drUser == null) return false;
                            cp.IIDUser = Convert.ToInt32(drUser["IDAgent"]);

                            cp.DTChecklist = ds.Tables["ProductionEP4"];
                            // DataRow Synchronism     
                            cp.DRChecklist = ds.Tables["SynchronismAgents"].Rows[row];

                            // Save New Registry
                            if (cp.SaveNewWithEP4_Synchronism_Method2(DATABASE_REMOTE))
                            {
                                if (!isConnected) return false;

                                // acerta o datetime do registro que esta recebendo o Synchronismo
                                foreach (DataTable myTable in ds.Tables)
                                {
                                    if (myTable.TableName == "Synchronized")
                                    {
                                        ds.Tables["Synchronized"].Rows.Clear();
                                    }
                                }

                                // The local mark comes after the remote save and the clearing of
                                // Synchronized.
                                if (cp.UpdateSynchronized(DATABASE_LOCAL, AgentFrom))
                                {
                                    bResult = true;
                                }
                                else
                                {
                                    iError = 1;
                                }
                            }
                        }

                        if (iTipoEquipamento == 13 || iTipoEquipamento == iEQUIPMENT_EP3)
                        {
                            if (!isConnected) return false;

                            // Production
                            ds.Merge(cp.ViewData_ProductionEP3_Synchronism(iSerialNumber, iOrder, DATABASE_LOCAL));

                            // Users
                            DataRow drUser = ds.Tables["Users"].Select("Login = '" + ds.Tables["ProductionEP3"].Rows[0]["Usuario"].ToString().Replace("'", "''") + "'").FirstOrDefault();
                            if (drUser == null) return false;
                            cp.IIDUser = Convert.ToInt32(drUser["IDAgent"]);

                            cp.DTChecklist = ds.Tables["ProductionEP3"];
                            // DataRow Synchronism     
                            cp.DRChecklist = ds.Tables["SynchronismAgents"].Rows[row];

                            // Save New Registry
                            if (cp.SaveNewWithEP3_Synchronism_Method2(DATABASE_REMOTE))
                            {
                                if (!isConnected) return false;

                                // acerta o datetime do registro que esta recebendo o Synchronismo
                                foreach (DataTable myTable in ds.Tables)
                                {
                                    if (myTable.TableName == "Synchronized")
                                    {
                                        ds.Tables["Synchronized"].Rows.Clear();
                                    }
                                }

                                if (cp.UpdateSynchronized(DATABASE_LOCAL, AgentFrom))
                                {
                                    bResult = true;
                                }
                                else
                                {
                                    iError = 1;
                                }
                            }
                        }
                    }
                }

                if (Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["AgentType"]) == 3) // Users
                {
                    int AgentFrom = Convert.ToInt32(ds.Tables["SynchronismAgents"].Rows[row]["Agent"]);

                    if (!isConnected) return false;

                    try
                    {
                        foreach (DataTable myTable in ds.Tables)
                        {
                            if (myTable.TableName == "UserIDAgent")
                            {
                                ds.Tables["UserIDAgent"].Rows.Clear();
                            }

                            if (myTable.TableName == "Synchronized")
                            {
                                ds.Tables["Synchronized"].Rows.Clear();
                            }

                            if (myTable.TableName == "SynchronizedTotal")
                            {
                                ds.Tables["SynchronizedTotal"].Rows.Clear();
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Read from local into the emptied UserIDAgent table.
                    ds.Merge(cp.ViewData_UserIDAgent(AgentFrom, DATABASE_LOCAL));

                    if (!isConnected) return false;

                    cp.IIDUser = AgentFrom;
                    cp.DInsertDateTime = Convert.ToDateTime(ds.Tables["SynchronismAgents"].Rows[row]["DateTime"]);
                    cp.DTUser = ds.Tables["UserIDAgent"];
                    // DataRow Synchronism     
                    cp.DRChecklist = ds.Tables["SynchronismAgents"].Rows[row];
                    // Saved on remote with the agent id, the date, the user table and the
                    // SynchronismAgents row.
                    if (cp.SaveNewWithUser_Synchronism_Method2(DATABASE_REMOTE))
                    {
                        if (!isConnected) return false;

                        foreach (DataTable myTable in ds.Tables)
                        {
                            if (myTable.TableName == "Synchronized")
                            {
                                ds.Tables["Synchronized"].Rows.Clear();
                            }
                        }

                        // As in the other paths, a failed local mark sets iError and leaves this
                        // row's bResult false.
                        if (cp.UpdateSynchronized(DATABASE_LOCAL, AgentFrom))
                        {
                            bResult = true;
                        }
                        else
                        {
                            iError = 1;
                        }
                    }

                }

                row++;
            }
            #endregion

            // Even after copied rows, a drop seen here returns false and skips the remote total.
            if (!isConnected)
            {
                return false;
            }
            else
            {
                if (bResult)
                {
                    // The remote SynchronizedTotal takes the local date.
                    if (cp.UpdateSynchronizedTotal(DATABASE_REMOTE, dtLocal))
                    {
                        bResult = true;
                        spStartup.Play(); // end of successful synchronism
                    }
                    else
                    {
                        bResult = false;
                        // impossible to update the table [ SynchronizedTotal ]
                        // in local database
                        spBalloon.Play();
                    }

                }

                return bResult;
            }
        }

        /// <summary>
        /// Returns dtChecklistOfAll shaped as a 99-column table named Checklist. A table that
        /// already has columns and holds rows is emptied and returned as it is; in every other case
        /// the columns are added below, in a fixed order that MakeUpdateOfTheCheckList relies on by
        /// index.
        /// </summary>
        private DataTable CreateTableChecklistOfAll()
        {
            // previnir erro de duplicação [ table sAgentTypeToSearch ]
            if (dtChecklistOfAll.Columns.Count > 0)
            {
                if (dtChecklistOfAll.Rows.Count > 0)
                {
                    dtChecklistOfAll.Rows.Clear();
                    return dtChecklistOfAll;
                }
            }

            // Column order matters: MakeUpdateOfTheCheckList writes by position, from IDAgent at 0
            // through InsertDateTime at 98.
            dtChecklistOfAll.Columns.Add("IDAgent", typeof(int));
            dtChecklistOfAll.Columns.Add("IDAgentPR", typeof(int));
            dtChecklistOfAll.Columns.Add("NumeroSerie", typeof(int));
            dtChecklistOfAll.Columns.Add("OrderPR", typeof(int));
            dtChecklistOfAll.Columns.Add("DataNascimento", typeof(DateTime));
            dtChecklistOfAll.Columns.Add("DataCalibracao", typeof(DateTime));
            dtChecklistOfAll.Columns.Add("TipoTeste", typeof(int));
            dtChecklistOfAll.Columns.Add("StatusTeste", typeof(string));
            dtChecklistOfAll.Columns.Add("VersaoHardware", typeof(decimal));
            dtChecklistOfAll.Columns.Add("VersaoFirmware", typeof(decimal));
            dtChecklistOfAll.Columns.Add("TipoEquipamento", typeof(int));
            dtChecklistOfAll.Columns.Add("Equipamento", typeof(string));
            dtChecklistOfAll.Columns.Add("TipoProduto", typeof(int));
            dtChecklistOfAll.Columns.Add("Produto", typeof(string));
            dtChecklistOfAll.Columns.Add("NomeUsuario", typeof(string));
            dtChecklistOfAll.Columns.Add("Usuario", typeof(string));
            dtChecklistOfAll.Columns.Add("Active", typeof(int));
            // pr_burning_time is the only Int16 column; UpdateTestAndGaugingData reads it with
            // Convert.ToInt16.
            dtChecklistOfAll.Columns.Add("pr_burning_time", typeof(Int16));
            dtChecklistOfAll.Columns.Add("pr_button1", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_button2", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_button3", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_button4", typeof(byte));

            dtChecklistOfAll.Columns.Add("pr_relay1_na", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_relay2_na", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_relay3_na", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_relay4_na", typeof(byte));

            dtChecklistOfAll.Columns.Add("pr_relay1_nf", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_relay2_nf", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_relay3_nf", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_relay4_nf", typeof(byte));

            dtChecklistOfAll.Columns.Add("pr_current_00ma", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_current_04ma", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_current_10ma", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_current_20ma", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_current_adma", typeof(byte));
            // The output readings are Int32, while the test flags around them are bytes.
            dtChecklistOfAll.Columns.Add("pr_output_00ma", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_output_04ma", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_output_10ma", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_output_20ma", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_output_adma", typeof(Int32));

            dtChecklistOfAll.Columns.Add("pr_sensor1_test000_calibration", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor2_test000_calibration", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor3_test000_calibration", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor4_test000_calibration", typeof(byte));

            dtChecklistOfAll.Columns.Add("pr_sensor1_test200_calibration", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor2_test200_calibration", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor3_test200_calibration", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor4_test200_calibration", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor1_value000_calibration", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor2_value000_calibration", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor3_value000_calibration", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor4_value000_calibration", typeof(Int32));

            dtChecklistOfAll.Columns.Add("pr_sensor1_value200_calibration", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor2_value200_calibration", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor3_value200_calibration", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor4_value200_calibration", typeof(Int32));

            dtChecklistOfAll.Columns.Add("pr_sensor1_test000", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor2_test000", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor3_test000", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor4_test000", typeof(byte));

            dtChecklistOfAll.Columns.Add("pr_sensor1_test070", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor2_test070", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor3_test070", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor4_test070", typeof(byte));

            dtChecklistOfAll.Columns.Add("pr_sensor1_test170", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor2_test170", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor3_test170", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor4_test170", typeof(byte));

            dtChecklistOfAll.Columns.Add("pr_sensor1_test200", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor2_test200", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor3_test200", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor4_test200", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_sensor1_value000", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor2_value000", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor3_value000", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor4_value000", typeof(Int32));

            dtChecklistOfAll.Columns.Add("pr_sensor1_value070", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor2_value070", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor3_value070", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor4_value070", typeof(Int32));

            dtChecklistOfAll.Columns.Add("pr_sensor1_value170", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor2_value170", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor3_value170", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor4_value170", typeof(Int32));

            dtChecklistOfAll.Columns.Add("pr_sensor1_value200", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor2_value200", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor3_value200", typeof(Int32));
            dtChecklistOfAll.Columns.Add("pr_sensor4_value200", typeof(Int32));

            dtChecklistOfAll.Columns.Add("pr_leds_test", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_display0_test", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_display1_test", typeof(byte));
            dtChecklistOfAll.Columns.Add("pr_display2_test", typeof(byte));

            // The four value columns hold text, filled from sValues with no conversion.
            dtChecklistOfAll.Columns.Add("pr_leds_value", typeof(string));
            dtChecklistOfAll.Columns.Add("pr_display0_value", typeof(string));
            dtChecklistOfAll.Columns.Add("pr_display1_value", typeof(string));
            dtChecklistOfAll.Columns.Add("pr_display2_value", typeof(string));

            dtChecklistOfAll.Columns.Add("CodigoProduto", typeof(string));
            dtChecklistOfAll.Columns.Add("RelatorioGravado", typeof(byte));
            // InsertDateTime, index 98, is left empty by MakeUpdateOfTheCheckList.
            dtChecklistOfAll.Columns.Add("InsertDateTime", typeof(DateTime));
            dtChecklistOfAll.TableName = "Checklist";

            return dtChecklistOfAll;

        }

        /// <summary>
        /// Fills the first row of dtChecklistOfAll from a string array and returns true, or false
        /// when any value is missing, fails to convert or does not fit its column. sValues needs at
        /// least 89 items: 0 to 8 fill the header columns, and 9 to 88 fill columns 17 to 96
        /// through the offset i - 8.
        /// </summary>
        private bool MakeUpdateOfTheCheckList(string[] sValues)
        {
            bool ReturnIt = false;

            // Mapping of the header values: 0 serial number, 1 and 2 the two dates, 3 and 4 the
            // hardware and firmware versions, 5 equipment type, 6 product type, 7 user, 8 test
            // type.
            int Count = sValues.Length;

            try
            {
                // The new row starts with IDAgent 0 and is written through Rows[0], so the table
                // is expected to be empty, as CreateTableChecklistOfAll leaves it. On false, the
                // row stays in the table with the columns set so far.
                dtChecklistOfAll.Rows.Add(0);

                // The index starts at 1 since column 0 was set by Rows.Add(0); v is the column
                // count, 99. Sample: sValues[3] = "105" gives VersaoHardware 1.05, and column 17
                // takes sValues[9]. A value such as 300 for a byte column makes the assignment
                // throw, and the method returns false.
                for (int v = dtChecklistOfAll.Columns.Count, i = 1; i < v; i++)
                {
                    // 0.IDAgent
                    if (i == 0 || i == 1 || i == 3 || i == 16 || i == 97) dtChecklistOfAll.Rows[0][i] = 0;

                    // 2.NumeroSerie
                    if (i == 2) dtChecklistOfAll.Rows[0][i] = Convert.ToInt32(sValues[0]);

                    // 4.DataNascimento
                    if (i == 4) dtChecklistOfAll.Rows[0][i] = Convert.ToDateTime(sValues[1]);

                    // 5.DataCalibracao
                    if (i == 5) dtChecklistOfAll.Rows[0][i] = Convert.ToDateTime(sValues[2]);

                    // 6.TipoTeste
                    if (i == 6) dtChecklistOfAll.Rows[0][i] = Convert.ToInt32(sValues[8]);

                    // 7.StatusTeste
                    if (i == 7 || i == 11 || i == 13 || i == 15) dtChecklistOfAll.Rows[0][i] = "";

                    // 8.VersaoHardware
                    if (i == 8) dtChecklistOfAll.Rows[0][i] = (Convert.ToDecimal(sValues[3]) / 100);

                    // 9.VersaoFirmware
                    if (i == 9) dtChecklistOfAll.Rows[0][i] = (Convert.ToDecimal(sValues[4]) / 100);

                    // 10.TipoEquipamento
                    if (i == 10) dtChecklistOfAll.Rows[0][i] = Convert.ToInt32(sValues[5]);

                    // 12.TipoProduto
                    if (i == 12) dtChecklistOfAll.Rows[0][i] = Convert.ToInt32(sValues[6]);

                    // 14.NomeUsuario
                    if (i == 14) dtChecklistOfAll.Rows[0][i] = Convert.ToInt32(sValues[7]).ToString();

                    // 17.pr_burning_time - > 91.pr_display2_test
                    if (i >= 17 && i <= 91) dtChecklistOfAll.Rows[0][i] = Convert.ToInt32(sValues[i - 8]);

                    // 92.pr_leds_value - > 96.CodigoProduto
                    if (i >= 92 && i <= 96) dtChecklistOfAll.Rows[0][i] = sValues[i - 8].ToString();
                }

                ReturnIt = true;
            }
            catch (Exception)
            {
                // a tabela [ ChecklistOfAll ] não pode ser preenchida
                ReturnIt = false;
            }

            return ReturnIt;

        }

        /// <summary>
        /// Combines the test flags of the first checklist row into iResultOfAll, with the codes
        /// given in the comment below. It walks 46 columns in list order, counting zeros, and stops
        /// at the first 2; iResultOfAll keeps the last value read. A DBNull value or an empty table
        /// throws to the caller, as there is no catch here.
        /// </summary>
        private void UpdateTestAndGaugingData()
        {
            // result of all test
            // 0 = fail, 1-passo, 2-em-teste, 3-stand-by

            List<string> DataCheckList = new List<string>();
            DataCheckList.Clear();
            // pr_burning_time is read first, like a flag: a 0 there counts as a fail and a 2 stops
            // the walk.
            DataCheckList.Add("pr_burning_time");
            DataCheckList.Add("pr_button1");
            DataCheckList.Add("pr_button2");
            DataCheckList.Add("pr_button3");
            DataCheckList.Add("pr_button4");
            DataCheckList.Add("pr_relay1_na");
            DataCheckList.Add("pr_relay2_na");
            DataCheckList.Add("pr_relay3_na");
            DataCheckList.Add("pr_relay4_na");
            DataCheckList.Add("pr_relay1_nf");
            DataCheckList.Add("pr_relay2_nf");
            DataCheckList.Add("pr_relay3_nf");
            DataCheckList.Add("pr_relay4_nf");
            DataCheckList.Add("pr_current_00ma");
            DataCheckList.Add("pr_current_04ma");
            DataCheckList.Add("pr_current_10ma");
            DataCheckList.Add("pr_current_20ma");
            DataCheckList.Add("pr_current_adma");
            DataCheckList.Add("pr_sensor1_test000_calibration");
            DataCheckList.Add("pr_sensor2_test000_calibration");
            DataCheckList.Add("pr_sensor3_test000_calibration");
            DataCheckList.Add("pr_sensor4_test000_calibration");
            DataCheckList.Add("pr_sensor1_test200_calibration");
            DataCheckList.Add("pr_sensor2_test200_calibration");
            DataCheckList.Add("pr_sensor3_test200_calibration");
            DataCheckList.Add("pr_sensor4_test200_calibration");
            DataCheckList.Add("pr_sensor1_test000");
            DataCheckList.Add("pr_sensor2_test000");
            DataCheckList.Add("pr_sensor3_test000");
            DataCheckList.Add("pr_sensor4_test000");
            DataCheckList.Add("pr_sensor1_test070");
            DataCheckList.Add("pr_sensor2_test070");
            DataCheckList.Add("pr_sensor3_test070");
            DataCheckList.Add("pr_sensor4_test070");
            DataCheckList.Add("pr_sensor1_test170");
            DataCheckList.Add("pr_sensor2_test170");
            DataCheckList.Add("pr_sensor3_test170");
            DataCheckList.Add("pr_sensor4_test170");
            DataCheckList.Add("pr_sensor1_test200");
            DataCheckList.Add("pr_sensor2_test200");
            DataCheckList.Add("pr_sensor3_test200");
            DataCheckList.Add("pr_sensor4_test200");
            DataCheckList.Add("pr_leds_test");
            DataCheckList.Add("pr_display0_test");
            DataCheckList.Add("pr_display1_test");
            DataCheckList.Add("pr_display2_test");
            int iFailCount = 0;
            // Sample: burning time 1500, button1 at 0 and every other flag 1. The fail count ends
            // at 1 and the last value read is 1, so the rule after the loop gives 1, as 1500 >=
            // 1440; with a burning time of 600 it gives 3. With no zeros the result stays 1, and
            // if the last flag read is itself 0 the result is 0.
            for (int i = 0; i < DataCheckList.Count; i++)
            {
                iResultOfAll = Convert.ToInt16(dtChecklistOfAll.Rows[0][DataCheckList[i]]);
                // A 2, in test, ends the walk at once; iResultOfAll stays 2 and the fail count
                // covers only the columns before it.
                if (iResultOfAll == 2) { break; }
                if (iResultOfAll == 0) iFailCount++;
            }

            // burning time [=00h] ou [<24h]
            if (iResultOfAll == 1 && iFailCount > 0) iResultOfAll = Convert.ToInt16(dtChecklistOfAll.Rows[0]["pr_burning_time"]) >= 1440 ? 1 : 3;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // The worker is stopped first: it posts to this window through BeginInvoke, which
            // throws once the window's handle is gone, and as a foreground thread it would keep
            // the process alive after Close.
            CommandThreading_StopSecondLine();

            // Stopping the timer keeps a tick from starting a round while the window closes.
            myTimer.Stop();

            this.Close();
        }

        /// <summary>
        /// SelectedItem is null when nothing is selected, and the dynamic read of Value then
        /// throws; Load selects the first item before any tick calls this.
        /// </summary>
        private void cmbScanTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The deadline is set the chosen interval ahead. "5000" gives now + 5 s, and "240000"
            // gives now + 4 min. Both the tick and the worker thread act only after the clock
            // passes it, so the period is the value shown in the list.
            dtNextScan = DateTime.Now.AddMilliseconds(Convert.ToInt32(((dynamic)cmbScanTime.SelectedItem).Value));
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            // Hidden as well as minimized, so the window leaves the taskbar and is reached only
            // through the tray icon.
            WindowState = FormWindowState.Minimized;
            this.Visible = false;
            // Windows raises Resize as the window minimizes, which brings the tray icon back; Mono
            // does not, so the icon is brought back here too.
            myNotifyIcon.Visible = true;
        }

        private void btnPath_Click(object sender, EventArgs e)
        {
            // The dialog opens at the folder currently shown.
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();

            folderDialog.SelectedPath = txtPath.Text;

            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                // Only a different folder is saved, so a file name typed into txtTargetFile is
                // stored only along with a folder change.
                if (folderDialog.SelectedPath != txtPath.Text)
                {
                    txtPath.Text = folderDialog.SelectedPath;
                    // Stored in the same folder-backslash-file shape that FormNotifyIcon_Load
                    // splits: D:\Out with out.txt gives D:\Out\out.txt.
                    cm.saveRegistry("PathUpload", txtPath.Text + "\\" + txtTargetFile.Text);
                }
            }
        }

        private void miLogin_Click(object sender, EventArgs e)
        {
            // 1st. Login box screen
            FormLogin2 f = new FormLogin2();
            // ShowDialog blocks until the login form closes; its DialogResult decides what
            // follows.
            f.ShowDialog();

            if (f.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // 2nd. Login Form screen 
                Cursor.Current = Cursors.WaitCursor;

                // The dialog's IIDAgent is stored as IIDUser.
                IIDUser = f.IIDAgent;
                SLogin = f.SLogin;
                SFullName = f.SFullName;
                IPrivilegeDB = f.IPrivilegeDB;
                IPrivilegeFE = f.IPrivilegeFE;
                IsLogged = f.IsLogged;

                // The upload controls unlock only when the stored Host value starts with the fixed
                // prefix. Otherwise the login values are kept, but the menu and the controls stay
                // locked.
                if (cm.readRegistry("Host").StartsWith("server=db1.example"))
                {
                    spSuccess.Play();

                    miLogin.Enabled = false;
                    miLogout.Enabled = true;
                    btnPath.Enabled = true;
                    txtPath.Enabled = true;
                    txtTargetFile.Enabled = true;
                }
            }
        }

        private void miLogout_Click(object sender, EventArgs e)
        {
            // Logging out only locks the controls again; the login fields and IsLogged keep their
            // values.
            miLogin.Enabled = true;
            miLogout.Enabled = false;
            btnPath.Enabled = false;
            txtPath.Enabled = false;
            txtTargetFile.Enabled = false;
        }

        private void miAbout_Click(object sender, EventArgs e)
        {
            FormAboutBox formAboutBox = new FormAboutBox();
            formAboutBox.ShowDialog();
        }
    }
}
