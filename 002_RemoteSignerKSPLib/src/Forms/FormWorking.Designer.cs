namespace RemoteSignerKSPLib.Forms
{
    partial class FormWorking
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWorking));
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.picWorking = new System.Windows.Forms.PictureBox();
            this.lblWorking = new System.Windows.Forms.Label();
            this.lblApp = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWorking)).BeginInit();
            this.SuspendLayout();
            // 
            // picLogo
            // 
            this.picLogo.Image = global::RemoteSignerKSPLib.Properties.Resources.logo;
            this.picLogo.Location = new System.Drawing.Point(12, 12);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(64, 64);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogo.TabStop = false;
            // 
            // picWorking
            // 
            this.picWorking.Image = global::RemoteSignerKSPLib.Properties.Resources.working;
            this.picWorking.Location = new System.Drawing.Point(324, 12);
            this.picWorking.Name = "picWorking";
            this.picWorking.Size = new System.Drawing.Size(64, 64);
            this.picWorking.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picWorking.TabStop = false;
            // 
            // lblWorking
            // 
            this.lblWorking.Location = new System.Drawing.Point(88, 16);
            this.lblWorking.Name = "lblWorking";
            this.lblWorking.Size = new System.Drawing.Size(228, 24);
            resources.ApplyResources(this.lblWorking, "lblWorking");
            // 
            // lblApp
            // 
            this.lblApp.Location = new System.Drawing.Point(88, 48);
            this.lblApp.Name = "lblApp";
            this.lblApp.Size = new System.Drawing.Size(228, 24);
            // 
            // FormWorking
            // 
            this.ClientSize = new System.Drawing.Size(400, 88);
            this.Controls.Add(this.lblApp);
            this.Controls.Add(this.lblWorking);
            this.Controls.Add(this.picWorking);
            this.Controls.Add(this.picLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormWorking";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWorking)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.PictureBox picWorking;
        private System.Windows.Forms.Label lblWorking;
        private System.Windows.Forms.Label lblApp;
    }
}
