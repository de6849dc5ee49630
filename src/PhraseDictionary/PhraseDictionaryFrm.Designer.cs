namespace SytaNor.Sms.PhraseDictionary
{
	partial class PhraseDictionaryFrm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhraseDictionaryFrm));
			this.CtrPhraseDictionary = new CtrPhraseDictionary();
			this.SuspendLayout();
			// 
			// pnlContainer
			// 
			resources.ApplyResources(this.pnlContainer, "pnlContainer");
			// 
			// CtrPhraseDictionary
			// 
			resources.ApplyResources(this.CtrPhraseDictionary, "CtrPhraseDictionary");
			this.CtrPhraseDictionary.Name = "CtrPhraseDictionary";
			this.CtrPhraseDictionary.SplitterDistance = 414;
			// 
			// PhraseDictionaryFrm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.CtrPhraseDictionary);
			this.HelpButtonVisible = true;
			this.HelpTopic = "cgmesky_fraze.htm";
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PhraseDictionaryFrm";
			this.Controls.SetChildIndex(this.pnlContainer, 0);
			this.Controls.SetChildIndex(this.CtrPhraseDictionary, 0);
			this.ResumeLayout(false);

		}
		#endregion

		internal SytaNor.Sms.PhraseDictionary.CtrPhraseDictionary CtrPhraseDictionary;
	}
}
