namespace SytaNor.Sms.PlanSms
{
    partial class CtrPlanSms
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrPlanSms));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlPage = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.pnlRoundGrid = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.dataGridView = new SytaNor.Sms.GridSupport.Grid();
            this.dateTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameTermDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mobileTermDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.naplanovaneOdeslaniDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.messagesSmsInGrid = new SytaNor.Sms.PlanSms.CollectionMessagesSms();
            this.pnlSmsDetail = new System.Windows.Forms.Panel();
            this.ctrSendSmsDetail = new SytaNor.Sms.SendSms.CtrSendSmsDetail();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnZavri = new System.Windows.Forms.Button();
            this.btnVymaz = new System.Windows.Forms.Button();
            this.btnOdesli = new System.Windows.Forms.Button();
            this.btnPreplanuj = new System.Windows.Forms.Button();
            this.ctrFilterSet = new SytaNor.Sms.PlanSms.CtrSendUserFilter();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.pnlRoundGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.pnlSmsDetail.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.pnlPage);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // pnlPage
            // 
            this.pnlPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.pnlPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.pnlPage.Controls.Add(this.splitContainer);
            this.pnlPage.Controls.Add(this.pnlButton);
            this.pnlPage.Controls.Add(this.ctrFilterSet);
            resources.ApplyResources(this.pnlPage, "pnlPage");
            this.pnlPage.Name = "pnlPage";
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.splitContainer.Panel1.Controls.Add(this.pnlRoundGrid);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.splitContainer.Panel2.Controls.Add(this.pnlSmsDetail);
            // 
            // pnlRoundGrid
            // 
            this.pnlRoundGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.pnlRoundGrid.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.pnlRoundGrid.Controls.Add(this.dataGridView);
            resources.ApplyResources(this.pnlRoundGrid, "pnlRoundGrid");
            this.pnlRoundGrid.Name = "pnlRoundGrid";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dateTimeDataGridViewTextBoxColumn,
            this.nameTermDataGridViewTextBoxColumn,
            this.mobileTermDataGridViewTextBoxColumn,
            this.textDataGridViewTextBoxColumn,
            this.naplanovaneOdeslaniDataGridViewTextBoxColumn});
            this.dataGridView.DataSource = this.messagesSmsInGrid;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.StandardTab = true;
            this.dataGridView.CurrentCellChanged += new System.EventHandler(this.dataGridView_CurrentCellChanged);
            this.dataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
            this.dataGridView.Sorted += new System.EventHandler(this.dataGridView_Sorted);
            this.dataGridView.DoubleClick += new System.EventHandler(this.dataGridView_DoubleClick);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            // 
            // dateTimeDataGridViewTextBoxColumn
            // 
            this.dateTimeDataGridViewTextBoxColumn.DataPropertyName = "DateTime";
            resources.ApplyResources(this.dateTimeDataGridViewTextBoxColumn, "dateTimeDataGridViewTextBoxColumn");
            this.dateTimeDataGridViewTextBoxColumn.Name = "dateTimeDataGridViewTextBoxColumn";
            this.dateTimeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // nameTermDataGridViewTextBoxColumn
            // 
            this.nameTermDataGridViewTextBoxColumn.DataPropertyName = "NameTerm";
            resources.ApplyResources(this.nameTermDataGridViewTextBoxColumn, "nameTermDataGridViewTextBoxColumn");
            this.nameTermDataGridViewTextBoxColumn.Name = "nameTermDataGridViewTextBoxColumn";
            this.nameTermDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // mobileTermDataGridViewTextBoxColumn
            // 
            this.mobileTermDataGridViewTextBoxColumn.DataPropertyName = "MobileTerm";
            resources.ApplyResources(this.mobileTermDataGridViewTextBoxColumn, "mobileTermDataGridViewTextBoxColumn");
            this.mobileTermDataGridViewTextBoxColumn.Name = "mobileTermDataGridViewTextBoxColumn";
            this.mobileTermDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // textDataGridViewTextBoxColumn
            // 
            this.textDataGridViewTextBoxColumn.DataPropertyName = "Text";
            resources.ApplyResources(this.textDataGridViewTextBoxColumn, "textDataGridViewTextBoxColumn");
            this.textDataGridViewTextBoxColumn.Name = "textDataGridViewTextBoxColumn";
            this.textDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // naplanovaneOdeslaniDataGridViewTextBoxColumn
            // 
            this.naplanovaneOdeslaniDataGridViewTextBoxColumn.DataPropertyName = "NaplanovaneOdeslaniString";
            resources.ApplyResources(this.naplanovaneOdeslaniDataGridViewTextBoxColumn, "naplanovaneOdeslaniDataGridViewTextBoxColumn");
            this.naplanovaneOdeslaniDataGridViewTextBoxColumn.Name = "naplanovaneOdeslaniDataGridViewTextBoxColumn";
            this.naplanovaneOdeslaniDataGridViewTextBoxColumn.ReadOnly = true;
            this.naplanovaneOdeslaniDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // messagesSmsInGrid
            // 
            this.messagesSmsInGrid.AllowEdit = false;
            this.messagesSmsInGrid.AllowNew = false;
            this.messagesSmsInGrid.AllowRemove = true;
            this.messagesSmsInGrid.RaiseListChangedEvents = true;
            // 
            // pnlSmsDetail
            // 
            this.pnlSmsDetail.Controls.Add(this.ctrSendSmsDetail);
            resources.ApplyResources(this.pnlSmsDetail, "pnlSmsDetail");
            this.pnlSmsDetail.Name = "pnlSmsDetail";
            // 
            // ctrSendSmsDetail
            // 
            resources.ApplyResources(this.ctrSendSmsDetail, "ctrSendSmsDetail");
            this.ctrSendSmsDetail.MobileTerm = "";
            this.ctrSendSmsDetail.Name = "ctrSendSmsDetail";
            this.ctrSendSmsDetail.NameTerm = "";
            this.ctrSendSmsDetail.SmsText = "";
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnZavri);
            this.pnlButton.Controls.Add(this.btnVymaz);
            this.pnlButton.Controls.Add(this.btnOdesli);
            this.pnlButton.Controls.Add(this.btnPreplanuj);
            resources.ApplyResources(this.pnlButton, "pnlButton");
            this.pnlButton.Name = "pnlButton";
            // 
            // btnPreplanuj
            // 
            resources.ApplyResources(this.btnPreplanuj, "btnPreplanuj");
            this.btnPreplanuj.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnPreplanuj.Name = "btnPreplanuj";
            this.toolTip1.SetToolTip(this.btnPreplanuj, resources.GetString("btnPreplanuj.ToolTip"));
            this.btnPreplanuj.UseVisualStyleBackColor = true;
            this.btnPreplanuj.Click += new System.EventHandler(this.btnPreplanuj_Click);
            // 
            // btnOdesli
            // 
            resources.ApplyResources(this.btnOdesli, "btnOdesli");
            this.btnOdesli.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnOdesli.Name = "btnOdesli";
            this.toolTip1.SetToolTip(this.btnOdesli, resources.GetString("btnOdesli.ToolTip"));
            this.btnOdesli.UseVisualStyleBackColor = true;
            this.btnOdesli.Click += new System.EventHandler(this.btnOdesli_Click);
            // 
            // btnVymaz
            // 
            resources.ApplyResources(this.btnVymaz, "btnVymaz");
            this.btnVymaz.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnVymaz.Name = "btnVymaz";
            this.toolTip1.SetToolTip(this.btnVymaz, resources.GetString("btnVymaz.ToolTip"));
            this.btnVymaz.UseVisualStyleBackColor = true;
            this.btnVymaz.Click += new System.EventHandler(this.btnVymaz_Click);
            // 
            // btnZavri
            // 
            resources.ApplyResources(this.btnZavri, "btnZavri");
            this.btnZavri.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnZavri.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnZavri.Name = "btnZavri";
            this.toolTip1.SetToolTip(this.btnZavri, resources.GetString("btnZavri.ToolTip"));
            this.btnZavri.UseVisualStyleBackColor = true;
            this.btnZavri.Click += new System.EventHandler(this.btnZavri_Click);
            // 
            // ctrFilterSet
            // 
            resources.ApplyResources(this.ctrFilterSet, "ctrFilterSet");
            this.ctrFilterSet.Name = "ctrFilterSet";
            this.ctrFilterSet.CtrFilterSet_LoadClick += new System.EventHandler(this.ctrFilterSet_LoadClick);
            // 
            // CtrPlanSms
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlMain);
            this.Name = "CtrPlanSms";
            resources.ApplyResources(this, "$this");
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.pnlRoundGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.pnlSmsDetail.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.pnlPage.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlPage;
        private System.Windows.Forms.SplitContainer splitContainer;
        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlRoundGrid;
        private SytaNor.Sms.GridSupport.Grid dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn dateTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameTermDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn mobileTermDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn textDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn naplanovaneOdeslaniDataGridViewTextBoxColumn;
        private CollectionMessagesSms messagesSmsInGrid;
        private System.Windows.Forms.Panel pnlSmsDetail;
        private SytaNor.Sms.SendSms.CtrSendSmsDetail ctrSendSmsDetail;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Button btnPreplanuj;
        private System.Windows.Forms.Button btnOdesli;
        private System.Windows.Forms.Button btnVymaz;
        private System.Windows.Forms.Button btnZavri;
        private CtrSendUserFilter ctrFilterSet;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
