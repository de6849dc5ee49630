using System;
using System.Windows.Forms;

namespace SytaNor.Sms.StoreSms
{
    public partial class CtrStoreSms
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrStoreSms));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlPage = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.pnlMezeraMeziGridemaSplitterem = new System.Windows.Forms.Panel();
            this.pnlRoundGrid = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
            this.dataGridView = new SytaNor.Sms.GridSupport.Grid();
            this.dateTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameTermDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mobileTermDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.countSmsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusSmsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameUserDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.serverUserNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.storedSmsGridStubCollums = new StoredSmsGridStubCollums();
            this.pnlSmsDetail = new System.Windows.Forms.Panel();
            this.ctrSmsDetail = new CtrStoreSmsDetail();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.ctrFilterSet = new CtrStoreUserFilter();
            this.pnlPredFiltrem = new System.Windows.Forms.Panel();
            this.btnZavri = new System.Windows.Forms.Button();
            this.btnKonverzace = new System.Windows.Forms.Button();
            this.btnVymaz = new System.Windows.Forms.Button();
            this.pnlZalozky = new System.Windows.Forms.Panel();
            this.lblNumberSMS = new System.Windows.Forms.Label();
            this.btnZalozkaPrijate = new System.Windows.Forms.Button();
            this.btnZalozkaOdeslane = new System.Windows.Forms.Button();
            this.btnZalozkakOdeslani = new System.Windows.Forms.Button();
            this.pnlPredZalozkama = new System.Windows.Forms.Panel();
            this.pnlZaPoctem = new System.Windows.Forms.Panel();
            this.deliverySatusReader = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.DeliveryStatusTimer = new TimerDelivery(this.components);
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
            this.pnlPredFiltrem.SuspendLayout();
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
            this.nameTermDataGridViewTextBoxColumn,
            this.mobileTermDataGridViewTextBoxColumn,
            this.textDataGridViewTextBoxColumn,
            this.countSmsDataGridViewTextBoxColumn,
            this.statusSmsDataGridViewTextBoxColumn,
            this.nameUserDataGridViewTextBoxColumn,
            this.serverUserNameDataGridViewTextBoxColumn});
            this.dataGridView.DataSource = this.storedSmsGridStubCollums;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.StandardTab = true;
            this.dataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            this.dataGridView.CurrentCellChanged += new System.EventHandler(this.dataGridView_CurrentCellChanged);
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
            // countSmsDataGridViewTextBoxColumn
            // 
            this.countSmsDataGridViewTextBoxColumn.DataPropertyName = "CountSmsChars";
            this.countSmsDataGridViewTextBoxColumn.Name = "countSmsDataGridViewTextBoxColumn";
            this.countSmsDataGridViewTextBoxColumn.ReadOnly = true;
            resources.ApplyResources(this.countSmsDataGridViewTextBoxColumn, "countSmsDataGridViewTextBoxColumn");
            // 
            // statusSmsDataGridViewTextBoxColumn
            // 
            this.statusSmsDataGridViewTextBoxColumn.DataPropertyName = "StatusSms";
            this.statusSmsDataGridViewTextBoxColumn.Name = "statusSmsDataGridViewTextBoxColumn";
            resources.ApplyResources(this.statusSmsDataGridViewTextBoxColumn, "statusSmsDataGridViewTextBoxColumn");
            // 
            // nameUserDataGridViewTextBoxColumn
            // 
            this.nameUserDataGridViewTextBoxColumn.DataPropertyName = "NameUser";
            resources.ApplyResources(this.nameUserDataGridViewTextBoxColumn, "nameUserDataGridViewTextBoxColumn");
            this.nameUserDataGridViewTextBoxColumn.Name = "nameUserDataGridViewTextBoxColumn";
            this.nameUserDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // serverUserNameDataGridViewTextBoxColumn
            // 
            this.serverUserNameDataGridViewTextBoxColumn.DataPropertyName = "ServerUserName";
            resources.ApplyResources(this.serverUserNameDataGridViewTextBoxColumn, "serverUserNameDataGridViewTextBoxColumn");
            this.serverUserNameDataGridViewTextBoxColumn.Name = "serverUserNameDataGridViewTextBoxColumn";
            this.serverUserNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // storedSmsGridStubCollums
            // 
            this.storedSmsGridStubCollums.AllowEdit = true;
            this.storedSmsGridStubCollums.AllowNew = false;
            this.storedSmsGridStubCollums.AllowRemove = true;
            this.storedSmsGridStubCollums.RaiseListChangedEvents = true;
            // 
            // pnlSmsDetail
            // 
            this.pnlSmsDetail.Controls.Add(this.ctrSmsDetail);
            resources.ApplyResources(this.pnlSmsDetail, "pnlSmsDetail");
            this.pnlSmsDetail.Name = "pnlSmsDetail";
            // 
            // ctrSmsDetail
            // 
            this.ctrSmsDetail.DateTimeServer = new System.DateTime(((long)(0)));
            this.ctrSmsDetail.DeleledSms = false;
            this.ctrSmsDetail.DeliveryDate = new System.DateTime(((long)(0)));
            this.ctrSmsDetail.DeliveryStatus = -1;
            this.ctrSmsDetail.DiacriticsSupported = false;
            resources.ApplyResources(this.ctrSmsDetail, "ctrSmsDetail");
            this.ctrSmsDetail.MobileTerm = "";
            this.ctrSmsDetail.Name = "ctrSmsDetail";
            this.ctrSmsDetail.NameTerm = "";
            this.ctrSmsDetail.NameUser = "";
            this.ctrSmsDetail.SendPlan = new System.DateTime(((long)(0)));
            this.ctrSmsDetail.ServerUsername = "";
            this.ctrSmsDetail.SmsText = "";
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.ctrFilterSet);
            this.pnlButton.Controls.Add(this.pnlPredFiltrem);
            resources.ApplyResources(this.pnlButton, "pnlButton");
            this.pnlButton.Name = "pnlButton";
            // 
            // ctrFilterSet
            // 
            resources.ApplyResources(this.ctrFilterSet, "ctrFilterSet");
            this.ctrFilterSet.Name = "ctrFilterSet";
            // 
            // pnlPredFiltrem
            // 
            this.pnlPredFiltrem.Controls.Add(this.btnZavri);
            this.pnlPredFiltrem.Controls.Add(this.btnKonverzace);
            this.pnlPredFiltrem.Controls.Add(this.btnVymaz);
            resources.ApplyResources(this.pnlPredFiltrem, "pnlPredFiltrem");
            this.pnlPredFiltrem.Name = "pnlPredFiltrem";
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
            // pnlZalozky
            // 
            this.pnlZalozky.BackColor = System.Drawing.Color.White;
            this.pnlZalozky.Controls.Add(this.lblNumberSMS);
            this.pnlZalozky.Controls.Add(this.btnZalozkaPrijate);
            this.pnlZalozky.Controls.Add(this.btnZalozkaOdeslane);
            this.pnlZalozky.Controls.Add(this.btnZalozkakOdeslani);
            this.pnlZalozky.Controls.Add(this.pnlPredZalozkama);
            this.pnlZalozky.Controls.Add(this.pnlZaPoctem);
            resources.ApplyResources(this.pnlZalozky, "pnlZalozky");
            this.pnlZalozky.Name = "pnlZalozky";
            // 
            // lblNumberSMS
            // 
            resources.ApplyResources(this.lblNumberSMS, "lblNumberSMS");
            this.lblNumberSMS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
            this.lblNumberSMS.Name = "lblNumberSMS";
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
            this.btnZalozkaOdeslane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(226)))), ((int)(((byte)(242)))));
            resources.ApplyResources(this.btnZalozkaOdeslane, "btnZalozkaOdeslane");
            this.btnZalozkaOdeslane.FlatAppearance.BorderSize = 0;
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
            // pnlZaPoctem
            // 
            resources.ApplyResources(this.pnlZaPoctem, "pnlZaPoctem");
            this.pnlZaPoctem.Name = "pnlZaPoctem";
            // 
            // deliverySatusReader
            // 
            this.deliverySatusReader.WorkerReportsProgress = true;
            this.deliverySatusReader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.deliverySatusReader_DoWork);
            this.deliverySatusReader.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.deliverySatusReader_ProgressChanged);
            this.deliverySatusReader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.deliverySatusReader_RunWorkerCompleted);
            // 
            // DeliveryStatusTimer
            // 
            this.DeliveryStatusTimer.HowManyTimes = 0;
            this.DeliveryStatusTimer.Tick += new System.EventHandler(this.DeliveryStatusTimer_Tick);
            // 
            // CtrStoreSms
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlMain);
            this.Name = "CtrStoreSms";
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
            this.pnlPredFiltrem.ResumeLayout(false);
            this.pnlZalozky.ResumeLayout(false);
            this.pnlZalozky.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlZalozky;
        private System.Windows.Forms.Button btnZalozkaOdeslane;
        private System.Windows.Forms.Button btnZalozkakOdeslani;
        private System.Windows.Forms.Panel pnlPredZalozkama;
        private System.Windows.Forms.Panel pnlZaPoctem;
        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlPage;
        private System.Windows.Forms.Panel pnlButton;
        protected internal System.Windows.Forms.Button btnZavri;
        private System.Windows.Forms.SplitContainer splitContainer;
        private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlRoundGrid;
        private SytaNor.Sms.GridSupport.Grid dataGridView;
        private System.Windows.Forms.Panel pnlSmsDetail;
        private CtrStoreSmsDetail ctrSmsDetail;
        private System.ComponentModel.BackgroundWorker deliverySatusReader;
        private TimerDelivery DeliveryStatusTimer;
        private StoredSmsGridStubCollums storedSmsGridStubCollums;
        private CtrStoreUserFilter ctrFilterSet;
        private System.Windows.Forms.Panel pnlPredFiltrem;
        private System.Windows.Forms.DataGridViewTextBoxColumn dateTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameTermDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn mobileTermDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn textDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn countSmsDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusSmsDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameUserDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn serverUserNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlMezeraMeziGridemaSplitterem;
        private System.Windows.Forms.Button btnVymaz;
        private System.Windows.Forms.Button btnZalozkaPrijate;
        private System.Windows.Forms.Button btnKonverzace;
        private System.Windows.Forms.Label lblNumberSMS;
    }
}
