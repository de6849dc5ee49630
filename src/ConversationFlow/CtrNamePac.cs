/*
 * Shows a name and a number in two labels through write-only properties that set their text.
 */
namespace SytaNor.Sms.ConversationFlow
{
	using System.Windows.Forms;

	public partial class CtrNamePac : UserControl
	{
		public CtrNamePac()
		{
			this.InitializeComponent();
		}

		public string TextNamePac
		{
			set { this.lblTxtName.Text = value; }
		}

		public string TextNumber
		{
			set { this.lblTxtNumber.Text = value; }
		}
	}
}
