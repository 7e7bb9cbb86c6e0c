namespace RemoteSignerKSPConfig
{
    partial class FormSettings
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
            this.lblServiceBaseUrl = new System.Windows.Forms.Label();
            this.txtServiceBaseUrl = new System.Windows.Forms.TextBox();
            this.lblServiceRootPath = new System.Windows.Forms.Label();
            this.txtServiceRootPath = new System.Windows.Forms.TextBox();
            this.lblRealm = new System.Windows.Forms.Label();
            this.txtRealm = new System.Windows.Forms.TextBox();
            this.lblClientId = new System.Windows.Forms.Label();
            this.txtClientId = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblServiceBaseUrl
            // 
            this.lblServiceBaseUrl.Location = new System.Drawing.Point(12, 15);
            this.lblServiceBaseUrl.Name = "lblServiceBaseUrl";
            this.lblServiceBaseUrl.Text = "Service base URL";
            this.lblServiceBaseUrl.Size = new System.Drawing.Size(110, 20);
            // 
            // txtServiceBaseUrl
            // 
            this.txtServiceBaseUrl.Location = new System.Drawing.Point(122, 12);
            this.txtServiceBaseUrl.Name = "txtServiceBaseUrl";
            this.txtServiceBaseUrl.TabIndex = 0;
            this.txtServiceBaseUrl.Size = new System.Drawing.Size(330, 20);
            // 
            // lblServiceRootPath
            // 
            this.lblServiceRootPath.Location = new System.Drawing.Point(12, 41);
            this.lblServiceRootPath.Name = "lblServiceRootPath";
            this.lblServiceRootPath.Text = "Service root path";
            this.lblServiceRootPath.Size = new System.Drawing.Size(110, 20);
            // 
            // txtServiceRootPath
            // 
            this.txtServiceRootPath.Location = new System.Drawing.Point(122, 38);
            this.txtServiceRootPath.Name = "txtServiceRootPath";
            this.txtServiceRootPath.TabIndex = 1;
            this.txtServiceRootPath.Size = new System.Drawing.Size(330, 20);
            // 
            // lblRealm
            // 
            this.lblRealm.Location = new System.Drawing.Point(12, 67);
            this.lblRealm.Name = "lblRealm";
            this.lblRealm.Text = "Realm";
            this.lblRealm.Size = new System.Drawing.Size(110, 20);
            // 
            // txtRealm
            // 
            this.txtRealm.Location = new System.Drawing.Point(122, 64);
            this.txtRealm.Name = "txtRealm";
            this.txtRealm.TabIndex = 2;
            this.txtRealm.Size = new System.Drawing.Size(330, 20);
            // 
            // lblClientId
            // 
            this.lblClientId.Location = new System.Drawing.Point(12, 93);
            this.lblClientId.Name = "lblClientId";
            this.lblClientId.Text = "Client id";
            this.lblClientId.Size = new System.Drawing.Size(110, 20);
            // 
            // txtClientId
            // 
            this.txtClientId.Location = new System.Drawing.Point(122, 90);
            this.txtClientId.Name = "txtClientId";
            this.txtClientId.TabIndex = 3;
            this.txtClientId.Size = new System.Drawing.Size(330, 20);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(362, 128);
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Size = new System.Drawing.Size(90, 26);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FormSettings
            // 
            this.AcceptButton = this.btnSave;
            this.ClientSize = new System.Drawing.Size(464, 170);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtClientId);
            this.Controls.Add(this.lblClientId);
            this.Controls.Add(this.txtRealm);
            this.Controls.Add(this.lblRealm);
            this.Controls.Add(this.txtServiceRootPath);
            this.Controls.Add(this.lblServiceRootPath);
            this.Controls.Add(this.txtServiceBaseUrl);
            this.Controls.Add(this.lblServiceBaseUrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblServiceBaseUrl;
        private System.Windows.Forms.TextBox txtServiceBaseUrl;
        private System.Windows.Forms.Label lblServiceRootPath;
        private System.Windows.Forms.TextBox txtServiceRootPath;
        private System.Windows.Forms.Label lblRealm;
        private System.Windows.Forms.TextBox txtRealm;
        private System.Windows.Forms.Label lblClientId;
        private System.Windows.Forms.TextBox txtClientId;
        private System.Windows.Forms.Button btnSave;
    }
}
