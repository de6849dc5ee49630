using System.Drawing;

namespace SytaNor.Sms.Tools.UI.Common
{
	/// <summary>
	/// The large sibling of GraphicBaseSmallFrm, base of the main window and of its dialogs: a
	/// 64-pixel image header with the large close image, and a footer that shows the Footer text
	/// and, when visible, the help and settings buttons.
	/// </summary>
	public class GraphicBaseFrm : GraphicBaseSmallFrm
	{
		public GraphicBaseFrm()
		{
			this.InitializeComponent();
		}

		public GraphicBaseFrm(int formScalingFactor) : base(formScalingFactor)
		{
			this.InitializeComponent();
		}

		protected override int HeaderHeight
		{
			get { return HEADER_HEIGHT; }
		}

		// The 32x32 help and settings buttons stand in the footer's full height.
		protected override int FooterHeight
		{
			get { return FOOTER_HEIGHT; }
		}

		protected override Bitmap CloseBitmap
		{
			get { return Properties.Resources.close3; }
		}

		private const int HEADER_HEIGHT = 64;
		private const int FOOTER_HEIGHT = 32;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphicBaseFrm));
			this.SuspendLayout();
			// 
			// pnlContainer
			// 
			resources.ApplyResources(this.pnlContainer, "pnlContainer");
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "GraphicBaseFrm";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
