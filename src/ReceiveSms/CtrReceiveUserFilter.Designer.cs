namespace SytaNor.Sms.ReceiveSms {
  partial class CtrReceiveUserFilter {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrReceiveUserFilter));
      this.btnLoad            = new System.Windows.Forms.Button();
      this.timer1             = new System.Windows.Forms.Timer(this.components);
      this.chbDeletedInc      = new System.Windows.Forms.CheckBox();
      this.lblNadpis          = new System.Windows.Forms.Label();
      this.toolTip1           = new System.Windows.Forms.ToolTip(this.components);
      this.chbMobileOriginate = new System.Windows.Forms.CheckBox();
      this.chbNamePac         = new System.Windows.Forms.CheckBox();
      this.txtNamePac         = new System.Windows.Forms.TextBox();
      this.cmbFilterPac       = new System.Windows.Forms.ComboBox();
      this.dtpRecPeriodFrom   = new System.Windows.Forms.DateTimePicker();
      this.dtpRecPeriodTo     = new System.Windows.Forms.DateTimePicker();
      this.txtMobileOriginate = new SytaNor.Sms.Tools.NumericTextBox();
      this.SuspendLayout();
      // 
      // btnLoad
      // 
      resources.ApplyResources(this.btnLoad, "btnLoad");
      this.btnLoad.BackColor = System.Drawing.Color.White;
      this.btnLoad.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
      this.btnLoad.Name = "btnLoad";
      this.toolTip1.SetToolTip(this.btnLoad, resources.GetString("btnLoad.ToolTip"));
      this.btnLoad.UseVisualStyleBackColor = false;
      this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
      // 
      // timer1
      // 
      this.timer1.Interval = 2000;
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // chbDeletedInc
      // 
      resources.ApplyResources(this.chbDeletedInc, "chbDeletedInc");
      this.chbDeletedInc.Name = "chbDeletedInc";
      this.toolTip1.SetToolTip(this.chbDeletedInc, resources.GetString("chbDeletedInc.ToolTip"));
      this.chbDeletedInc.UseVisualStyleBackColor = true;
      this.chbDeletedInc.CheckedChanged += new System.EventHandler(this.chbDeletedInc_CheckedChanged);
      // 
      // lblNadpis
      // 
      resources.ApplyResources(this.lblNadpis, "lblNadpis");
      this.lblNadpis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
      this.lblNadpis.Name = "lblNadpis";
      // 
      // chbMobileOriginate
      // 
      resources.ApplyResources(this.chbMobileOriginate, "chbMobileOriginate");
      this.chbMobileOriginate.Name = "chbMobileOriginate";
      this.toolTip1.SetToolTip(this.chbMobileOriginate, resources.GetString("chbMobileOriginate.ToolTip"));
      this.chbMobileOriginate.UseVisualStyleBackColor = true;
      this.chbMobileOriginate.CheckedChanged += new System.EventHandler(this.chbMobileOriginate_CheckedChanged);
      // 
      // chbNamePac
      // 
      resources.ApplyResources(this.chbNamePac, "chbNamePac");
      this.chbNamePac.Name = "chbNamePac";
      this.toolTip1.SetToolTip(this.chbNamePac, resources.GetString("chbNamePac.ToolTip"));
      this.chbNamePac.UseVisualStyleBackColor = true;
      this.chbNamePac.CheckedChanged += new System.EventHandler(this.chbNamePac_CheckedChanged);
      // 
      // txtNamePac
      // 
      resources.ApplyResources(this.txtNamePac, "txtNamePac");
      this.txtNamePac.Name = "txtNamePac";
      this.toolTip1.SetToolTip(this.txtNamePac, resources.GetString("txtNamePac.ToolTip"));
      this.txtNamePac.TextChanged += new System.EventHandler(this.txtNamePac_TextChanged);
      // 
      // cmbFilterPac
      // 
      this.cmbFilterPac.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbFilterPac.DropDownWidth = 110;
      this.cmbFilterPac.Items.AddRange(new object[] {
            resources.GetString("cmbFilterPac.Items"),
            resources.GetString("cmbFilterPac.Items1")});
      resources.ApplyResources(this.cmbFilterPac, "cmbFilterPac");
      this.cmbFilterPac.Name = "cmbFilterPac";
      this.toolTip1.SetToolTip(this.cmbFilterPac, resources.GetString("cmbFilterPac.ToolTip"));
      this.cmbFilterPac.SelectedIndexChanged += new System.EventHandler(this.cmbFilterPac_SelectedIndexChanged);
      // 
      // dtpRecPeriodFrom
      // 
      this.dtpRecPeriodFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      resources.ApplyResources(this.dtpRecPeriodFrom, "dtpRecPeriodFrom");
      this.dtpRecPeriodFrom.Name = "dtpRecPeriodFrom";
      this.toolTip1.SetToolTip(this.dtpRecPeriodFrom, resources.GetString("dtpRecPeriodFrom.ToolTip"));
      this.dtpRecPeriodFrom.Enter += new System.EventHandler(this.dtpRecPeriodFrom_Enter);
      this.dtpRecPeriodFrom.Leave += new System.EventHandler(this.dtpRecPeriodFrom_Leave);
      // 
      // dtpRecPeriodTo
      // 
      this.dtpRecPeriodTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      resources.ApplyResources(this.dtpRecPeriodTo, "dtpRecPeriodTo");
      this.dtpRecPeriodTo.Name = "dtpRecPeriodTo";
      this.toolTip1.SetToolTip(this.dtpRecPeriodTo, resources.GetString("dtpRecPeriodTo.ToolTip"));
      this.dtpRecPeriodTo.Enter += new System.EventHandler(this.dtpRecPeriodTo_Enter);
      this.dtpRecPeriodTo.Leave += new System.EventHandler(this.dtpRecPeriodTo_Leave);
      // 
      // txtMobileOriginate
      // 
      this.txtMobileOriginate.AllowSpace = true;
      resources.ApplyResources(this.txtMobileOriginate, "txtMobileOriginate");
      this.txtMobileOriginate.Name = "txtMobileOriginate";
      this.toolTip1.SetToolTip(this.txtMobileOriginate, resources.GetString("txtMobileOriginate.ToolTip"));
      this.txtMobileOriginate.TextChanged += new System.EventHandler(this.txtMobileOriginate_TextChanged);
      // 
      // CtrReceiveUserFilter
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.dtpRecPeriodTo);
      this.Controls.Add(this.dtpRecPeriodFrom);
      this.Controls.Add(this.cmbFilterPac);
      this.Controls.Add(this.txtNamePac);
      this.Controls.Add(this.chbNamePac);
      this.Controls.Add(this.txtMobileOriginate);
      this.Controls.Add(this.chbMobileOriginate);
      this.Controls.Add(this.lblNadpis);
      this.Controls.Add(this.chbDeletedInc);
      this.Controls.Add(this.btnLoad);
      this.Name = "CtrReceiveUserFilter";
      resources.ApplyResources(this, "$this");
      this.Load += new System.EventHandler(this.CtrReceiveUserFilter_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    private System.Windows.Forms.Button btnLoad;
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.CheckBox chbDeletedInc;
    private System.Windows.Forms.Label lblNadpis;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.CheckBox chbMobileOriginate;
    private SytaNor.Sms.Tools.NumericTextBox txtMobileOriginate;
    private System.Windows.Forms.CheckBox chbNamePac;
    private System.Windows.Forms.TextBox txtNamePac;
    private System.Windows.Forms.ComboBox cmbFilterPac;
    private System.Windows.Forms.DateTimePicker dtpRecPeriodFrom;
    private System.Windows.Forms.DateTimePicker dtpRecPeriodTo;
  }
}
