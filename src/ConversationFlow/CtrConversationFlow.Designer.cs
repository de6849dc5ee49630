namespace SytaNor.Sms.ConversationFlow
{
	partial class CtrConversationFlow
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrConversationFlow));
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlPage = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.pnlFlow = new System.Windows.Forms.Panel();
			this.ctrNamePac = new SytaNor.Sms.ConversationFlow.CtrNamePac();
			this.ctrSmsOdpovedDetail = new SytaNor.Sms.SendSms.CtrEditSmsDetail();
			this.pnlButton = new System.Windows.Forms.Panel();
			this.btnUloz = new System.Windows.Forms.Button();
			this.btnPhrasesSingleSMS = new System.Windows.Forms.Button();
			this.btnZavri = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pnlMain.SuspendLayout();
			this.pnlPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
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
			this.splitContainer.Panel1.BackColor = System.Drawing.Color.White;
			this.splitContainer.Panel1.Controls.Add(this.pnlFlow);
			this.splitContainer.Panel1.Controls.Add(this.ctrNamePac);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
			this.splitContainer.Panel2.Controls.Add(this.ctrSmsOdpovedDetail);
			this.splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
			// 
			// pnlFlow
			// 
			resources.ApplyResources(this.pnlFlow, "pnlFlow");
			this.pnlFlow.BackColor = System.Drawing.Color.White;
			this.pnlFlow.Name = "pnlFlow";
			// 
			// ctrNamePac
			// 
			resources.ApplyResources(this.ctrNamePac, "ctrNamePac");
			this.ctrNamePac.Name = "ctrNamePac";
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
			this.pnlButton.Controls.Add(this.btnZavri);
			this.pnlButton.Controls.Add(this.btnPhrasesSingleSMS);
			this.pnlButton.Controls.Add(this.btnUloz);
			resources.ApplyResources(this.pnlButton, "pnlButton");
			this.pnlButton.Name = "pnlButton";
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
			// btnPhrasesSingleSMS
			// 
			resources.ApplyResources(this.btnPhrasesSingleSMS, "btnPhrasesSingleSMS");
			this.btnPhrasesSingleSMS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.btnPhrasesSingleSMS.Name = "btnPhrasesSingleSMS";
			this.toolTip1.SetToolTip(this.btnPhrasesSingleSMS, resources.GetString("btnPhrasesSingleSMS.ToolTip"));
			this.btnPhrasesSingleSMS.UseVisualStyleBackColor = true;
			this.btnPhrasesSingleSMS.Click += new System.EventHandler(this.btnPhrasesSingleSMS_Click);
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
			// CtrConversationFlow
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.pnlMain);
			this.Name = "CtrConversationFlow";
			resources.ApplyResources(this, "$this");
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.pnlButton.ResumeLayout(false);
			this.pnlPage.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel pnlMain;
		private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlPage;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.Panel pnlFlow;
		private CtrNamePac ctrNamePac;
		private SytaNor.Sms.SendSms.CtrEditSmsDetail ctrSmsOdpovedDetail;
		private System.Windows.Forms.Panel pnlButton;
		private System.Windows.Forms.Button btnUloz;
		private System.Windows.Forms.Button btnPhrasesSingleSMS;
		private System.Windows.Forms.Button btnZavri;
		private System.Windows.Forms.ToolTip toolTip1;
	}
}
