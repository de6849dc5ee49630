/*
 * User control showing one phrase's name and text, either as read-only labels or as editable text
 * boxes, as chosen by IsEdit. The NamePhrase and TextPhrase setters write both the label and the
 * box, so switching modes shows the same text; the getters read the boxes, trimmed. The
 * character-count label is refreshed by the TextPhrase setter and on every change to the text box.
 */
namespace SytaNor.Sms.PhraseDictionary
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class CtrPhraseDictionaryDetail : UserControl
	{
		public CtrPhraseDictionaryDetail()
		{
			InitializeComponent();
		}

		public String NamePhrase
		{
			get { return txtName.Text.Trim(); }
			set
			{
				lblTxtName.Text = value;
				txtName.Text = value;
			}
		}

		public String TextPhrase
		{
			get { return txtText.Text.Trim(); }
			set
			{
				lblTxtText.Text = value;
				txtText.Text = value;
				// Counts the trimmed length, so leading or trailing spaces do not change the
				// displayed count.
				lblTxtPocetZnaku.Text = CommonSms.CountSmsCharsStatic(txtText.Text.Trim().Length);
			}
		}

		private bool isEdit;
		public bool IsEdit
		{
			get { return isEdit; }
			set
			{
				isEdit = value;

				if (isEdit)
				{
					lblTxtName.Enabled = false;
					lblTxtName.Visible = false;
					txtName.Visible = true;
					txtName.Enabled = true;
					lblTxtText.Enabled = false;
					lblTxtText.Visible = false;
					txtText.Enabled = true;
					txtText.Visible = true;
				}
				else
				{
					lblTxtName.Enabled = true;
					lblTxtName.Visible = true;
					txtName.Visible = false;
					txtName.Enabled = false;
					lblTxtText.Enabled = true;
					lblTxtText.Visible = true;
					txtText.Enabled = false;
					txtText.Visible = false;
				}
			}
		}

		private void txtText_TextChanged(object sender, EventArgs e)
		{
			TextBox txtMessage = (sender as TextBox);
			lblTxtPocetZnaku.Text = CommonSms.CountSmsCharsStatic(txtMessage.Text.Trim().Length);
		}

		public int TopPhraseBody { get { return pnlRoundView.Top; } }

		public bool IsNamePhraseHighlighted { 
			set {
				// Turning the highlight off copies the colour of lblTxtText, which the designer
				// sets to the same value as lblName.
				if(value)
					lblName.ForeColor = Color.Red;
				else
					lblName.ForeColor = lblTxtText.ForeColor;
			} 
		}

		public bool IsTextPhraseHighlighted {
			set
			{
				if (value)
					lblText.ForeColor = Color.Red;
				else
					lblText.ForeColor = lblTxtText.ForeColor;
			}
		}

		public bool Focus()
		{
			// Focus goes to the name box while it is empty, otherwise to the text box; the result
			// is always true.
			if (String.IsNullOrEmpty(txtName.Text.Trim()))
			{
				lblTxtName.Focus();
				txtName.Focus();
			}
			else
			{
				lblTxtText.Focus();
				txtText.Focus();
			}

			return true;
		}
	}

}
