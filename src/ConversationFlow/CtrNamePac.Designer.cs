namespace SytaNor.Sms.ConversationFlow
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;

	partial class CtrNamePac
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrNamePac));
			this.lblTxtNumber = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.lblTxtName = new System.Windows.Forms.Label();
			this.lblNumber = new System.Windows.Forms.Label();
			this.pnlVolnoVlevo = new System.Windows.Forms.Panel();
			this.pnlVolnoVpravo = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// lblTxtNumber
			// 
			resources.ApplyResources(this.lblTxtNumber, "lblTxtNumber");
			this.lblTxtNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
			this.lblTxtNumber.Name = "lblTxtNumber";
			// 
			// lblName
			// 
			resources.ApplyResources(this.lblName, "lblName");
			this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
			this.lblName.Name = "lblName";
			// 
			// lblTxtName
			// 
			resources.ApplyResources(this.lblTxtName, "lblTxtName");
			this.lblTxtName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
			this.lblTxtName.Name = "lblTxtName";
			// 
			// lblNumber
			// 
			resources.ApplyResources(this.lblNumber, "lblNumber");
			this.lblNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
			this.lblNumber.Name = "lblNumber";
			// 
			// pnlVolnoVlevo
			// 
			resources.ApplyResources(this.pnlVolnoVlevo, "pnlVolnoVlevo");
			this.pnlVolnoVlevo.Name = "pnlVolnoVlevo";
			// 
			// pnlVolnoVpravo
			// 
			resources.ApplyResources(this.pnlVolnoVpravo, "pnlVolnoVpravo");
			this.pnlVolnoVpravo.Name = "pnlVolnoVpravo";
			// 
			// CtrNamePac
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.lblNumber);
			this.Controls.Add(this.lblTxtName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblTxtNumber);
			this.Controls.Add(this.pnlVolnoVlevo);
			this.Controls.Add(this.pnlVolnoVpravo);
			this.Name = "CtrNamePac";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private Label lblTxtNumber;
		private Label lblName;
		private Label lblTxtName;
		private Label lblNumber;
		private Panel pnlVolnoVlevo;
		private Panel pnlVolnoVpravo;
	}
}
