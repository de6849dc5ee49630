namespace SytaNor.Sms.SendSms
{
    partial class CtrExpiraceKreditu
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrExpiraceKreditu));
            this.lblWarning = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.picBoxInfo = new System.Windows.Forms.PictureBox();

            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxInfo)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // lblWarning
            //
            resources.ApplyResources(this.lblWarning, "lblWarning");
            this.lblWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
            this.lblWarning.Name = "lblWarning";
            //
            // picBoxInfo
            //
            this.picBoxInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBoxInfo.Image = global::SytaNor.Sms.Properties.Resources.Info1;
            resources.ApplyResources(this.picBoxInfo, "picBoxInfo");
            this.picBoxInfo.Name = "picBoxInfo";
            this.picBoxInfo.TabStop = false;
            this.picBoxInfo.Click += new System.EventHandler(this.picBoxInfo_Click);
            //
            // tableLayoutPanel1
            //
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblWarning, 1, 0);

            this.tableLayoutPanel1.Controls.Add(this.picBoxInfo, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            //
            // CtrExpiraceKreditu
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(120, 15);
            this.Name = "CtrExpiraceKreditu";
            ((System.ComponentModel.ISupportInitialize)(this.picBoxInfo)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox picBoxInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
