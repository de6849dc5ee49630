namespace SytaNor.Sms.SendSms
{
    partial class CtrSendSms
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrSendSms));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.pnlMezeraMeziGridemaSplitterem = new System.Windows.Forms.Panel();
            this.pnlRoundGrid = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.dataGridView = new SytaNor.Sms.GridSupport.Grid();
            this.dateTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.smsTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameTermDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mobileTermDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.countSmsCharsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selectedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.protocolDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.messagesSmsInGrid = new SytaNor.Sms.SendSms.CollectionMessagesSms();
            this.pnlSmsDetail = new System.Windows.Forms.Panel();
            this.ctrEditSmsDetail = new SytaNor.Sms.SendSms.CtrEditSmsDetail();
            this.ctrSendSmsDetail = new SytaNor.Sms.SendSms.CtrSendSmsDetail();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlPage = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.pnlButtonsEdit = new System.Windows.Forms.Panel();
            this.btnUloz = new System.Windows.Forms.Button();
            this.btnNeuloz = new System.Windows.Forms.Button();
            this.btnPhrasesSingleSMS = new System.Windows.Forms.Button();
            this.pnlPredFiltrem = new System.Windows.Forms.Panel();
            this.btnPlan = new System.Windows.Forms.Button();
            this.btnZavri = new System.Windows.Forms.Button();
            this.btnOdesli = new System.Windows.Forms.Button();
            this.btnPhrasesMultipleSMS = new System.Windows.Forms.Button();
            this.btnPridej = new System.Windows.Forms.Button();
            this.btnUcet = new System.Windows.Forms.Button();
            this.btnUprav = new System.Windows.Forms.Button();
            this.btnVymaz = new System.Windows.Forms.Button();
            this.pnlZalozky = new System.Windows.Forms.Panel();
            this.ctrExpiraceKreditu = new SytaNor.Sms.SendSms.CtrExpiraceKreditu();
            this.btnDobitKredit = new System.Windows.Forms.Button();
            this.btnDobitKreditHelp = new System.Windows.Forms.Button();
            this.lblNumberSMStoSend = new System.Windows.Forms.Label();
            this.btnZalozkaPrijate = new System.Windows.Forms.Button();
            this.btnZalozkaOdeslane = new System.Windows.Forms.Button();
            this.btnZalozkakOdeslani = new System.Windows.Forms.Button();
            this.pnlPredZalozkama = new System.Windows.Forms.Panel();
            this.ctrKredit = new SytaNor.Sms.SendSms.CtrKredit();
            this.pnlZaKreditem = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.pnlRoundGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.pnlSmsDetail.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlPage.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.pnlButtonsEdit.SuspendLayout();
            this.pnlPredFiltrem.SuspendLayout();
            this.pnlZalozky.SuspendLayout();
            this.SuspendLayout();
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
            this.splitContainer.Panel1.Controls.Add(this.pnlMezeraMeziGridemaSplitterem);
            this.splitContainer.Panel1.Controls.Add(this.pnlRoundGrid);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.splitContainer.Panel2.Controls.Add(this.pnlSmsDetail);
            this.splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
            // 
            // pnlMezeraMeziGridemaSplitterem
            // 
            resources.ApplyResources(this.pnlMezeraMeziGridemaSplitterem, "pnlMezeraMeziGridemaSplitterem");
            this.pnlMezeraMeziGridemaSplitterem.Name = "pnlMezeraMeziGridemaSplitterem";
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
            this.smsTypeDataGridViewTextBoxColumn,
            this.nameTermDataGridViewTextBoxColumn,
            this.mobileTermDataGridViewTextBoxColumn,
            this.textDataGridViewTextBoxColumn,
            this.countSmsCharsDataGridViewTextBoxColumn,
            this.selectedDataGridViewCheckBoxColumn,
            this.protocolDataGridViewTextBoxColumn});
            this.dataGridView.DataSource = this.messagesSmsInGrid;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.StandardTab = true;
            this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
            this.dataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            this.dataGridView.CurrentCellChanged += new System.EventHandler(this.dataGridView_CurrentCellChanged);
            this.dataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView_CurrentCellDirtyStateChanged);
            this.dataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
            this.dataGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.DataGridView1_RowsRemoved);
            this.dataGridView.Sorted += new System.EventHandler(this.dataGridView_Sorted);
            this.dataGridView.Click += new System.EventHandler(this.dataGridView_Click);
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
            // smsTypeDataGridViewTextBoxColumn
            // 
            this.smsTypeDataGridViewTextBoxColumn.DataPropertyName = "SmsType";
            this.smsTypeDataGridViewTextBoxColumn.Name = "smsTypeDataGridViewTextBoxColumn";
            this.smsTypeDataGridViewTextBoxColumn.ReadOnly = true;
            this.smsTypeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            resources.ApplyResources(this.smsTypeDataGridViewTextBoxColumn, "smsTypeDataGridViewTextBoxColumn");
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
            // countSmsCharsDataGridViewTextBoxColumn
            // 
            this.countSmsCharsDataGridViewTextBoxColumn.DataPropertyName = "CountSmsChars";
            this.countSmsCharsDataGridViewTextBoxColumn.Name = "countSmsCharsDataGridViewTextBoxColumn";
            this.countSmsCharsDataGridViewTextBoxColumn.ReadOnly = true;
            resources.ApplyResources(this.countSmsCharsDataGridViewTextBoxColumn, "countSmsCharsDataGridViewTextBoxColumn");
            // 
            // selectedDataGridViewCheckBoxColumn
            // 
            this.selectedDataGridViewCheckBoxColumn.DataPropertyName = "Selected";
            this.selectedDataGridViewCheckBoxColumn.Name = "selectedDataGridViewCheckBoxColumn";
            resources.ApplyResources(this.selectedDataGridViewCheckBoxColumn, "selectedDataGridViewCheckBoxColumn");
            // 
            // protocolDataGridViewTextBoxColumn
            // 
            this.protocolDataGridViewTextBoxColumn.DataPropertyName = "Protocol";
            this.protocolDataGridViewTextBoxColumn.Name = "protocolDataGridViewTextBoxColumn";
            this.protocolDataGridViewTextBoxColumn.ReadOnly = true;
            this.protocolDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            resources.ApplyResources(this.protocolDataGridViewTextBoxColumn, "protocolDataGridViewTextBoxColumn");
            // 
            // messagesSmsInGrid
            // 
            this.messagesSmsInGrid.AllowEdit = true;
            this.messagesSmsInGrid.AllowNew = false;
            this.messagesSmsInGrid.AllowRemove = true;
            this.messagesSmsInGrid.RaiseListChangedEvents = true;
            // 
            // pnlSmsDetail
            // 
            this.pnlSmsDetail.Controls.Add(this.ctrEditSmsDetail);
            this.pnlSmsDetail.Controls.Add(this.ctrSendSmsDetail);
            resources.ApplyResources(this.pnlSmsDetail, "pnlSmsDetail");
            this.pnlSmsDetail.Name = "pnlSmsDetail";
            // 
            // ctrEditSmsDetail
            // 
            resources.ApplyResources(this.ctrEditSmsDetail, "ctrEditSmsDetail");
            this.ctrEditSmsDetail.MobileTerm = "";
            this.ctrEditSmsDetail.Name = "ctrEditSmsDetail";
            this.ctrEditSmsDetail.NameTerm = "";
            this.ctrEditSmsDetail.SmsText = "";
            this.ctrEditSmsDetail.ValidFrom = new System.DateTime(((long)(0)));
            this.ctrEditSmsDetail.ValidTo = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            // 
            // ctrSendSmsDetail
            // 
            resources.ApplyResources(this.ctrSendSmsDetail, "ctrSendSmsDetail");
            this.ctrSendSmsDetail.MobileTerm = "";
            this.ctrSendSmsDetail.Name = "ctrSendSmsDetail";
            this.ctrSendSmsDetail.NameTerm = "";
            this.ctrSendSmsDetail.SmsText = "";
            this.ctrSendSmsDetail.ValidFrom = new System.DateTime(2016, 2, 16, 12, 54, 2, 717);
            this.ctrSendSmsDetail.ValidTo = new System.DateTime(2016, 2, 16, 12, 54, 2, 717);
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.pnlPage);
            this.pnlMain.Controls.Add(this.pnlZalozky);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // pnlPage
            // 
            this.pnlPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            this.pnlPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.pnlPage.Controls.Add(this.splitContainer);
            this.pnlPage.Controls.Add(this.pnlButton);
            resources.ApplyResources(this.pnlPage, "pnlPage");
            this.pnlPage.Name = "pnlPage";
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.pnlButtonsEdit);
            this.pnlButton.Controls.Add(this.pnlPredFiltrem);
            resources.ApplyResources(this.pnlButton, "pnlButton");
            this.pnlButton.Name = "pnlButton";
            // 
            // pnlButtonsEdit
            // 
            this.pnlButtonsEdit.Controls.Add(this.btnUloz);
            this.pnlButtonsEdit.Controls.Add(this.btnNeuloz);
            this.pnlButtonsEdit.Controls.Add(this.btnPhrasesSingleSMS);
            resources.ApplyResources(this.pnlButtonsEdit, "pnlButtonsEdit");
            this.pnlButtonsEdit.Name = "pnlButtonsEdit";
            // 
            // btnUloz
            // 
            resources.ApplyResources(this.btnUloz, "btnUloz");
            this.btnUloz.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.btnUloz.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnUloz.Name = "btnUloz";
            this.toolTip1.SetToolTip(this.btnUloz, resources.GetString("btnUloz.ToolTip"));
            this.btnUloz.UseVisualStyleBackColor = true;
            this.btnUloz.Click += new System.EventHandler(this.btnUloz_Click);
            // 
            // btnNeuloz
            // 
            resources.ApplyResources(this.btnNeuloz, "btnNeuloz");
            this.btnNeuloz.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.btnNeuloz.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnNeuloz.Name = "btnNeuloz";
            this.toolTip1.SetToolTip(this.btnNeuloz, resources.GetString("btnNeuloz.ToolTip"));
            this.btnNeuloz.UseVisualStyleBackColor = true;
            this.btnNeuloz.Click += new System.EventHandler(this.btnNeuloz_Click);
            // 
            // btnPhrasesSingleSMS
            // 
            resources.ApplyResources(this.btnPhrasesSingleSMS, "btnPhrasesSingleSMS");
            this.btnPhrasesSingleSMS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.btnPhrasesSingleSMS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnPhrasesSingleSMS.Name = "btnPhrasesSingleSMS";
            this.toolTip1.SetToolTip(this.btnPhrasesSingleSMS, resources.GetString("btnPhrasesSingleSMS.ToolTip"));
            this.btnPhrasesSingleSMS.UseVisualStyleBackColor = true;
            this.btnPhrasesSingleSMS.Click += new System.EventHandler(this.btnPhrasesSingleSMS_Click);
            // 
            // pnlPredFiltrem
            // 
            this.pnlPredFiltrem.Controls.Add(this.btnPlan);
            this.pnlPredFiltrem.Controls.Add(this.btnZavri);
            this.pnlPredFiltrem.Controls.Add(this.btnOdesli);
            this.pnlPredFiltrem.Controls.Add(this.btnPhrasesMultipleSMS);
            this.pnlPredFiltrem.Controls.Add(this.btnPridej);
            this.pnlPredFiltrem.Controls.Add(this.btnUcet);
            this.pnlPredFiltrem.Controls.Add(this.btnUprav);
            this.pnlPredFiltrem.Controls.Add(this.btnVymaz);
            resources.ApplyResources(this.pnlPredFiltrem, "pnlPredFiltrem");
            this.pnlPredFiltrem.Name = "pnlPredFiltrem";
            // 
            // btnPlan
            // 
            resources.ApplyResources(this.btnPlan, "btnPlan");
            this.btnPlan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.btnPlan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnPlan.Name = "btnPlan";
            this.toolTip1.SetToolTip(this.btnPlan, resources.GetString("btnPlan.ToolTip"));
            this.btnPlan.UseVisualStyleBackColor = true;
            this.btnPlan.Click += new System.EventHandler(this.btnNaplanovat_Click);
            // 
            // btnZavri
            // 
            resources.ApplyResources(this.btnZavri, "btnZavri");
            this.btnZavri.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.btnZavri.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnZavri.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnZavri.Name = "btnZavri";
            this.toolTip1.SetToolTip(this.btnZavri, resources.GetString("btnZavri.ToolTip"));
            this.btnZavri.UseVisualStyleBackColor = true;
            this.btnZavri.Click += new System.EventHandler(this.btnZavri_Click);
            // 
            // btnOdesli
            // 
            resources.ApplyResources(this.btnOdesli, "btnOdesli");
            this.btnOdesli.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.btnOdesli.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnOdesli.Name = "btnOdesli";
            this.toolTip1.SetToolTip(this.btnOdesli, resources.GetString("btnOdesli.ToolTip"));
            this.btnOdesli.UseVisualStyleBackColor = true;
            this.btnOdesli.Click += new System.EventHandler(this.btnOdesli_Click);
            // 
            // btnPhrasesMultipleSMS
            // 
            resources.ApplyResources(this.btnPhrasesMultipleSMS, "btnPhrasesMultipleSMS");
            this.btnPhrasesMultipleSMS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.btnPhrasesMultipleSMS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnPhrasesMultipleSMS.Name = "btnPhrasesMultipleSMS";
            this.toolTip1.SetToolTip(this.btnPhrasesMultipleSMS, resources.GetString("btnPhrasesMultipleSMS.ToolTip"));
            this.btnPhrasesMultipleSMS.UseVisualStyleBackColor = true;
            this.btnPhrasesMultipleSMS.Click += new System.EventHandler(this.btnPhrasesMultipleSMS_Click);
            // 
            // btnPridej
            // 
            resources.ApplyResources(this.btnPridej, "btnPridej");
            this.btnPridej.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.btnPridej.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnPridej.Name = "btnPridej";
            this.toolTip1.SetToolTip(this.btnPridej, resources.GetString("btnPridej.ToolTip"));
            this.btnPridej.UseVisualStyleBackColor = true;
            this.btnPridej.Click += new System.EventHandler(this.btnPridej_Click);
            // 
            // btnUcet
            // 
            resources.ApplyResources(this.btnUcet, "btnUcet");
            this.btnUcet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.btnUcet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnUcet.Name = "btnUcet";
            this.toolTip1.SetToolTip(this.btnUcet, resources.GetString("btnUcet.ToolTip"));
            this.btnUcet.UseVisualStyleBackColor = true;
            this.btnUcet.Click += new System.EventHandler(this.btnUcet_Click);
            // 
            // btnUprav
            // 
            resources.ApplyResources(this.btnUprav, "btnUprav");
            this.btnUprav.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.btnUprav.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnUprav.Name = "btnUprav";
            this.toolTip1.SetToolTip(this.btnUprav, resources.GetString("btnUprav.ToolTip"));
            this.btnUprav.UseVisualStyleBackColor = true;
            this.btnUprav.Click += new System.EventHandler(this.btnUprav_Click);
            // 
            // btnVymaz
            // 
            resources.ApplyResources(this.btnVymaz, "btnVymaz");
            this.btnVymaz.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            this.btnVymaz.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnVymaz.Name = "btnVymaz";
            this.toolTip1.SetToolTip(this.btnVymaz, resources.GetString("btnVymaz.ToolTip"));
            this.btnVymaz.UseVisualStyleBackColor = true;
            this.btnVymaz.Click += new System.EventHandler(this.btnVymaz_Click);
            // 
            // pnlZalozky
            // 
            this.pnlZalozky.BackColor = System.Drawing.Color.White;
            this.pnlZalozky.Controls.Add(this.ctrExpiraceKreditu);
            this.pnlZalozky.Controls.Add(this.btnDobitKredit);
            this.pnlZalozky.Controls.Add(this.btnDobitKreditHelp);
            this.pnlZalozky.Controls.Add(this.lblNumberSMStoSend);
            this.pnlZalozky.Controls.Add(this.btnZalozkaPrijate);
            this.pnlZalozky.Controls.Add(this.btnZalozkaOdeslane);
            this.pnlZalozky.Controls.Add(this.btnZalozkakOdeslani);
            this.pnlZalozky.Controls.Add(this.pnlPredZalozkama);
            this.pnlZalozky.Controls.Add(this.ctrKredit);
            this.pnlZalozky.Controls.Add(this.pnlZaKreditem);
            resources.ApplyResources(this.pnlZalozky, "pnlZalozky");
            this.pnlZalozky.Name = "pnlZalozky";
            // 
            // ctrExpiraceKreditu
            // 
            resources.ApplyResources(this.ctrExpiraceKreditu, "ctrExpiraceKreditu");
            this.ctrExpiraceKreditu.KreditExpDate = "";
            this.ctrExpiraceKreditu.Name = "ctrExpiraceKreditu";
            // 
            // btnDobitKredit
            // 
            this.btnDobitKredit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            resources.ApplyResources(this.btnDobitKredit, "btnDobitKredit");
            this.btnDobitKredit.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDobitKredit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnDobitKredit.Name = "btnDobitKredit";
            this.toolTip1.SetToolTip(this.btnDobitKredit, resources.GetString("btnDobitKredit.ToolTip"));
            this.btnDobitKredit.UseVisualStyleBackColor = true;
            this.btnDobitKredit.Click += new System.EventHandler(this.btnDobitKredit_Click);
            // 
            // btnDobitKreditHelp
            // 
            this.btnDobitKreditHelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            resources.ApplyResources(this.btnDobitKreditHelp, "btnDobitKreditHelp");
            this.btnDobitKreditHelp.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDobitKreditHelp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
            this.btnDobitKreditHelp.Name = "btnDobitKreditHelp";
            this.toolTip1.SetToolTip(this.btnDobitKreditHelp, resources.GetString("btnDobitKreditHelp.ToolTip"));
            this.btnDobitKreditHelp.UseVisualStyleBackColor = true;
            this.btnDobitKreditHelp.Click += new System.EventHandler(this.btnDobitKreditHelp_Click);
            // 
            // lblNumberSMStoSend
            // 
            resources.ApplyResources(this.lblNumberSMStoSend, "lblNumberSMStoSend");
            this.lblNumberSMStoSend.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
            this.lblNumberSMStoSend.Name = "lblNumberSMStoSend";
            // 
            // btnZalozkaPrijate
            // 
            this.btnZalozkaPrijate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            resources.ApplyResources(this.btnZalozkaPrijate, "btnZalozkaPrijate");
            this.btnZalozkaPrijate.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnZalozkaPrijate.Name = "btnZalozkaPrijate";
            this.toolTip1.SetToolTip(this.btnZalozkaPrijate, resources.GetString("btnZalozkaPrijate.ToolTip"));
            this.btnZalozkaPrijate.UseVisualStyleBackColor = false;
            this.btnZalozkaPrijate.Click += new System.EventHandler(this.btnZalozkaPrijate_Click);
            // 
            // btnZalozkaOdeslane
            // 
            this.btnZalozkaOdeslane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
            resources.ApplyResources(this.btnZalozkaOdeslane, "btnZalozkaOdeslane");
            this.btnZalozkaOdeslane.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnZalozkaOdeslane.Name = "btnZalozkaOdeslane";
            this.toolTip1.SetToolTip(this.btnZalozkaOdeslane, resources.GetString("btnZalozkaOdeslane.ToolTip"));
            this.btnZalozkaOdeslane.UseVisualStyleBackColor = false;
            this.btnZalozkaOdeslane.Click += new System.EventHandler(this.btnZalozkaOdeslane_Click);
            // 
            // btnZalozkakOdeslani
            // 
            this.btnZalozkakOdeslani.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(226)))), ((int)(((byte)(242)))));
            resources.ApplyResources(this.btnZalozkakOdeslani, "btnZalozkakOdeslani");
            this.btnZalozkakOdeslani.FlatAppearance.BorderSize = 0;
            this.btnZalozkakOdeslani.Name = "btnZalozkakOdeslani";
            this.toolTip1.SetToolTip(this.btnZalozkakOdeslani, resources.GetString("btnZalozkakOdeslani.ToolTip"));
            this.btnZalozkakOdeslani.UseVisualStyleBackColor = false;
            this.btnZalozkakOdeslani.Click += new System.EventHandler(this.btnZalozkakOdeslani_Click);
            // 
            // pnlPredZalozkama
            // 
            resources.ApplyResources(this.pnlPredZalozkama, "pnlPredZalozkama");
            this.pnlPredZalozkama.Name = "pnlPredZalozkama";
            // 
            // ctrKredit
            // 
            resources.ApplyResources(this.ctrKredit, "ctrKredit");
            this.ctrKredit.IsKreditHighlighted = false;
            this.ctrKredit.Name = "ctrKredit";
            this.ctrKredit.SmsKredit = -1;
            this.ctrKredit.TextKredit = "Předplaceno --- SMS (cena: --- Kč bez DPH)";
            // 
            // pnlZaKreditem
            // 
            resources.ApplyResources(this.pnlZaKreditem, "pnlZaKreditem");
            this.pnlZaKreditem.Name = "pnlZaKreditem";
            // 
            // CtrSendSms
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlMain);
            this.Name = "CtrSendSms";
            resources.ApplyResources(this, "$this");
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.pnlRoundGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.pnlSmsDetail.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlPage.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.pnlButtonsEdit.ResumeLayout(false);
            this.pnlPredFiltrem.ResumeLayout(false);
            this.pnlZalozky.ResumeLayout(false);
            this.pnlZalozky.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion 

        private System.Windows.Forms.Panel pnlMain;
        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlPage;
        private System.Windows.Forms.SplitContainer splitContainer;

        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlRoundGrid;
        private SytaNor.Sms.GridSupport.Grid dataGridView;

        private System.Windows.Forms.Panel pnlButton;

        private System.Windows.Forms.Button btnUcet;
        private System.Windows.Forms.Button btnOdesli;

        private System.Windows.Forms.Button btnVymaz;
        private System.Windows.Forms.Button btnNeuloz;
        private System.Windows.Forms.Button btnUloz;
        private System.Windows.Forms.Button btnUprav;
        private System.Windows.Forms.Button btnPridej;
        protected internal System.Windows.Forms.Button btnZavri;

        private System.Windows.Forms.Panel pnlZalozky;
        private System.Windows.Forms.Button btnZalozkaOdeslane;
        private System.Windows.Forms.Button btnZalozkakOdeslani;
        private System.Windows.Forms.Panel pnlZaKreditem;
        private System.Windows.Forms.Panel pnlPredZalozkama;

        private System.Windows.Forms.Panel pnlSmsDetail;
        private CtrSendSmsDetail ctrSendSmsDetail;
        private CollectionMessagesSms messagesSmsInGrid;

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlMezeraMeziGridemaSplitterem;
        private System.Windows.Forms.Label lblNumberSMStoSend;
        private System.Windows.Forms.Button btnPhrasesMultipleSMS;
        private System.Windows.Forms.Button btnPhrasesSingleSMS;
        private CtrKredit ctrKredit;
        private System.Windows.Forms.Button btnZalozkaPrijate;

        private System.Windows.Forms.Panel pnlPredFiltrem;

        private System.Windows.Forms.Panel pnlButtonsEdit;
        private SytaNor.Sms.SendSms.CtrEditSmsDetail ctrEditSmsDetail;
        private System.Windows.Forms.Button btnPlan;
        private System.Windows.Forms.DataGridViewTextBoxColumn dateTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn smsTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameTermDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn mobileTermDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn textDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn countSmsCharsDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selectedDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn protocolDataGridViewTextBoxColumn;
        private System.Windows.Forms.Button btnDobitKreditHelp;
        private SytaNor.Sms.SendSms.CtrExpiraceKreditu ctrExpiraceKreditu;
        private System.Windows.Forms.Button btnDobitKredit;
    }
}
