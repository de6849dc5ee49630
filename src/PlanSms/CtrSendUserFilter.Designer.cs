namespace SytaNor.Sms.PlanSms
{
    partial class CtrSendUserFilter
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrSendUserFilter));
            this.lblNadpis = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnNastavOmezeni = new System.Windows.Forms.Button();
            this.lblPopis = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblNadpis
            // 
            resources.ApplyResources(this.lblNadpis, "lblNadpis");
            this.lblNadpis.ForeColor = System.Drawing.Color.FromArgb(0, 64, 160);
            this.lblNadpis.Name = "lblNadpis";
            // 
            // btnNastavOmezeni
            // 
            resources.ApplyResources(this.btnNastavOmezeni, "btnNastavOmezeni");
            this.btnNastavOmezeni.ForeColor = System.Drawing.Color.FromArgb(20, 61, 90);
            this.btnNastavOmezeni.Name = "btnNastavOmezeni";
            this.toolTip1.SetToolTip(this.btnNastavOmezeni, resources.GetString("btnNastavOmezeni.ToolTip"));
            this.btnNastavOmezeni.UseVisualStyleBackColor = true;
            this.btnNastavOmezeni.Click += new System.EventHandler(this.btnNastavOmezeni_Click);
            // 
            // lblPopis
            // 
            resources.ApplyResources(this.lblPopis, "lblPopis");
            this.lblPopis.ForeColor = System.Drawing.Color.FromArgb(0, 64, 160);
            this.lblPopis.Name = "lblPopis";
            // 
            // CtrSendUserFilter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblPopis);
            this.Controls.Add(this.btnNastavOmezeni);
            this.Controls.Add(this.lblNadpis);
            this.Name = "CtrSendUserFilter";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblNadpis;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnNastavOmezeni;
        private System.Windows.Forms.Label lblPopis;
    }
}
