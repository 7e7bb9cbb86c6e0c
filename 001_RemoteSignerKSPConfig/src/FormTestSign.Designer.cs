namespace RemoteSignerKSPConfig
{
    partial class FormTestSign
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
            this.lblCertificateTitle = new System.Windows.Forms.Label();
            this.lblCertificate = new System.Windows.Forms.Label();
            this.lblData = new System.Windows.Forms.Label();
            this.txtData = new System.Windows.Forms.TextBox();
            this.lblHash = new System.Windows.Forms.Label();
            this.txtHash = new System.Windows.Forms.TextBox();
            this.btnSign = new System.Windows.Forms.Button();
            this.lblSignature = new System.Windows.Forms.Label();
            this.txtSignature = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblCertificateTitle
            // 
            this.lblCertificateTitle.Location = new System.Drawing.Point(12, 15);
            this.lblCertificateTitle.Name = "lblCertificateTitle";
            this.lblCertificateTitle.Text = "Certificate";
            this.lblCertificateTitle.Size = new System.Drawing.Size(110, 20);
            // 
            // lblCertificate
            // 
            this.lblCertificate.Location = new System.Drawing.Point(122, 15);
            this.lblCertificate.Name = "lblCertificate";
            this.lblCertificate.Text = "";
            this.lblCertificate.Size = new System.Drawing.Size(430, 20);
            // 
            // lblData
            // 
            this.lblData.Location = new System.Drawing.Point(12, 41);
            this.lblData.Name = "lblData";
            this.lblData.Text = "Text";
            this.lblData.Size = new System.Drawing.Size(110, 20);
            // 
            // txtData
            // 
            this.txtData.Location = new System.Drawing.Point(122, 38);
            this.txtData.Name = "txtData";
            this.txtData.TabIndex = 0;
            this.txtData.Size = new System.Drawing.Size(430, 20);
            this.txtData.TextChanged += new System.EventHandler(this.txtData_TextChanged);
            // 
            // lblHash
            // 
            this.lblHash.Location = new System.Drawing.Point(12, 67);
            this.lblHash.Name = "lblHash";
            this.lblHash.Text = "SHA-256 (base64)";
            this.lblHash.Size = new System.Drawing.Size(110, 20);
            // 
            // txtHash
            // 
            this.txtHash.Location = new System.Drawing.Point(122, 64);
            this.txtHash.Name = "txtHash";
            this.txtHash.TabIndex = 1;
            this.txtHash.Size = new System.Drawing.Size(430, 20);
            // 
            // btnSign
            // 
            this.btnSign.Location = new System.Drawing.Point(462, 92);
            this.btnSign.Name = "btnSign";
            this.btnSign.TabIndex = 2;
            this.btnSign.Text = "Sign";
            this.btnSign.UseVisualStyleBackColor = true;
            this.btnSign.Size = new System.Drawing.Size(90, 26);
            this.btnSign.Click += new System.EventHandler(this.btnSign_Click);
            // 
            // lblSignature
            // 
            this.lblSignature.Location = new System.Drawing.Point(12, 124);
            this.lblSignature.Name = "lblSignature";
            this.lblSignature.Text = "Signature";
            this.lblSignature.Size = new System.Drawing.Size(110, 20);
            // 
            // txtSignature
            // 
            this.txtSignature.Location = new System.Drawing.Point(122, 124);
            this.txtSignature.Name = "txtSignature";
            this.txtSignature.TabIndex = 3;
            this.txtSignature.ReadOnly = true;
            this.txtSignature.Multiline = true;
            this.txtSignature.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSignature.Size = new System.Drawing.Size(430, 160);
            // 
            // FormTestSign
            // 
            this.AcceptButton = this.btnSign;
            this.ClientSize = new System.Drawing.Size(564, 300);
            this.Controls.Add(this.txtSignature);
            this.Controls.Add(this.lblSignature);
            this.Controls.Add(this.btnSign);
            this.Controls.Add(this.txtHash);
            this.Controls.Add(this.lblHash);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.lblData);
            this.Controls.Add(this.lblCertificate);
            this.Controls.Add(this.lblCertificateTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTestSign";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sign test";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCertificateTitle;
        private System.Windows.Forms.Label lblCertificate;
        private System.Windows.Forms.Label lblData;
        private System.Windows.Forms.TextBox txtData;
        private System.Windows.Forms.Label lblHash;
        private System.Windows.Forms.TextBox txtHash;
        private System.Windows.Forms.Button btnSign;
        private System.Windows.Forms.Label lblSignature;
        private System.Windows.Forms.TextBox txtSignature;
    }
}
