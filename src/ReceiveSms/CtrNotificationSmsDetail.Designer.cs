namespace SytaNor.Sms.ReceiveSms {
  partial class CtrNotificationSmsDetail {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrNotificationSmsDetail));
      this.lblSms = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // lblSms
      // 
      resources.ApplyResources(this.lblSms, "lblSms");
      this.lblSms.Name = "lblSms";
      // 
      // CtrNotificationSmsDetail
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.lblSms);
      this.Name = "CtrNotificationSmsDetail";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    private System.Windows.Forms.Label lblSms;
  }
}
