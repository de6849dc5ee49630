namespace SytaNor.Sms.PhraseDictionary
{
	partial class CtrPhraseDictionaryDetail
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrPhraseDictionaryDetail));
			this.pnlNadpisyView = new System.Windows.Forms.Panel();
			this.lblPocetZnaku = new System.Windows.Forms.Label();
			this.lblTxtPocetZnaku = new System.Windows.Forms.Label();
			this.lblDetailPhrase = new System.Windows.Forms.Label();
			this.pnlRoundView = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
			this.pnlUvnitrRoundView = new System.Windows.Forms.Panel();
			this.lblTxtText = new System.Windows.Forms.Label();
			this.txtText = new System.Windows.Forms.TextBox();
			this.lblTxtName = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.pnlNadpisyView.SuspendLayout();
			this.pnlRoundView.SuspendLayout();
			this.pnlUvnitrRoundView.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlNadpisyView
			// 
			this.pnlNadpisyView.Controls.Add(this.lblPocetZnaku);
			this.pnlNadpisyView.Controls.Add(this.lblTxtPocetZnaku);
			this.pnlNadpisyView.Controls.Add(this.lblDetailPhrase);
			resources.ApplyResources(this.pnlNadpisyView, "pnlNadpisyView");
			this.pnlNadpisyView.Name = "pnlNadpisyView";
			// 
			// lblPocetZnaku
			// 
			resources.ApplyResources(this.lblPocetZnaku, "lblPocetZnaku");
			this.lblPocetZnaku.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
			this.lblPocetZnaku.Name = "lblPocetZnaku";
			// 
			// lblTxtPocetZnaku
			// 
			resources.ApplyResources(this.lblTxtPocetZnaku, "lblTxtPocetZnaku");
			this.lblTxtPocetZnaku.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
			this.lblTxtPocetZnaku.Name = "lblTxtPocetZnaku";
			// 
			// lblDetailPhrase
			// 
			resources.ApplyResources(this.lblDetailPhrase, "lblDetailPhrase");
			this.lblDetailPhrase.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
			this.lblDetailPhrase.Name = "lblDetailPhrase";
			// 
			// pnlRoundView
			// 
			this.pnlRoundView.BackColor = System.Drawing.Color.White;
			this.pnlRoundView.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
			this.pnlRoundView.BorderRadius = 12;
			this.pnlRoundView.Controls.Add(this.pnlUvnitrRoundView);
			resources.ApplyResources(this.pnlRoundView, "pnlRoundView");
			this.pnlRoundView.Name = "pnlRoundView";
			// 
			// pnlUvnitrRoundView
			// 
			this.pnlUvnitrRoundView.Controls.Add(this.lblTxtText);
			this.pnlUvnitrRoundView.Controls.Add(this.txtText);
			this.pnlUvnitrRoundView.Controls.Add(this.lblTxtName);
			this.pnlUvnitrRoundView.Controls.Add(this.lblText);
			this.pnlUvnitrRoundView.Controls.Add(this.lblName);
			this.pnlUvnitrRoundView.Controls.Add(this.txtName);
			resources.ApplyResources(this.pnlUvnitrRoundView, "pnlUvnitrRoundView");
			this.pnlUvnitrRoundView.Name = "pnlUvnitrRoundView";
			// 
			// lblTxtText
			// 
			resources.ApplyResources(this.lblTxtText, "lblTxtText");
			this.lblTxtText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblTxtText.Name = "lblTxtText";
			// 
			// txtText
			// 
			this.txtText.AcceptsReturn = true;
			resources.ApplyResources(this.txtText, "txtText");
			this.txtText.Name = "txtText";
			this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// lblTxtName
			// 
			resources.ApplyResources(this.lblTxtName, "lblTxtName");
			this.lblTxtName.AutoEllipsis = true;
			this.lblTxtName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblTxtName.Name = "lblTxtName";
			// 
			// lblText
			// 
			resources.ApplyResources(this.lblText, "lblText");
			this.lblText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblText.Name = "lblText";
			// 
			// lblName
			// 
			resources.ApplyResources(this.lblName, "lblName");
			this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblName.Name = "lblName";
			// 
			// txtName
			// 
			resources.ApplyResources(this.txtName, "txtName");
			this.txtName.Name = "txtName";
			// 
			// CtrPhraseDictionaryDetail
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.pnlRoundView);
			this.Controls.Add(this.pnlNadpisyView);
			this.Name = "CtrPhraseDictionaryDetail";
			resources.ApplyResources(this, "$this");
			this.pnlNadpisyView.ResumeLayout(false);
			this.pnlRoundView.ResumeLayout(false);
			this.pnlUvnitrRoundView.ResumeLayout(false);
			this.pnlUvnitrRoundView.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel pnlNadpisyView;
		private System.Windows.Forms.Label lblPocetZnaku;
		private System.Windows.Forms.Label lblTxtPocetZnaku;
		private System.Windows.Forms.Label lblDetailPhrase;
		private SytaNor.Sms.Tools.UI.Common.RoundCornerPanel pnlRoundView;
		private System.Windows.Forms.Panel pnlUvnitrRoundView;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Label lblTxtName;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblTxtText;
		private System.Windows.Forms.TextBox txtName;
	}
}
