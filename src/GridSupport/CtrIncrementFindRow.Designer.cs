namespace SytaNor.Sms.GridSupport
{
    partial class CtrIncrementFindRow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrIncrementFindRow));
            this.pnlFindRowRoundCornerFull = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.lblFindRow = new System.Windows.Forms.Label();
            this.pnlFindRowCornerPanelRight = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.txtFindRow = new System.Windows.Forms.TextBox();
            this.pnlFindRowRoundCornerFull.SuspendLayout();
            this.pnlFindRowCornerPanelRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFindRowRoundCornerFull
            // 
            this.pnlFindRowRoundCornerFull.BackColor = System.Drawing.Color.FromArgb(237, 244, 255);
            this.pnlFindRowRoundCornerFull.BorderRadius = 6;
            this.pnlFindRowRoundCornerFull.Controls.Add(this.lblFindRow);
            this.pnlFindRowRoundCornerFull.Controls.Add(this.pnlFindRowCornerPanelRight);
            resources.ApplyResources(this.pnlFindRowRoundCornerFull, "pnlFindRowRoundCornerFull");
            this.pnlFindRowRoundCornerFull.Name = "pnlFindRowRoundCornerFull";
            // 
            // lblFindRow
            // 
            resources.ApplyResources(this.lblFindRow, "lblFindRow");
            this.lblFindRow.ForeColor = System.Drawing.Color.FromArgb(0, 64, 160);
            this.lblFindRow.Name = "lblFindRow";
            // 
            // pnlFindRowCornerPanelRight
            // 
            this.pnlFindRowCornerPanelRight.BackColor = System.Drawing.Color.White;
            this.pnlFindRowCornerPanelRight.BorderRadius = 6;
            this.pnlFindRowCornerPanelRight.Controls.Add(this.txtFindRow);
            resources.ApplyResources(this.pnlFindRowCornerPanelRight, "pnlFindRowCornerPanelRight");
            this.pnlFindRowCornerPanelRight.Name = "pnlFindRowCornerPanelRight";
            // 
            // txtFindRow
            // 
            this.txtFindRow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtFindRow, "txtFindRow");
            this.txtFindRow.Name = "txtFindRow";
            this.txtFindRow.TabStop = false;
            this.txtFindRow.TextChanged += new System.EventHandler(this.txtFindRow_TextChanged);
            // 
            // CtrIncrementFindRow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlFindRowRoundCornerFull);
            this.Name = "CtrIncrementFindRow";
            resources.ApplyResources(this, "$this");
            this.pnlFindRowRoundCornerFull.ResumeLayout(false);
            this.pnlFindRowCornerPanelRight.ResumeLayout(false);
            this.pnlFindRowCornerPanelRight.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlFindRowRoundCornerFull;
        private System.Windows.Forms.Label lblFindRow;
        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlFindRowCornerPanelRight;
        private System.Windows.Forms.TextBox txtFindRow;
    }
}
