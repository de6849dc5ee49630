namespace SytaNor.Sms.PlanSms
{
    partial class CtrReplan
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrReplan));
            this.roundCornerPanelFill = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.pnlRoundValues = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.pnlValues = new System.Windows.Forms.Panel();
            this.ctrValidFromValidTo = new global::SytaNor.Sms.PlanSms.CtrValidFromValidTo();
            this.lblNadpis = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnStorno = new System.Windows.Forms.Button();
            this.roundCornerPanelFill.SuspendLayout();
            this.pnlRoundValues.SuspendLayout();
            this.pnlValues.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // roundCornerPanelFill
            // 
            this.roundCornerPanelFill.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.roundCornerPanelFill.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.roundCornerPanelFill.Controls.Add(this.pnlRoundValues);
            this.roundCornerPanelFill.Controls.Add(this.pnlButtons);
            resources.ApplyResources(this.roundCornerPanelFill, "roundCornerPanelFill");
            this.roundCornerPanelFill.Name = "roundCornerPanelFill";
            // 
            // pnlRoundValues
            // 
            this.pnlRoundValues.BackColor = System.Drawing.Color.White;
            this.pnlRoundValues.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.pnlRoundValues.Controls.Add(this.pnlValues);
            resources.ApplyResources(this.pnlRoundValues, "pnlRoundValues");
            this.pnlRoundValues.Name = "pnlRoundValues";
            // 
            // pnlValues
            // 
            this.pnlValues.Controls.Add(this.ctrValidFromValidTo);
            this.pnlValues.Controls.Add(this.lblNadpis);
            resources.ApplyResources(this.pnlValues, "pnlValues");
            this.pnlValues.Name = "pnlValues";
            // 
            // ctrValidFromValidTo
            // 
            resources.ApplyResources(this.ctrValidFromValidTo, "ctrValidFromValidTo");
            this.ctrValidFromValidTo.Name = "ctrValidFromValidTo";
            this.ctrValidFromValidTo.ValidFrom = new System.DateTime(1, 1, 1, 0, 0, 0, 0);
            this.ctrValidFromValidTo.ValidTo = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            // 
            // lblNadpis
            // 
            resources.ApplyResources(this.lblNadpis, "lblNadpis");
            this.lblNadpis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
            this.lblNadpis.Name = "lblNadpis";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnStorno);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnStorno
            // 
            this.btnStorno.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.UseVisualStyleBackColor = true;
            // 
            // CtrReplan
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.roundCornerPanelFill);
            this.Name = "CtrReplan";
            resources.ApplyResources(this, "$this");
            this.roundCornerPanelFill.ResumeLayout(false);
            this.pnlRoundValues.ResumeLayout(false);
            this.pnlValues.ResumeLayout(false);
            this.pnlValues.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Tools.UI.Common.RoundCornerPanel roundCornerPanelFill;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnStorno;
        private Tools.UI.Common.RoundCornerPanel pnlRoundValues;
        private System.Windows.Forms.Panel pnlValues;
        private CtrValidFromValidTo ctrValidFromValidTo;
        private System.Windows.Forms.Label lblNadpis;

    }
}
