namespace SytaNor.Sms.InformationmessageBox
{
    partial class InformationMessageBox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InformationMessageBox));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlBatchSettings = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.pnlImagsytaNor = new System.Windows.Forms.Panel();
            this.labMessage = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.kopirovatZdeleniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlContent.SuspendLayout();
            this.pnlBatchSettings.SuspendLayout();
            this.pnlImagsytaNor.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.Controls.Add(this.pnlBatchSettings);
            this.pnlContent.Name = "pnlContent";
            // 
            // pnlBatchSettings
            // 
            resources.ApplyResources(this.pnlBatchSettings, "pnlBatchSettings");
            this.pnlBatchSettings.BackColor = System.Drawing.Color.White;
            this.pnlBatchSettings.BorderColor = System.Drawing.Color.FromArgb(141, 197, 230);
            this.pnlBatchSettings.BorderRadius = 8;
            this.pnlBatchSettings.Controls.Add(this.pnlImagsytaNor);
            this.pnlBatchSettings.Name = "pnlBatchSettings";
            // 
            // pnlImagsytaNor
            // 
            this.pnlImagsytaNor.Controls.Add(this.labMessage);
            this.pnlImagsytaNor.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.pnlImagsytaNor, "pnlImagsytaNor");
            this.pnlImagsytaNor.Name = "pnlImagsytaNor";
            // 
            // labMessage
            // 
            this.labMessage.AutoEllipsis = true;
            this.labMessage.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.labMessage, "labMessage");
            this.labMessage.ForeColor = System.Drawing.Color.FromArgb(0, 64, 160);
            this.labMessage.Name = "labMessage";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kopirovatZdeleniToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // kopirovatZdeleniToolStripMenuItem
            // 
            this.kopirovatZdeleniToolStripMenuItem.Name = "kopirovatZdeleniToolStripMenuItem";
            resources.ApplyResources(this.kopirovatZdeleniToolStripMenuItem, "kopirovatZdeleniToolStripMenuItem");
            this.kopirovatZdeleniToolStripMenuItem.Click += new System.EventHandler(this.kopirovatZdeleniToolStripMenuItem_Click);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = SytaNor.Sms.Properties.Resources.Info;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOK);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(0, 64, 160);
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // InformationMessageBox
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(237, 244, 255);
            this.CancelButton = this.btnOK;
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlButtons);
            this.ForeColor = System.Drawing.Color.FromArgb(0, 64, 160);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InformationMessageBox";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InformationMessageBox_KeyDown);
            this.pnlContent.ResumeLayout(false);
            this.pnlBatchSettings.ResumeLayout(false);
            this.pnlImagsytaNor.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlContent;
        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlBatchSettings;
        private System.Windows.Forms.Panel pnlImagsytaNor;
        private System.Windows.Forms.Label labMessage;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem kopirovatZdeleniToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
