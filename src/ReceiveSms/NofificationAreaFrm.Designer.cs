namespace SytaNor.Sms.ReceiveSms
{
    partial class NofificationAreaFrm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NofificationAreaFrm));
            this.pnlPage = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.roundCornerPanel2 = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.picWarning = new System.Windows.Forms.PictureBox();
            this.btnOtevri = new System.Windows.Forms.Button();
            this.lblHeaderNovaSms = new System.Windows.Forms.Label();
            this.roundCornerPanel1 = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.timerFade = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlPage.SuspendLayout();
            this.roundCornerPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWarning)).BeginInit();
            this.SuspendLayout();
            //
            // pnlContainer
            //
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            //
            // pnlPage
            //
            resources.ApplyResources(this.pnlPage, "pnlPage");
            this.pnlPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.pnlPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.pnlPage.Controls.Add(this.roundCornerPanel2);
            this.pnlPage.Controls.Add(this.roundCornerPanel1);
            this.pnlPage.Name = "pnlPage";
            //
            // roundCornerPanel2
            //
            this.roundCornerPanel2.Controls.Add(this.picWarning);
            this.roundCornerPanel2.Controls.Add(this.btnOtevri);
            this.roundCornerPanel2.Controls.Add(this.lblHeaderNovaSms);
            resources.ApplyResources(this.roundCornerPanel2, "roundCornerPanel2");
            this.roundCornerPanel2.Name = "roundCornerPanel2";
            //
            // picWarning
            //
            resources.ApplyResources(this.picWarning, "picWarning");
            this.picWarning.Image = global::SytaNor.Sms.Properties.Resources.warning24x24;
            this.picWarning.Name = "picWarning";
            this.picWarning.TabStop = false;
            this.picWarning.Click += new System.EventHandler(this.picWarning_Click);
            //
            // btnOtevri
            //
            resources.ApplyResources(this.btnOtevri, "btnOtevri");
            this.btnOtevri.BackColor = System.Drawing.Color.Transparent;
            this.btnOtevri.Name = "btnOtevri";
            this.btnOtevri.UseVisualStyleBackColor = false;
            this.btnOtevri.Click += new System.EventHandler(this.btnOtevri_Click);
            //
            // lblHeaderNovaSms
            //
            resources.ApplyResources(this.lblHeaderNovaSms, "lblHeaderNovaSms");
            this.lblHeaderNovaSms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
            this.lblHeaderNovaSms.Name = "lblHeaderNovaSms";
            //
            // roundCornerPanel1
            //
            resources.ApplyResources(this.roundCornerPanel1, "roundCornerPanel1");
            this.roundCornerPanel1.BackColor = System.Drawing.Color.White;
            this.roundCornerPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.roundCornerPanel1.Name = "roundCornerPanel1";
            //
            // timerFade
            //
            this.timerFade.Interval = 75;
            this.timerFade.Tick += new System.EventHandler(this.timerFade_Tick);
            //
            // NofificationAreaFrm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlPage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.HelpButtonVisible = true;
            this.HelpTopic = "cgmesky_fraze.htm";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NofificationAreaFrm";
            this.Controls.SetChildIndex(this.pnlContainer, 0);
            this.Controls.SetChildIndex(this.pnlPage, 0);
            this.pnlPage.ResumeLayout(false);
            this.pnlPage.PerformLayout();
            this.roundCornerPanel2.ResumeLayout(false);
            this.roundCornerPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlPage;
        private System.Windows.Forms.Label lblHeaderNovaSms;
        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel roundCornerPanel1;
        private System.Windows.Forms.Timer timerFade;
        private System.Windows.Forms.Button btnOtevri;
        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel roundCornerPanel2;
        private System.Windows.Forms.PictureBox picWarning;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
