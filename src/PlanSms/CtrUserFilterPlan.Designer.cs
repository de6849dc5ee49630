namespace SytaNor.Sms.PlanSms
{
    partial class CtrUserFilterPlan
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrUserFilterPlan));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rdbKonecPlatnosti = new System.Windows.Forms.RadioButton();
            this.rdbNaplanovane = new System.Windows.Forms.RadioButton();
            this.rdbDnes = new System.Windows.Forms.RadioButton();
            this.roundCornerPanelFill = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.pnlRoundValues = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.pnlValues = new System.Windows.Forms.Panel();
            this.dtpValidToEnd = new System.Windows.Forms.DateTimePicker();
            this.lblPomlcka2 = new System.Windows.Forms.Label();
            this.dtpValidToBegin = new System.Windows.Forms.DateTimePicker();
            this.dtpValidFromEnd = new System.Windows.Forms.DateTimePicker();
            this.lblPomlcka1 = new System.Windows.Forms.Label();
            this.dtpValidFromBegin = new System.Windows.Forms.DateTimePicker();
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
            // rdbKonecPlatnosti
            // 
            resources.ApplyResources(this.rdbKonecPlatnosti, "rdbKonecPlatnosti");
            this.rdbKonecPlatnosti.Name = "rdbKonecPlatnosti";
            this.rdbKonecPlatnosti.TabStop = true;
            this.toolTip1.SetToolTip(this.rdbKonecPlatnosti, resources.GetString("rdbKonecPlatnosti.ToolTip"));
            this.rdbKonecPlatnosti.UseVisualStyleBackColor = true;
            this.rdbKonecPlatnosti.CheckedChanged += new System.EventHandler(this.rdbKonecPlatnosti_CheckedChanged);
            // 
            // rdbNaplanovane
            // 
            resources.ApplyResources(this.rdbNaplanovane, "rdbNaplanovane");
            this.rdbNaplanovane.Name = "rdbNaplanovane";
            this.rdbNaplanovane.TabStop = true;
            this.toolTip1.SetToolTip(this.rdbNaplanovane, resources.GetString("rdbNaplanovane.ToolTip"));
            this.rdbNaplanovane.UseVisualStyleBackColor = true;
            this.rdbNaplanovane.CheckedChanged += new System.EventHandler(this.rdbNaplanovane_CheckedChanged);
            // 
            // rdbDnes
            // 
            resources.ApplyResources(this.rdbDnes, "rdbDnes");
            this.rdbDnes.Checked = true;
            this.rdbDnes.Name = "rdbDnes";
            this.rdbDnes.TabStop = true;
            this.toolTip1.SetToolTip(this.rdbDnes, resources.GetString("rdbDnes.ToolTip"));
            this.rdbDnes.UseVisualStyleBackColor = true;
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
            this.pnlValues.Controls.Add(this.dtpValidToEnd);
            this.pnlValues.Controls.Add(this.lblPomlcka2);
            this.pnlValues.Controls.Add(this.dtpValidToBegin);
            this.pnlValues.Controls.Add(this.rdbKonecPlatnosti);
            this.pnlValues.Controls.Add(this.dtpValidFromEnd);
            this.pnlValues.Controls.Add(this.lblPomlcka1);
            this.pnlValues.Controls.Add(this.dtpValidFromBegin);
            this.pnlValues.Controls.Add(this.rdbNaplanovane);
            this.pnlValues.Controls.Add(this.rdbDnes);
            this.pnlValues.Controls.Add(this.lblNadpis);
            resources.ApplyResources(this.pnlValues, "pnlValues");
            this.pnlValues.Name = "pnlValues";
            // 
            // dtpValidToEnd
            // 
            this.dtpValidToEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpValidToEnd, "dtpValidToEnd");
            this.dtpValidToEnd.Name = "dtpValidToEnd";
            this.dtpValidToEnd.Validated += new System.EventHandler(this.dtpValidToEnd_Validated);
            // 
            // lblPomlcka2
            // 
            resources.ApplyResources(this.lblPomlcka2, "lblPomlcka2");
            this.lblPomlcka2.Name = "lblPomlcka2";
            // 
            // dtpValidToBegin
            // 
            this.dtpValidToBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpValidToBegin, "dtpValidToBegin");
            this.dtpValidToBegin.Name = "dtpValidToBegin";
            this.dtpValidToBegin.Validated += new System.EventHandler(this.dtpValidToBegin_Validated);
            // 
            // dtpValidFromEnd
            // 
            this.dtpValidFromEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpValidFromEnd, "dtpValidFromEnd");
            this.dtpValidFromEnd.Name = "dtpValidFromEnd";
            this.dtpValidFromEnd.Validated += new System.EventHandler(this.dtpValidFromEnd_Validated);
            // 
            // lblPomlcka1
            // 
            resources.ApplyResources(this.lblPomlcka1, "lblPomlcka1");
            this.lblPomlcka1.Name = "lblPomlcka1";
            // 
            // dtpValidFromBegin
            // 
            this.dtpValidFromBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpValidFromBegin, "dtpValidFromBegin");
            this.dtpValidFromBegin.Name = "dtpValidFromBegin";
            this.dtpValidFromBegin.Validated += new System.EventHandler(this.dtpValidFromBegin_Validated);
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
            // CtrUserFilterPlan
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.roundCornerPanelFill);
            this.Name = "CtrUserFilterPlan";
            resources.ApplyResources(this, "$this");
            this.roundCornerPanelFill.ResumeLayout(false);
            this.pnlRoundValues.ResumeLayout(false);
            this.pnlValues.ResumeLayout(false);
            this.pnlValues.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private Tools.UI.Common.RoundCornerPanel roundCornerPanelFill;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnStorno;
        private Tools.UI.Common.RoundCornerPanel pnlRoundValues;
        private System.Windows.Forms.Panel pnlValues;
        private System.Windows.Forms.DateTimePicker dtpValidToEnd;
        private System.Windows.Forms.Label lblPomlcka2;
        private System.Windows.Forms.DateTimePicker dtpValidToBegin;
        private System.Windows.Forms.RadioButton rdbKonecPlatnosti;
        private System.Windows.Forms.DateTimePicker dtpValidFromEnd;
        private System.Windows.Forms.Label lblPomlcka1;
        private System.Windows.Forms.DateTimePicker dtpValidFromBegin;
        private System.Windows.Forms.RadioButton rdbNaplanovane;
        private System.Windows.Forms.Label lblNadpis;
        private System.Windows.Forms.RadioButton rdbDnes;
    }
}
