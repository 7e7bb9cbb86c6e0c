namespace RemoteSignerKSPConfig
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.grpCertificateInfo = new System.Windows.Forms.GroupBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.cmbCertificates = new System.Windows.Forms.ComboBox();
            this.btnViewCertificate = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.pgCertificate = new System.Windows.Forms.PropertyGrid();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.lblAccountInfo = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPasswordTitle = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblEmailTitle = new System.Windows.Forms.Label();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.statusNotLoggedIn = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLoggingIn = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusReadingCertificates = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusReadingCertificate = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusReady = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusInstallingCertificate = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLoggingOut = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.programToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sessionTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readInstalledCertificateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.btnOptionsSave = new System.Windows.Forms.Button();
            this.chkSaveLogin = new System.Windows.Forms.CheckBox();
            this.grpCertificateInfo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpCertificateInfo
            // 
            this.grpCertificateInfo.Controls.Add(this.btnRefresh);
            this.grpCertificateInfo.Controls.Add(this.cmbCertificates);
            this.grpCertificateInfo.Controls.Add(this.btnViewCertificate);
            this.grpCertificateInfo.Controls.Add(this.btnRegister);
            this.grpCertificateInfo.Controls.Add(this.pgCertificate);
            resources.ApplyResources(this.grpCertificateInfo, "grpCertificateInfo");
            this.grpCertificateInfo.Name = "grpCertificateInfo";
            this.grpCertificateInfo.TabStop = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::RemoteSignerKSPConfig.Properties.Resources.refresh_24;
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // cmbCertificates
            // 
            this.cmbCertificates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbCertificates, "cmbCertificates");
            this.cmbCertificates.FormattingEnabled = true;
            this.cmbCertificates.Name = "cmbCertificates";
            this.cmbCertificates.SelectedIndexChanged += new System.EventHandler(this.cmbCertificates_SelectedIndexChanged);
            // 
            // btnViewCertificate
            // 
            resources.ApplyResources(this.btnViewCertificate, "btnViewCertificate");
            this.btnViewCertificate.Name = "btnViewCertificate";
            this.btnViewCertificate.UseVisualStyleBackColor = true;
            this.btnViewCertificate.Click += new System.EventHandler(this.btnViewCertificate_Click);
            // 
            // btnRegister
            // 
            resources.ApplyResources(this.btnRegister, "btnRegister");
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // pgCertificate
            // 
            resources.ApplyResources(this.pgCertificate, "pgCertificate");
            this.pgCertificate.Name = "pgCertificate";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnLogin);
            this.groupBox1.Controls.Add(this.lblAccountInfo);
            this.groupBox1.Controls.Add(this.txtPassword);
            this.groupBox1.Controls.Add(this.lblPasswordTitle);
            this.groupBox1.Controls.Add(this.txtEmail);
            this.groupBox1.Controls.Add(this.lblEmailTitle);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnLogin
            // 
            resources.ApplyResources(this.btnLogin, "btnLogin");
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // lblAccountInfo
            // 
            resources.ApplyResources(this.lblAccountInfo, "lblAccountInfo");
            this.lblAccountInfo.ForeColor = System.Drawing.Color.Blue;
            this.lblAccountInfo.Name = "lblAccountInfo";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyUp);
            // 
            // lblPasswordTitle
            // 
            resources.ApplyResources(this.lblPasswordTitle, "lblPasswordTitle");
            this.lblPasswordTitle.Name = "lblPasswordTitle";
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
            // 
            // lblEmailTitle
            // 
            resources.ApplyResources(this.lblEmailTitle, "lblEmailTitle");
            this.lblEmailTitle.Name = "lblEmailTitle";
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusNotLoggedIn,
            this.statusLoggingIn,
            this.statusReadingCertificates,
            this.statusReadingCertificate,
            this.statusReady,
            this.statusInstallingCertificate,
            this.statusLoggingOut});
            resources.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.Name = "statusBar";
            this.statusBar.SizingGrip = false;
            // 
            // statusNotLoggedIn
            // 
            this.statusNotLoggedIn.Name = "statusNotLoggedIn";
            resources.ApplyResources(this.statusNotLoggedIn, "statusNotLoggedIn");
            // 
            // statusLoggingIn
            // 
            this.statusLoggingIn.Name = "statusLoggingIn";
            resources.ApplyResources(this.statusLoggingIn, "statusLoggingIn");
            // 
            // statusReadingCertificates
            // 
            this.statusReadingCertificates.Name = "statusReadingCertificates";
            resources.ApplyResources(this.statusReadingCertificates, "statusReadingCertificates");
            // 
            // statusReadingCertificate
            // 
            this.statusReadingCertificate.Name = "statusReadingCertificate";
            resources.ApplyResources(this.statusReadingCertificate, "statusReadingCertificate");
            // 
            // statusReady
            // 
            this.statusReady.Name = "statusReady";
            resources.ApplyResources(this.statusReady, "statusReady");
            // 
            // statusInstallingCertificate
            // 
            this.statusInstallingCertificate.Name = "statusInstallingCertificate";
            resources.ApplyResources(this.statusInstallingCertificate, "statusInstallingCertificate");
            // 
            // statusLoggingOut
            // 
            this.statusLoggingOut.Name = "statusLoggingOut";
            resources.ApplyResources(this.statusLoggingOut, "statusLoggingOut");
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.programToolStripMenuItem,
            this.debugToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // programToolStripMenuItem
            // 
            this.programToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripMenuItem});
            this.programToolStripMenuItem.Name = "programToolStripMenuItem";
            resources.ApplyResources(this.programToolStripMenuItem, "programToolStripMenuItem");
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Image = global::RemoteSignerKSPConfig.Properties.Resources.exit_24;
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem,
            this.signTestToolStripMenuItem,
            this.sessionTestToolStripMenuItem,
            this.readInstalledCertificateToolStripMenuItem});
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            resources.ApplyResources(this.debugToolStripMenuItem, "debugToolStripMenuItem");
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // signTestToolStripMenuItem
            // 
            this.signTestToolStripMenuItem.Name = "signTestToolStripMenuItem";
            resources.ApplyResources(this.signTestToolStripMenuItem, "signTestToolStripMenuItem");
            this.signTestToolStripMenuItem.Click += new System.EventHandler(this.signTestToolStripMenuItem_Click);
            // 
            // sessionTestToolStripMenuItem
            // 
            this.sessionTestToolStripMenuItem.Name = "sessionTestToolStripMenuItem";
            resources.ApplyResources(this.sessionTestToolStripMenuItem, "sessionTestToolStripMenuItem");
            this.sessionTestToolStripMenuItem.Click += new System.EventHandler(this.sessionTestToolStripMenuItem_Click);
            // 
            // readInstalledCertificateToolStripMenuItem
            // 
            this.readInstalledCertificateToolStripMenuItem.Name = "readInstalledCertificateToolStripMenuItem";
            resources.ApplyResources(this.readInstalledCertificateToolStripMenuItem, "readInstalledCertificateToolStripMenuItem");
            this.readInstalledCertificateToolStripMenuItem.Click += new System.EventHandler(this.readInstalledCertificateToolStripMenuItem_Click);
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.btnOptionsSave);
            this.grpOptions.Controls.Add(this.chkSaveLogin);
            resources.ApplyResources(this.grpOptions, "grpOptions");
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.TabStop = false;
            // 
            // btnOptionsSave
            // 
            resources.ApplyResources(this.btnOptionsSave, "btnOptionsSave");
            this.btnOptionsSave.Name = "btnOptionsSave";
            this.btnOptionsSave.UseVisualStyleBackColor = true;
            this.btnOptionsSave.Click += new System.EventHandler(this.btnOptionsSave_Click);
            // 
            // chkSaveLogin
            // 
            resources.ApplyResources(this.chkSaveLogin, "chkSaveLogin");
            this.chkSaveLogin.Name = "chkSaveLogin";
            this.chkSaveLogin.UseVisualStyleBackColor = true;
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.grpCertificateInfo);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.Activated += new System.EventHandler(this.FormMain_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.grpCertificateInfo.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnViewCertificate;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.PropertyGrid pgCertificate;
        private System.Windows.Forms.GroupBox grpCertificateInfo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Label lblAccountInfo;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPasswordTitle;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblEmailTitle;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ComboBox cmbCertificates;
        private System.Windows.Forms.ToolStripStatusLabel statusNotLoggedIn;
        private System.Windows.Forms.ToolStripStatusLabel statusLoggingIn;
        private System.Windows.Forms.ToolStripStatusLabel statusReadingCertificates;
        private System.Windows.Forms.ToolStripStatusLabel statusReadingCertificate;
        private System.Windows.Forms.ToolStripStatusLabel statusReady;
        private System.Windows.Forms.ToolStripStatusLabel statusInstallingCertificate;
        private System.Windows.Forms.ToolStripStatusLabel statusLoggingOut;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem programToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sessionTestToolStripMenuItem;
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.Button btnOptionsSave;
        private System.Windows.Forms.CheckBox chkSaveLogin;
        private System.Windows.Forms.ToolStripMenuItem readInstalledCertificateToolStripMenuItem;
        private System.Windows.Forms.Button btnRefresh;
    }
}
