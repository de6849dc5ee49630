namespace SytaNor.Sms.PlanSms
{
    public partial class PlanSmsFrm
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
            if ( disposing && (components != null) )
                components.Dispose();

            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(PlanSmsFrm));
            this.ctrPlannedSms = new SytaNor.Sms.PlanSms.CtrPlanSms();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            // 
            // ctrPlannedSms
            // 
            resources.ApplyResources(this.ctrPlannedSms, "ctrPlannedSms");
            this.ctrPlannedSms.Name = "ctrPlannedSms";
            this.ctrPlannedSms.SplitterDistance = 414;
            // 
            // PlanSmsFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ctrPlannedSms);
            this.HelpButtonVisible = true;
            this.HelpTopic = "cgmesky_fraze.htm";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlanSmsFrm";
            this.ShowInTaskbar = false;

            this.Controls.SetChildIndex(this.pnlContainer, 0);
            this.Controls.SetChildIndex(this.ctrPlannedSms, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private CtrPlanSms ctrPlannedSms;
    }
}
