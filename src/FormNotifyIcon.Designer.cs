namespace appConnection_ralleTor
{
    partial class FormNotifyIcon
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNotifyIcon));
            this.myNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.myTimer = new System.Windows.Forms.Timer(this.components);
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnMinimize = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblScanTime = new System.Windows.Forms.Label();
            this.cmbScanTime = new System.Windows.Forms.ComboBox();
            this.pnlPathFile = new System.Windows.Forms.Panel();
            this.btnPath = new System.Windows.Forms.Button();
            this.txtTargetFile = new System.Windows.Forms.TextBox();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblPath = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.miFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.miLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.miLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslblCompanyVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssLabelTimer = new System.Windows.Forms.ToolStripStatusLabel();
            this.rtxHistoric = new System.Windows.Forms.RichTextBox();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlPathFile.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myNotifyIcon
            // 
            this.myNotifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            resources.ApplyResources(this.myNotifyIcon, "myNotifyIcon");
            this.myNotifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.myNotifyIcon_MouseDoubleClick);
            // 
            // myTimer
            // 
            this.myTimer.Tick += new System.EventHandler(this.myTimer_Tick);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(41, 57, 85);
            this.pnlTop.Controls.Add(this.btnMinimize);
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Controls.Add(this.picIcon);
            this.pnlTop.Controls.Add(this.btnExit);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // btnMinimize
            // 
            this.btnMinimize.BackColor = System.Drawing.Color.DarkRed;
            resources.ApplyResources(this.btnMinimize, "btnMinimize");
            this.btnMinimize.FlatAppearance.BorderSize = 0;
            this.btnMinimize.FlatAppearance.MouseDownBackColor = System.Drawing.Color.IndianRed;
            this.btnMinimize.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            this.btnMinimize.ForeColor = System.Drawing.Color.White;
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.UseVisualStyleBackColor = false;
            this.btnMinimize.Click += new System.EventHandler(this.btnMinimize_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            // 
            // picIcon
            // 
            this.picIcon.Image = global::appConnection_ralleTor.Properties.Resources.Electron32x32;
            resources.ApplyResources(this.picIcon, "picIcon");
            this.picIcon.Name = "picIcon";
            this.picIcon.TabStop = false;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.DarkRed;
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.IndianRed;
            this.btnExit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            this.btnExit.ForeColor = System.Drawing.Color.White;
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblScanTime
            // 
            resources.ApplyResources(this.lblScanTime, "lblScanTime");
            this.lblScanTime.Name = "lblScanTime";
            // 
            // cmbScanTime
            // 
            this.cmbScanTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScanTime.FormattingEnabled = true;
            resources.ApplyResources(this.cmbScanTime, "cmbScanTime");
            this.cmbScanTime.Name = "cmbScanTime";
            this.cmbScanTime.SelectedIndexChanged += new System.EventHandler(this.cmbScanTime_SelectedIndexChanged);
            // 
            // pnlPathFile
            // 
            this.pnlPathFile.BackColor = System.Drawing.Color.Silver;
            this.pnlPathFile.Controls.Add(this.cmbScanTime);
            this.pnlPathFile.Controls.Add(this.btnPath);
            this.pnlPathFile.Controls.Add(this.lblScanTime);
            this.pnlPathFile.Controls.Add(this.txtTargetFile);
            this.pnlPathFile.Controls.Add(this.txtPath);
            this.pnlPathFile.Controls.Add(this.label2);
            this.pnlPathFile.Controls.Add(this.lblPath);
            resources.ApplyResources(this.pnlPathFile, "pnlPathFile");
            this.pnlPathFile.Name = "pnlPathFile";
            // 
            // btnPath
            // 
            resources.ApplyResources(this.btnPath, "btnPath");
            this.btnPath.Name = "btnPath";
            this.btnPath.UseVisualStyleBackColor = true;
            this.btnPath.Click += new System.EventHandler(this.btnPath_Click);
            // 
            // txtTargetFile
            // 
            resources.ApplyResources(this.txtTargetFile, "txtTargetFile");
            this.txtTargetFile.Name = "txtTargetFile";
            // 
            // txtPath
            // 
            resources.ApplyResources(this.txtPath, "txtPath");
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblPath
            // 
            resources.ApplyResources(this.lblPath, "lblPath");
            this.lblPath.Name = "lblPath";
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFiles,
            this.miAbout});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // miFiles
            // 
            this.miFiles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLogin,
            this.miLogout});
            this.miFiles.Name = "miFiles";
            resources.ApplyResources(this.miFiles, "miFiles");
            // 
            // miLogin
            // 
            this.miLogin.Name = "miLogin";
            resources.ApplyResources(this.miLogin, "miLogin");
            this.miLogin.Click += new System.EventHandler(this.miLogin_Click);
            // 
            // miLogout
            // 
            this.miLogout.Name = "miLogout";
            resources.ApplyResources(this.miLogout, "miLogout");
            this.miLogout.Click += new System.EventHandler(this.miLogout_Click);
            // 
            // miAbout
            // 
            this.miAbout.Name = "miAbout";
            resources.ApplyResources(this.miAbout, "miAbout");
            this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(41, 57, 85);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslblCompanyVersion,
            this.tssLabelTimer});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // tsslblCompanyVersion
            // 
            resources.ApplyResources(this.tsslblCompanyVersion, "tsslblCompanyVersion");
            this.tsslblCompanyVersion.ForeColor = System.Drawing.Color.White;
            this.tsslblCompanyVersion.Name = "tsslblCompanyVersion";
            // 
            // tssLabelTimer
            // 
            resources.ApplyResources(this.tssLabelTimer, "tssLabelTimer");
            this.tssLabelTimer.ForeColor = System.Drawing.Color.White;
            this.tssLabelTimer.Name = "tssLabelTimer";
            this.tssLabelTimer.Spring = true;
            this.tssLabelTimer.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            // 
            // rtxHistoric
            // 
            this.rtxHistoric.BackColor = System.Drawing.Color.FromArgb(46, 51, 57);
            this.rtxHistoric.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtxHistoric, "rtxHistoric");
            this.rtxHistoric.Name = "rtxHistoric";
            this.rtxHistoric.ReadOnly = true;
            // 
            // FormNotifyIcon
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(46, 51, 57);
            this.Controls.Add(this.rtxHistoric);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pnlPathFile);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormNotifyIcon";
            this.Load += new System.EventHandler(this.FormNotifyIcon_Load);
            this.Shown += new System.EventHandler(this.FormNotifyIcon_Shown);
            this.Resize += new System.EventHandler(this.FormNotifyIcon_Resize);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlPathFile.ResumeLayout(false);
            this.pnlPathFile.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NotifyIcon myNotifyIcon;
        private System.Windows.Forms.Timer myTimer;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblScanTime;
        private System.Windows.Forms.ComboBox cmbScanTime;
        private System.Windows.Forms.Button btnMinimize;
        private System.Windows.Forms.Panel pnlPathFile;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miFiles;
        private System.Windows.Forms.ToolStripMenuItem miLogin;
        private System.Windows.Forms.ToolStripMenuItem miLogout;
        private System.Windows.Forms.ToolStripMenuItem miAbout;
        private System.Windows.Forms.Button btnPath;
        private System.Windows.Forms.TextBox txtTargetFile;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslblCompanyVersion;
        private System.Windows.Forms.ToolStripStatusLabel tssLabelTimer;
        private System.Windows.Forms.RichTextBox rtxHistoric;
    }
}
