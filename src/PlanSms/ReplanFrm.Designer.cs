namespace SytaNor.Sms.PlanSms
{
    partial class ReplanFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplanFrm));
            this.ctrReplan = new SytaNor.Sms.PlanSms.CtrReplan();
            this.pnlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.ctrReplan);
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            // 
            // ctrReplan
            // 
            this.ctrReplan.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.ctrReplan, "ctrReplan");
            this.ctrReplan.Name = "ctrReplan";
            // 
            // ReplanFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(237, 244, 255);
            this.HelpButtonVisible = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReplanFrm";
            this.ShowInTaskbar = false;
            this.pnlContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private CtrReplan ctrReplan;
    }
}
