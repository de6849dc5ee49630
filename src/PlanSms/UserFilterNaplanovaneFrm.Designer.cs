namespace SytaNor.Sms.PlanSms
{
    partial class UserFilterNaplanovaneFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserFilterNaplanovaneFrm));
            this.ctrUserFilterNaplanovane = new SytaNor.Sms.PlanSms.CtrUserFilterPlan();
            this.SuspendLayout();
            // 
            // ctrUserFilterNaplanovane
            // 
            this.ctrUserFilterNaplanovane.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.ctrUserFilterNaplanovane, "ctrUserFilterNaplanovane");
            this.ctrUserFilterNaplanovane.Name = "ctrUserFilterNaplanovane";
            // 
            // UserFilterNaplanovaneFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(237, 244, 255);
            this.Controls.Add(this.ctrUserFilterNaplanovane);
            this.HelpButtonVisible = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserFilterNaplanovaneFrm";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.pnlContainer, 0);
            this.Controls.SetChildIndex(this.ctrUserFilterNaplanovane, 0);
            this.ResumeLayout(false);
        }

        private CtrUserFilterPlan ctrUserFilterNaplanovane;
    }
}
