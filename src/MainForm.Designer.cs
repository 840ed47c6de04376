namespace lorvimex
{
    partial class MainForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miSession = new System.Windows.Forms.ToolStripMenuItem();
            this.miLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.miLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.miAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.miCreateAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.miEditAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miChangePassword = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.miAccountRecovery = new System.Windows.Forms.ToolStripMenuItem();
            this.miMyObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.miCompPers = new System.Windows.Forms.ToolStripMenuItem();
            this.miWorldMsgs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.miSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseViews = new System.Windows.Forms.ToolStripMenuItem();
            this.miWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3});
            this.statusStrip1.Location = new System.Drawing.Point(0, 551);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(992, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(57, 17);
            this.toolStripStatusLabel1.Text = "Database";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel2.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(48, 17);
            this.toolStripStatusLabel2.Text = "No user";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miSession,
            this.miAccount,
            this.miMyObjects,
            this.miWindow,
            this.miHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.MdiWindowListItem = this.miWindow;
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(992, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miExit});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(35, 20);
            this.miFile.Text = "File";
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.Size = new System.Drawing.Size(92, 22);
            this.miExit.Text = "Exit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // miSession
            // 
            this.miSession.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLogin,
            this.miLogout});
            this.miSession.Name = "miSession";
            this.miSession.Size = new System.Drawing.Size(55, 20);
            this.miSession.Text = "Session";
            // 
            // miLogin
            // 
            this.miLogin.Name = "miLogin";
            this.miLogin.Size = new System.Drawing.Size(110, 22);
            this.miLogin.Text = "Log in";
            this.miLogin.Click += new System.EventHandler(this.miLogin_Click);
            // 
            // miLogout
            // 
            this.miLogout.Name = "miLogout";
            this.miLogout.Size = new System.Drawing.Size(110, 22);
            this.miLogout.Text = "Log out";
            this.miLogout.Click += new System.EventHandler(this.miLogout_Click);
            // 
            // miAccount
            // 
            this.miAccount.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCreateAccount,
            this.miEditAccount,
            this.toolStripMenuItem1,
            this.miChangePassword,
            this.toolStripMenuItem2,
            this.miAccountRecovery});
            this.miAccount.Name = "miAccount";
            this.miAccount.Size = new System.Drawing.Size(58, 20);
            this.miAccount.Text = "Account";
            // 
            // miCreateAccount
            // 
            this.miCreateAccount.Name = "miCreateAccount";
            this.miCreateAccount.Size = new System.Drawing.Size(160, 22);
            this.miCreateAccount.Text = "Create account";
            this.miCreateAccount.Click += new System.EventHandler(this.miCreateAccount_Click);
            // 
            // miEditAccount
            // 
            this.miEditAccount.Enabled = false;
            this.miEditAccount.Name = "miEditAccount";
            this.miEditAccount.Size = new System.Drawing.Size(160, 22);
            this.miEditAccount.Text = "Edit account";
            this.miEditAccount.Click += new System.EventHandler(this.miEditAccount_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(157, 6);
            // 
            // miChangePassword
            // 
            this.miChangePassword.Enabled = false;
            this.miChangePassword.Name = "miChangePassword";
            this.miChangePassword.Size = new System.Drawing.Size(160, 22);
            this.miChangePassword.Text = "Change password";
            this.miChangePassword.Click += new System.EventHandler(this.miChangePassword_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(157, 6);
            // 
            // miAccountRecovery
            // 
            this.miAccountRecovery.Name = "miAccountRecovery";
            this.miAccountRecovery.Size = new System.Drawing.Size(160, 22);
            this.miAccountRecovery.Text = "Account recovery";
            this.miAccountRecovery.Click += new System.EventHandler(this.miAccountRecovery_Click);
            // 
            // miMyObjects
            // 
            this.miMyObjects.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCompPers,
            this.miWorldMsgs,
            this.toolStripMenuItem3,
            this.miSearch,
            this.miBrowseViews});
            this.miMyObjects.Name = "miMyObjects";
            this.miMyObjects.Size = new System.Drawing.Size(71, 20);
            this.miMyObjects.Text = "My objects";
            // 
            // miCompPers
            // 
            this.miCompPers.Enabled = false;
            this.miCompPers.Name = "miCompPers";
            this.miCompPers.Size = new System.Drawing.Size(177, 22);
            this.miCompPers.Text = "Companies && Persons";
            this.miCompPers.Click += new System.EventHandler(this.miCompPers_Click);
            // 
            // miWorldMsgs
            // 
            this.miWorldMsgs.Enabled = false;
            this.miWorldMsgs.Name = "miWorldMsgs";
            this.miWorldMsgs.Size = new System.Drawing.Size(177, 22);
            this.miWorldMsgs.Text = "World Messages";
            this.miWorldMsgs.Click += new System.EventHandler(this.miWorldMsgs_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(174, 6);
            // 
            // miSearch
            // 
            this.miSearch.Enabled = false;
            this.miSearch.Name = "miSearch";
            this.miSearch.Size = new System.Drawing.Size(177, 22);
            this.miSearch.Text = "Search";
            this.miSearch.Click += new System.EventHandler(this.miSearch_Click);
            // 
            // miBrowseViews
            // 
            this.miBrowseViews.Enabled = false;
            this.miBrowseViews.Name = "miBrowseViews";
            this.miBrowseViews.Size = new System.Drawing.Size(177, 22);
            this.miBrowseViews.Text = "Browse views";
            this.miBrowseViews.Click += new System.EventHandler(this.miBrowseViews_Click);
            // 
            // miWindow
            // 
            this.miWindow.Name = "miWindow";
            this.miWindow.Size = new System.Drawing.Size(57, 20);
            this.miWindow.Text = "Window";
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAbout});
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size(40, 20);
            this.miHelp.Text = "Help";
            // 
            // miAbout
            // 
            this.miAbout.Name = "miAbout";
            this.miAbout.Size = new System.Drawing.Size(167, 22);
            this.miAbout.Text = "About data-katalog";
            this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel3.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(41, 17);
            this.toolStripStatusLabel3.Text = "users:";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 573);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "data-katalog 0.1 ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStripMenuItem miHelp;
        private System.Windows.Forms.ToolStripMenuItem miAbout;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripMenuItem miSession;
        private System.Windows.Forms.ToolStripMenuItem miLogin;
        private System.Windows.Forms.ToolStripMenuItem miLogout;
        private System.Windows.Forms.ToolStripMenuItem miAccount;
        private System.Windows.Forms.ToolStripMenuItem miCreateAccount;
        private System.Windows.Forms.ToolStripMenuItem miEditAccount;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miChangePassword;
        private System.Windows.Forms.ToolStripMenuItem miAccountRecovery;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem miMyObjects;
        private System.Windows.Forms.ToolStripMenuItem miCompPers;
        private System.Windows.Forms.ToolStripMenuItem miWindow;
        private System.Windows.Forms.ToolStripMenuItem miWorldMsgs;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem miSearch;
        private System.Windows.Forms.ToolStripMenuItem miBrowseViews;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
    }
}
