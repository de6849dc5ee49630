namespace SytaNor.Sms.PlanSms
{
    partial class CtrValidFromValidTo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrValidFromValidTo));
            ((System.ComponentModel.ISupportInitialize)(this.nudValidFor)).BeginInit();
            this.SuspendLayout();
            // 
            // nudValidFor
            // 
            resources.ApplyResources(this.nudValidFor, "nudValidFor");
            // 
            // dtpValidFrom
            // 
            resources.ApplyResources(this.dtpValidFrom, "dtpValidFrom");
            // 
            // chkValidTo
            // 
            resources.ApplyResources(this.chkValidTo, "chkValidTo");
            // 
            // chkValidFrom
            // 
            resources.ApplyResources(this.chkValidFrom, "chkValidFrom");
            // 
            // lblNapisDnis
            // 
            resources.ApplyResources(this.lblNapisDnis, "lblNapisDnis");
            // 
            // CtrValidFromValidTo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "CtrValidFromValidTo";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.nudValidFor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
