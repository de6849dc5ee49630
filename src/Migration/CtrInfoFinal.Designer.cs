namespace SytaNor.Sms.Migration
{
    partial class CtrInfoFinal
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrInfoFinal));
            this.roundCornerPanelFill = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.pnlRoundValues = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.pnlValues = new System.Windows.Forms.Panel();
            this.ctlWebBrowser = new System.Windows.Forms.WebBrowser();
            this.lblNadpis = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.roundCornerPanelFill.SuspendLayout();
            this.pnlRoundValues.SuspendLayout();
            this.pnlValues.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // roundCornerPanelFill
            // 
            this.roundCornerPanelFill.BackColor = System.Drawing.Color.FromArgb(237, 244, 255);
            this.roundCornerPanelFill.BorderColor = System.Drawing.Color.FromArgb(141, 197, 230);
            this.roundCornerPanelFill.Controls.Add(this.pnlRoundValues);
            this.roundCornerPanelFill.Controls.Add(this.pnlButtons);
            resources.ApplyResources(this.roundCornerPanelFill, "roundCornerPanelFill");
            this.roundCornerPanelFill.Name = "roundCornerPanelFill";
            // 
            // pnlRoundValues
            // 
            this.pnlRoundValues.BackColor = System.Drawing.Color.White;
            this.pnlRoundValues.BorderColor = System.Drawing.Color.FromArgb(141, 197, 230);
            this.pnlRoundValues.Controls.Add(this.pnlValues);
            resources.ApplyResources(this.pnlRoundValues, "pnlRoundValues");
            this.pnlRoundValues.Name = "pnlRoundValues";
            // 
            // pnlValues
            // 
            this.pnlValues.Controls.Add(this.ctlWebBrowser);
            this.pnlValues.Controls.Add(this.lblNadpis);
            resources.ApplyResources(this.pnlValues, "pnlValues");
            this.pnlValues.Name = "pnlValues";
            // 
            // ctlWebBrowser
            // 
            resources.ApplyResources(this.ctlWebBrowser, "ctlWebBrowser");
            this.ctlWebBrowser.Name = "ctlWebBrowser";
            this.ctlWebBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.ctlWebBrowser_Navigating);
            // 
            // lblNadpis
            // 
            this.lblNadpis.ForeColor = System.Drawing.Color.FromArgb(0, 64, 160);
            resources.ApplyResources(this.lblNadpis, "lblNadpis");
            this.lblNadpis.Name = "lblNadpis";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnPrint);
            this.pnlButtons.Controls.Add(this.btnOK);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(141, 197, 230);
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(20, 61, 90);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(141, 197, 230);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(20, 61, 90);
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // CtrInfoFinal
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.roundCornerPanelFill);
            this.Name = "CtrInfoFinal";
            resources.ApplyResources(this, "$this");
            this.roundCornerPanelFill.ResumeLayout(false);
            this.pnlRoundValues.ResumeLayout(false);
            this.pnlValues.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel roundCornerPanelFill;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnOK;
        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlRoundValues;
        private System.Windows.Forms.Panel pnlValues;
        private System.Windows.Forms.Label lblNadpis;
        private System.Windows.Forms.WebBrowser ctlWebBrowser;
        private System.Windows.Forms.Button btnPrint;
    }
}
