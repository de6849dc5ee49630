namespace SytaNor.Sms.ReceiveSms
{
   partial class CtrReceivedSms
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrReceivedSms));
         this.pnlMain = new System.Windows.Forms.Panel();
         this.pnlPage = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
         this.splitContainer = new System.Windows.Forms.SplitContainer();
         this.pnlMezeraMeziGridemaSplitterem = new System.Windows.Forms.Panel();
         this.pnlRoundGrid = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
         this.dataGridView = new SytaNor.Sms.GridSupport.Grid();
         this.receiveTimeDrararexDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.receiveTimeCGMDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.mobileOriginateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.namePacDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.textDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.deletedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
         this.serverUserNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.receivedSmsGridStubCollums = new SytaNor.Sms.ReceiveSms.ReceivedSmsGridStubCollums();
         this.pnlSmsDetail = new System.Windows.Forms.Panel();
         this.ctrReceivedSmsDetail = new SytaNor.Sms.ReceiveSms.CtrReceivedSmsDetail();
         this.ctrSmsOdpovedDetail = new SytaNor.Sms.SendSms.CtrEditSmsDetail();
         this.pnlButton = new System.Windows.Forms.Panel();
         this.btnPhrasesSingleSMS = new System.Windows.Forms.Button();
         this.btnNeuloz = new System.Windows.Forms.Button();
         this.btnUloz = new System.Windows.Forms.Button();
         this.btnOdpoved = new System.Windows.Forms.Button();
         this.btnKonverzace = new System.Windows.Forms.Button();
         this.btnVymaz = new System.Windows.Forms.Button();
         this.ctrFilterSet = new SytaNor.Sms.ReceiveSms.CtrReceiveUserFilter();
         this.btnZavri = new System.Windows.Forms.Button();
         this.pnlZalozky = new System.Windows.Forms.Panel();
         this.lblNumberSMS = new System.Windows.Forms.Label();
         this.pnlZaPoctem = new System.Windows.Forms.Panel();
         this.btnZalozkaPrijate = new System.Windows.Forms.Button();
         this.btnZalozkaOdeslane = new System.Windows.Forms.Button();
         this.btnZalozkakOdeslani = new System.Windows.Forms.Button();
         this.pnlPredZalozkama = new System.Windows.Forms.Panel();
         this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
         this.receiverSms = new SytaNor.Sms.ReceiveSms.ReceiverSmsNonvisual(this.components);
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
         this.pnlZalozky.SuspendLayout();
         this.SuspendLayout();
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
            this.receiveTimeDrararexDataGridViewTextBoxColumn,
            this.receiveTimeCGMDataGridViewTextBoxColumn,
            this.mobileOriginateDataGridViewTextBoxColumn,
            this.namePacDataGridViewTextBoxColumn,
            this.textDataGridViewTextBoxColumn,
            this.deletedDataGridViewTextBoxColumn,
            this.serverUserNameDataGridViewTextBoxColumn});
         this.dataGridView.DataSource = this.receivedSmsGridStubCollums;
         resources.ApplyResources(this.dataGridView, "dataGridView");
         this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
         this.dataGridView.Name = "dataGridView";
         this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         this.dataGridView.StandardTab = true;
         this.dataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
         this.dataGridView.CurrentCellChanged += new System.EventHandler(this.dataGridView_CurrentCellChanged);
         this.dataGridView.Sorted += new System.EventHandler(this.dataGridView_Sorted);
         this.dataGridView.Click += new System.EventHandler(this.dataGridView_Click);
         this.dataGridView.DoubleClick += new System.EventHandler(this.dataGridView_DoubleClick);
         this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
         // 
         // receiveTimeDrararexDataGridViewTextBoxColumn
         // 
         this.receiveTimeDrararexDataGridViewTextBoxColumn.DataPropertyName = "ReceiveTimeKonzulta";
         resources.ApplyResources(this.receiveTimeDrararexDataGridViewTextBoxColumn, "receiveTimeDrararexDataGridViewTextBoxColumn");
         this.receiveTimeDrararexDataGridViewTextBoxColumn.Name = "receiveTimeDrararexDataGridViewTextBoxColumn";
         this.receiveTimeDrararexDataGridViewTextBoxColumn.ReadOnly = true;
         // 
         // receiveTimeCGMDataGridViewTextBoxColumn
         // 
         this.receiveTimeCGMDataGridViewTextBoxColumn.DataPropertyName = "ReceiveTimeCGM";
         resources.ApplyResources(this.receiveTimeCGMDataGridViewTextBoxColumn, "receiveTimeCGMDataGridViewTextBoxColumn");
         this.receiveTimeCGMDataGridViewTextBoxColumn.Name = "receiveTimeCGMDataGridViewTextBoxColumn";
         this.receiveTimeCGMDataGridViewTextBoxColumn.ReadOnly = true;
         // 
         // mobileOriginateDataGridViewTextBoxColumn
         // 
         this.mobileOriginateDataGridViewTextBoxColumn.DataPropertyName = "MobileOriginate";
         resources.ApplyResources(this.mobileOriginateDataGridViewTextBoxColumn, "mobileOriginateDataGridViewTextBoxColumn");
         this.mobileOriginateDataGridViewTextBoxColumn.Name = "mobileOriginateDataGridViewTextBoxColumn";
         this.mobileOriginateDataGridViewTextBoxColumn.ReadOnly = true;
         // 
         // namePacDataGridViewTextBoxColumn
         // 
         this.namePacDataGridViewTextBoxColumn.DataPropertyName = "NamePac";
         resources.ApplyResources(this.namePacDataGridViewTextBoxColumn, "namePacDataGridViewTextBoxColumn");
         this.namePacDataGridViewTextBoxColumn.Name = "namePacDataGridViewTextBoxColumn";
         this.namePacDataGridViewTextBoxColumn.ReadOnly = true;
         // 
         // textDataGridViewTextBoxColumn
         // 
         this.textDataGridViewTextBoxColumn.DataPropertyName = "Text";
         resources.ApplyResources(this.textDataGridViewTextBoxColumn, "textDataGridViewTextBoxColumn");
         this.textDataGridViewTextBoxColumn.Name = "textDataGridViewTextBoxColumn";
         this.textDataGridViewTextBoxColumn.ReadOnly = true;
         // 
         // deletedDataGridViewTextBoxColumn
         // 
         this.deletedDataGridViewTextBoxColumn.DataPropertyName = "Deleted";
         resources.ApplyResources(this.deletedDataGridViewTextBoxColumn, "deletedDataGridViewTextBoxColumn");
         this.deletedDataGridViewTextBoxColumn.Name = "deletedDataGridViewTextBoxColumn";
         this.deletedDataGridViewTextBoxColumn.ReadOnly = true;
         this.deletedDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
         // 
         // serverUserNameDataGridViewTextBoxColumn
         // 
         this.serverUserNameDataGridViewTextBoxColumn.DataPropertyName = "ServerUserName";
         resources.ApplyResources(this.serverUserNameDataGridViewTextBoxColumn, "serverUserNameDataGridViewTextBoxColumn");
         this.serverUserNameDataGridViewTextBoxColumn.Name = "serverUserNameDataGridViewTextBoxColumn";
         this.serverUserNameDataGridViewTextBoxColumn.ReadOnly = true;
         // 
         // receivedSmsGridStubCollums
         // 
         this.receivedSmsGridStubCollums.AllowEdit = true;
         this.receivedSmsGridStubCollums.AllowNew = false;
         this.receivedSmsGridStubCollums.AllowRemove = true;
         this.receivedSmsGridStubCollums.RaiseListChangedEvents = true;
         // 
         // pnlSmsDetail
         // 
         this.pnlSmsDetail.Controls.Add(this.ctrReceivedSmsDetail);
         this.pnlSmsDetail.Controls.Add(this.ctrSmsOdpovedDetail);
         resources.ApplyResources(this.pnlSmsDetail, "pnlSmsDetail");
         this.pnlSmsDetail.Name = "pnlSmsDetail";
         // 
         // ctrReceivedSmsDetail
         // 
         resources.ApplyResources(this.ctrReceivedSmsDetail, "ctrReceivedSmsDetail");
         this.ctrReceivedSmsDetail.MobileOriginate = "";
         this.ctrReceivedSmsDetail.Name = "ctrReceivedSmsDetail";
         this.ctrReceivedSmsDetail.NamePac = "";
         this.ctrReceivedSmsDetail.ReceiveTimeCGM = new System.DateTime(((long)(0)));
         this.ctrReceivedSmsDetail.ReceiveTimeKonzulta = new System.DateTime(((long)(0)));
         this.ctrReceivedSmsDetail.ServerUserName = "";
         this.ctrReceivedSmsDetail.SmsText = "";
         // 
         // ctrSmsOdpovedDetail
         // 
         resources.ApplyResources(this.ctrSmsOdpovedDetail, "ctrSmsOdpovedDetail");
         this.ctrSmsOdpovedDetail.MobileTerm = "";
         this.ctrSmsOdpovedDetail.Name = "ctrSmsOdpovedDetail";
         this.ctrSmsOdpovedDetail.NameTerm = "";
         this.ctrSmsOdpovedDetail.SmsText = "";
         this.ctrSmsOdpovedDetail.ValidFrom = new System.DateTime(((long)(0)));
         this.ctrSmsOdpovedDetail.ValidTo = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
         // 
         // pnlButton
         // 
         this.pnlButton.Controls.Add(this.btnPhrasesSingleSMS);
         this.pnlButton.Controls.Add(this.btnNeuloz);
         this.pnlButton.Controls.Add(this.btnUloz);
         this.pnlButton.Controls.Add(this.btnOdpoved);
         this.pnlButton.Controls.Add(this.btnKonverzace);
         this.pnlButton.Controls.Add(this.btnVymaz);
         this.pnlButton.Controls.Add(this.ctrFilterSet);
         this.pnlButton.Controls.Add(this.btnZavri);
         resources.ApplyResources(this.pnlButton, "pnlButton");
         this.pnlButton.Name = "pnlButton";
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
         // btnOdpoved
         // 
         resources.ApplyResources(this.btnOdpoved, "btnOdpoved");
         this.btnOdpoved.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
         this.btnOdpoved.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
         this.btnOdpoved.Name = "btnOdpoved";
         this.toolTip1.SetToolTip(this.btnOdpoved, resources.GetString("btnOdpoved.ToolTip"));
         this.btnOdpoved.UseVisualStyleBackColor = true;
         this.btnOdpoved.Click += new System.EventHandler(this.btnOdpoved_Click);
         // 
         // btnKonverzace
         // 
         resources.ApplyResources(this.btnKonverzace, "btnKonverzace");
         this.btnKonverzace.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
         this.btnKonverzace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
         this.btnKonverzace.Name = "btnKonverzace";
         this.toolTip1.SetToolTip(this.btnKonverzace, resources.GetString("btnKonverzace.ToolTip"));
         this.btnKonverzace.UseVisualStyleBackColor = true;
         this.btnKonverzace.Click += new System.EventHandler(this.btnKonverzace_Click);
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
         // ctrFilterSet
         // 
         resources.ApplyResources(this.ctrFilterSet, "ctrFilterSet");
         this.ctrFilterSet.Name = "ctrFilterSet";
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
         // pnlZalozky
         // 
         this.pnlZalozky.BackColor = System.Drawing.Color.White;
         this.pnlZalozky.Controls.Add(this.lblNumberSMS);
         this.pnlZalozky.Controls.Add(this.pnlZaPoctem);
         this.pnlZalozky.Controls.Add(this.btnZalozkaPrijate);
         this.pnlZalozky.Controls.Add(this.btnZalozkaOdeslane);
         this.pnlZalozky.Controls.Add(this.btnZalozkakOdeslani);
         this.pnlZalozky.Controls.Add(this.pnlPredZalozkama);
         resources.ApplyResources(this.pnlZalozky, "pnlZalozky");
         this.pnlZalozky.Name = "pnlZalozky";
         // 
         // lblNumberSMS
         // 
         resources.ApplyResources(this.lblNumberSMS, "lblNumberSMS");
         this.lblNumberSMS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
         this.lblNumberSMS.Name = "lblNumberSMS";
         // 
         // pnlZaPoctem
         // 
         resources.ApplyResources(this.pnlZaPoctem, "pnlZaPoctem");
         this.pnlZaPoctem.Name = "pnlZaPoctem";
         // 
         // btnZalozkaPrijate
         // 
         this.btnZalozkaPrijate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(226)))), ((int)(((byte)(242)))));
         resources.ApplyResources(this.btnZalozkaPrijate, "btnZalozkaPrijate");
         this.btnZalozkaPrijate.FlatAppearance.BorderSize = 0;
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
         this.btnZalozkakOdeslani.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
         resources.ApplyResources(this.btnZalozkakOdeslani, "btnZalozkakOdeslani");
         this.btnZalozkakOdeslani.FlatAppearance.BorderColor = System.Drawing.Color.White;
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
         // CtrReceivedSms
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
         this.Controls.Add(this.pnlMain);
         this.Name = "CtrReceivedSms";
         resources.ApplyResources(this, "$this");
         this.pnlMain.ResumeLayout(false);
         this.pnlPage.ResumeLayout(false);
         this.splitContainer.Panel1.ResumeLayout(false);
         this.splitContainer.Panel2.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
         this.splitContainer.ResumeLayout(false);
         this.pnlRoundGrid.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
         this.pnlSmsDetail.ResumeLayout(false);
         this.pnlButton.ResumeLayout(false);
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
      private System.Windows.Forms.Panel pnlZalozky;
      private System.Windows.Forms.Button btnZalozkaOdeslane;
      private System.Windows.Forms.Button btnZalozkakOdeslani;
      private System.Windows.Forms.Panel pnlPredZalozkama;
      private System.Windows.Forms.Panel pnlSmsDetail;
      private CtrReceivedSmsDetail ctrReceivedSmsDetail;
      private System.Windows.Forms.ToolTip toolTip1;
      private System.Windows.Forms.Panel pnlMezeraMeziGridemaSplitterem;
      private System.Windows.Forms.Button btnZalozkaPrijate;
      private System.Windows.Forms.Panel pnlButton;
      protected internal System.Windows.Forms.Button btnZavri;
      private ReceivedSmsGridStubCollums receivedSmsGridStubCollums;
      private System.Windows.Forms.DataGridViewTextBoxColumn receiveTimeDrararexDataGridViewTextBoxColumn;
      private System.Windows.Forms.DataGridViewTextBoxColumn receiveTimeCGMDataGridViewTextBoxColumn;
      private System.Windows.Forms.DataGridViewTextBoxColumn mobileOriginateDataGridViewTextBoxColumn;
      private System.Windows.Forms.DataGridViewTextBoxColumn namePacDataGridViewTextBoxColumn;
      private System.Windows.Forms.DataGridViewTextBoxColumn textDataGridViewTextBoxColumn;
      private System.Windows.Forms.DataGridViewCheckBoxColumn deletedDataGridViewTextBoxColumn;
      private System.Windows.Forms.DataGridViewTextBoxColumn serverUserNameDataGridViewTextBoxColumn;
      private System.Windows.Forms.Button btnKonverzace;
      private System.Windows.Forms.Button btnOdpoved;
      private SytaNor.Sms.SendSms.CtrEditSmsDetail ctrSmsOdpovedDetail;
      private System.Windows.Forms.Button btnPhrasesSingleSMS;
      private System.Windows.Forms.Button btnNeuloz;
      private System.Windows.Forms.Button btnUloz;
      private System.Windows.Forms.Button btnVymaz;
      private CtrReceiveUserFilter ctrFilterSet;
      private ReceiverSmsNonvisual receiverSms;
      private System.Windows.Forms.Panel pnlZaPoctem;
      private System.Windows.Forms.Label lblNumberSMS;
   }
}
