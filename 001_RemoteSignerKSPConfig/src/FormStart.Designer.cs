namespace RemoteSignerKSPConfig
{
    partial class FormStart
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStart));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.optRomanian = new System.Windows.Forms.RadioButton();
            this.optEnglish = new System.Windows.Forms.RadioButton();
            this.btnStart = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::RemoteSignerKSPConfig.Properties.Resources.eutl_logo;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // optRomanian
            // 
            resources.ApplyResources(this.optRomanian, "optRomanian");
            this.optRomanian.BackColor = System.Drawing.Color.Transparent;
            this.optRomanian.Checked = true;
            this.optRomanian.ForeColor = System.Drawing.Color.White;
            this.optRomanian.Image = global::RemoteSignerKSPConfig.Properties.Resources.romania_24;
            this.optRomanian.Name = "optRomanian";
            this.optRomanian.TabStop = true;
            this.optRomanian.UseVisualStyleBackColor = false;
            this.optRomanian.CheckedChanged += new System.EventHandler(this.optEnglish_CheckedChanged);
            // 
            // optEnglish
            // 
            resources.ApplyResources(this.optEnglish, "optEnglish");
            this.optEnglish.BackColor = System.Drawing.Color.Transparent;
            this.optEnglish.ForeColor = System.Drawing.Color.White;
            this.optEnglish.Image = global::RemoteSignerKSPConfig.Properties.Resources.english_24;
            this.optEnglish.Name = "optEnglish";
            this.optEnglish.UseVisualStyleBackColor = false;
            this.optEnglish.CheckedChanged += new System.EventHandler(this.optEnglish_CheckedChanged);
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // FormStart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::RemoteSignerKSPConfig.Properties.Resources.background;
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.optEnglish);
            this.Controls.Add(this.optRomanian);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormStart";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton optRomanian;
        private System.Windows.Forms.RadioButton optEnglish;
        private System.Windows.Forms.Button btnStart;
    }
}
