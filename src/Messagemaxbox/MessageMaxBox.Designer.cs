namespace SytaNor.Sms.Messagemaxbox
{
    partial class MessageMaxBox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageMaxBox));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlRoundView = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.pnlText = new System.Windows.Forms.Panel();
            this.lblText = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlContent.SuspendLayout();
            this.pnlRoundView.SuspendLayout();
            this.pnlText.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.Controls.Add(this.pnlRoundView);
            this.pnlContent.Name = "pnlContent";
            // 
            // pnlRoundView
            // 
            resources.ApplyResources(this.pnlRoundView, "pnlRoundView");
            this.pnlRoundView.BackColor = System.Drawing.Color.White;
            this.pnlRoundView.BorderColor = System.Drawing.Color.FromArgb(141, 197, 230);
            this.pnlRoundView.BorderRadius = 8;
            this.pnlRoundView.Controls.Add(this.pnlText);
            this.pnlRoundView.Name = "pnlRoundView";
            // 
            // pnlText
            // 
            this.pnlText.Controls.Add(this.lblText);
            resources.ApplyResources(this.pnlText, "pnlText");
            this.pnlText.Name = "pnlText";
            // 
            // lblText
            // 
            this.lblText.AutoEllipsis = true;
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.ForeColor = System.Drawing.Color.FromArgb(20, 61, 90);
            this.lblText.Name = "lblText";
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
            // MessageMaxBox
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
            this.Name = "MessageMaxBox";
            this.pnlContent.ResumeLayout(false);
            this.pnlRoundView.ResumeLayout(false);
            this.pnlText.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlContent;
        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlRoundView;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel pnlText;
    }
}
