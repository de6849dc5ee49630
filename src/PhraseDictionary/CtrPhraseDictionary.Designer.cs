namespace SytaNor.Sms.PhraseDictionary
{
	partial class CtrPhraseDictionary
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrPhraseDictionary));
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlPage = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.pnlRoundGrid = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
			this.dataGridView = new SytaNor.Sms.GridSupport.Grid();
			this.namePhraseDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.textPhraseDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.countSmsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.phrasesInGrid = new SytaNor.Sms.PhraseDictionary.CollectionPhrases();
			this.ctrPhraseDictionaryDetail = new SytaNor.Sms.PhraseDictionary.CtrPhraseDictionaryDetail();
			this.pnlButton = new System.Windows.Forms.Panel();
			this.btnVyber = new System.Windows.Forms.Button();
			this.btnPridej = new System.Windows.Forms.Button();
			this.btnUprav = new System.Windows.Forms.Button();
			this.btnVymaz = new System.Windows.Forms.Button();
			this.btnUloz = new System.Windows.Forms.Button();
			this.btnNeuloz = new System.Windows.Forms.Button();
			this.btnZavri = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pnlMain.SuspendLayout();
			this.pnlPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.pnlRoundGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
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
			this.splitContainer.Panel2.Controls.Add(this.ctrPhraseDictionaryDetail);
			this.splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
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
			this.namePhraseDataGridViewTextBoxColumn,
			this.textPhraseDataGridViewTextBoxColumn,
			this.countSmsDataGridViewTextBoxColumn});
			this.dataGridView.DataSource = this.phrasesInGrid;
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
			// namePhraseDataGridViewTextBoxColumn
			// 
			this.namePhraseDataGridViewTextBoxColumn.DataPropertyName = "NamePhrase";
			resources.ApplyResources(this.namePhraseDataGridViewTextBoxColumn, "namePhraseDataGridViewTextBoxColumn");
			this.namePhraseDataGridViewTextBoxColumn.Name = "namePhraseDataGridViewTextBoxColumn";
			this.namePhraseDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// textPhraseDataGridViewTextBoxColumn
			// 
			this.textPhraseDataGridViewTextBoxColumn.DataPropertyName = "TextPhrase";
			resources.ApplyResources(this.textPhraseDataGridViewTextBoxColumn, "textPhraseDataGridViewTextBoxColumn");
			this.textPhraseDataGridViewTextBoxColumn.Name = "textPhraseDataGridViewTextBoxColumn";
			this.textPhraseDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// countSmsDataGridViewTextBoxColumn
			// 
			this.countSmsDataGridViewTextBoxColumn.DataPropertyName = "CountSms";
			resources.ApplyResources(this.countSmsDataGridViewTextBoxColumn, "countSmsDataGridViewTextBoxColumn");
			this.countSmsDataGridViewTextBoxColumn.Name = "countSmsDataGridViewTextBoxColumn";
			this.countSmsDataGridViewTextBoxColumn.ReadOnly = true;
			this.countSmsDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// phrasesInGrid
			// 
			this.phrasesInGrid.AllowEdit = false;
			this.phrasesInGrid.AllowNew = false;
			this.phrasesInGrid.AllowRemove = true;
			this.phrasesInGrid.RaiseListChangedEvents = true;
			// 
			// ctrPhraseDictionaryDetail
			// 
			resources.ApplyResources(this.ctrPhraseDictionaryDetail, "ctrPhraseDictionaryDetail");
			this.ctrPhraseDictionaryDetail.IsEdit = false;
			this.ctrPhraseDictionaryDetail.Name = "ctrPhraseDictionaryDetail";
			// 
			// pnlButton
			// 
			this.pnlButton.Controls.Add(this.btnZavri);
			this.pnlButton.Controls.Add(this.btnNeuloz);
			this.pnlButton.Controls.Add(this.btnUloz);
			this.pnlButton.Controls.Add(this.btnVymaz);
			this.pnlButton.Controls.Add(this.btnUprav);
			this.pnlButton.Controls.Add(this.btnPridej);
			this.pnlButton.Controls.Add(this.btnVyber);
			resources.ApplyResources(this.pnlButton, "pnlButton");
			this.pnlButton.Name = "pnlButton";
			// 
			// btnVyber
			// 
			resources.ApplyResources(this.btnVyber, "btnVyber");
			this.btnVyber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.btnVyber.Name = "btnVyber";
			this.toolTip1.SetToolTip(this.btnVyber, resources.GetString("btnVyber.ToolTip"));
			this.btnVyber.UseVisualStyleBackColor = true;
			this.btnVyber.Click += new System.EventHandler(this.btnVyber_Click);
			// 
			// btnPridej
			// 
			resources.ApplyResources(this.btnPridej, "btnPridej");
			this.btnPridej.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.btnPridej.Name = "btnPridej";
			this.toolTip1.SetToolTip(this.btnPridej, resources.GetString("btnPridej.ToolTip"));
			this.btnPridej.UseVisualStyleBackColor = true;
			this.btnPridej.Click += new System.EventHandler(this.btnPridej_Click);
			// 
			// btnUprav
			// 
			resources.ApplyResources(this.btnUprav, "btnUprav");
			this.btnUprav.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.btnUprav.Name = "btnUprav";
			this.toolTip1.SetToolTip(this.btnUprav, resources.GetString("btnUprav.ToolTip"));
			this.btnUprav.UseVisualStyleBackColor = true;
			this.btnUprav.Click += new System.EventHandler(this.btnUprav_Click);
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
			// btnUloz
			// 
			resources.ApplyResources(this.btnUloz, "btnUloz");
			this.btnUloz.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.btnUloz.Name = "btnUloz";
			this.toolTip1.SetToolTip(this.btnUloz, resources.GetString("btnUloz.ToolTip"));
			this.btnUloz.UseVisualStyleBackColor = true;
			this.btnUloz.Click += new System.EventHandler(this.btnUloz_Click);
			// 
			// btnNeuloz
			// 
			resources.ApplyResources(this.btnNeuloz, "btnNeuloz");
			this.btnNeuloz.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.btnNeuloz.Name = "btnNeuloz";
			this.toolTip1.SetToolTip(this.btnNeuloz, resources.GetString("btnNeuloz.ToolTip"));
			this.btnNeuloz.UseVisualStyleBackColor = true;
			this.btnNeuloz.Click += new System.EventHandler(this.btnNeuloz_Click);
			// 
			// btnZavri
			// 
			resources.ApplyResources(this.btnZavri, "btnZavri");
			this.btnZavri.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnZavri.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.btnZavri.Name = "btnZavri";
			this.toolTip1.SetToolTip(this.btnZavri, resources.GetString("btnZavri.ToolTip"));
			this.btnZavri.UseVisualStyleBackColor = true;
			// 
			// CtrPhraseDictionary
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.pnlMain);
			this.Name = "CtrPhraseDictionary";
			resources.ApplyResources(this, "$this");
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.pnlRoundGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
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
		private System.Windows.Forms.DataGridViewTextBoxColumn namePhraseDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn textPhraseDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn countSmsDataGridViewTextBoxColumn;
		private CollectionPhrases phrasesInGrid;
		private CtrPhraseDictionaryDetail ctrPhraseDictionaryDetail;
		private System.Windows.Forms.Panel pnlButton;
		private System.Windows.Forms.Button btnVyber;
		private System.Windows.Forms.Button btnPridej;
		private System.Windows.Forms.Button btnUprav;
		private System.Windows.Forms.Button btnVymaz;
		private System.Windows.Forms.Button btnUloz;
		private System.Windows.Forms.Button btnNeuloz;
		private System.Windows.Forms.Button btnZavri;
		private System.Windows.Forms.ToolTip toolTip1;
	}
}
