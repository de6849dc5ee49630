/*
 * Draws one SMS as a rounded bubble. The message type chooses the left or right side and a green
 * or blue tint. A reply result adds a coloured side bar with tooltips. Heights taken from the
 * designer layout in the constructor are reused whenever the text label resizes: they are scaled
 * by the parent form's factor to grow the control and the bubble and to move the name, date and
 * envelope icons. Resizing the control resets the text label's maximum width from the bubble's
 * width.
 */
namespace SytaNor.Sms.ConversationFlow
{
	using SytaNor.Sms.ReceiveSms;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary> Záložka Správa </summary>
	internal partial class CtrSms
	{
		/// <summary>
		/// Created lazily on the first recognised reply result and added to components, so Dispose
		/// releases it with the control.
		/// </summary>
		private ToolTip toolTipReply;

		/// <summary>
		/// Text label height in the designer layout; subtracting it from the other designer heights
		/// leaves their fixed parts.
		/// </summary>
		private int lblTxtTextHeight;
		/// <summary> pnlRoundView.Height v návrhovém režimu </summary>
		private int pnlRoundViewHeight;
		/// <summary> Height v návrhovém režimu </summary>
		private int ctrSmsHeight;
		/// <summary> ctrSmsHeight - lblTxtNamePac.Bottom v návrhovém režimu </summary>
		private int lblTxtNamePacBottom;
		/// <summary>
		/// A 4-pixel bar at Left 3 that spans the bubble's height and is coloured by ReplyResult;
		/// it stays hidden until a recognised result is set.
		/// </summary>
		private Panel pnlReplyLine;

		public CtrSms()
		{
			InitializeComponent();

			// Shows & in message text literally instead of as an access-key marker.
			this.lblTxtText.UseMnemonic = false;
			// The label's left offset is kept as a margin on both sides, and a height of 0 means
			// no height limit.
			this.lblTxtText.MaximumSize = new Size(pnlRoundView.Width - 2 * this.lblTxtText.Left, 0);
			this.lblTxtTextHeight = lblTxtText.Height;
			pnlRoundViewHeight = pnlRoundView.Height;
			ctrSmsHeight = this.Height;
			// Distance from the name label's bottom to the control's bottom, kept as the control
			// grows.
			lblTxtNamePacBottom = ctrSmsHeight - lblTxtNamePac.Bottom;

			this.pnlReplyLine = new Panel();
			this.pnlReplyLine.Visible = false;
			this.pnlReplyLine.Width = 4;
			this.Controls.Add(this.pnlReplyLine);
			// Placed above the other child controls so the bar is not covered.
			this.pnlReplyLine.BringToFront();
		}

		public string NamePac
		{
			set
			{
				// A blank name hides the label and leaves its previous text in place.
				if (string.IsNullOrWhiteSpace(value))
				{
					this.lblTxtNamePac.Visible = false;
				}
				else
				{
					this.lblTxtNamePac.Visible = true;
					this.lblTxtNamePac.Text = value;
				}
			}
		}

		public EnumSmsTypes TypSms
		{
			set
			{
				// Only Prichozi gets the left green bubble; every other type is drawn as a sent
				// message on the right.
				if (value == EnumSmsTypes.Prichozi)
				{
					// received - levá bublina
					this.pnlLeftClean.Visible = false;
					this.pnlRightBmp.Visible = false;
					// Example: factor 0.50 turns red 122 into (255-122)*0.5+122 = 188.5, truncated
					// to 188, while the 0.35 border gives 168, a darker shade than the fill.
					Color color = Color.FromArgb(122, 198, 133);
					this.pnlRoundView.BorderColor = ChangeColorBrightness(color, 0.35f);
					this.pnlRoundView.BackColor = ChangeColorBrightness(color, 0.50f);
				}
				else
				{
					// send - pravá bublina
					this.pnlRightClean.Visible = false;
					this.pnlLeftBmp.Visible = false;
					Color color = Color.FromArgb(115, 167, 209);
					this.pnlRoundView.BorderColor = ChangeColorBrightness(color, 0.35f);
					this.pnlRoundView.BackColor = ChangeColorBrightness(color, 0.50f);
				}
			}
		}

		/// <summary>Vytvoří odstín barvy color dle correctionFactor      </summary>
		/// <param name="color">barva</param>
		/// <param name="correctionFactor">Hodnota z intervalu (interval můžeme
		/// mírně rozšířit o hraniční hodnoty) &lt;-1; 1 &gt;. Kladná hodnota
		/// znamená, že chceme vrátit světlejší barvu. Záporná hodnota znamená,
		/// že chceme vrátit tmavší barvu!</param>
		/// <returns>Vrací upravenou barvu do podoby odstínu</returns>
		private static Color ChangeColorBrightness(Color color, float correctionFactor)
		{
			float red = (float)color.R;
			float green = (float)color.G;
			float blue = (float)color.B;

			if (correctionFactor < 0)
			{
				// A negative factor scales each channel toward black, e.g. -0.25 multiplies by
				// 0.75, so 200 becomes 150; a positive factor moves each channel that fraction of
				// the way to 255.
				correctionFactor = 1 + correctionFactor;
				red *= correctionFactor;
				green *= correctionFactor;
				blue *= correctionFactor;
			}
			else
			{
				red = (255 - red) * correctionFactor + red;
				green = (255 - green) * correctionFactor + green;
				blue = (255 - blue) * correctionFactor + blue;
			}

			// The int casts truncate; factors within [-1, 1] keep each channel in 0..255, which
			// Color.FromArgb requires, and alpha is kept.
			return Color.FromArgb((int)color.A, (int)red, (int)green, (int)blue);
		}

		public string TextSms
		{
			set
			{
				lblTxtText.Text = (value);
			}
		}

		public string TextDatum
		{
			set
			{
				lblTxtDatum.Text = (value);
			}
		}

		public ReceiveSms.ReceivedSms.EnumReceivedSmsResult ReplyResult
		{
			set
			{
				Color color = Color.Transparent;
				string sToolTipText = "";
				switch(value)
				{
					case ReceivedSms.EnumReceivedSmsResult.Positive:
						color = Color.FromArgb(122, 198, 133);
						sToolTipText = "Odpověď byla vyhodnocena jako souhlas odesílatele.";
						break;
					case ReceivedSms.EnumReceivedSmsResult.Negative:
						color = Color.FromArgb(235, 115, 115);
						sToolTipText = "Odpověď byla vyhodnocena jako nesouhlas odesílatele.";
						break;
					case ReceivedSms.EnumReceivedSmsResult.Unrecognized:
						color = Color.FromArgb(245, 205, 85);
						sToolTipText = "Nelze určit, zda odpověď vyjadřuje souhlas či nesouhlas.";
						break;
					default:
						// Any other result hides the bar and clears the envelope tooltips if the
						// tooltip already exists.
						this.pnlReplyLine.Visible = false;
						if (toolTipReply != null)
						{
							toolTipReply.SetToolTip(this.picLeftEnvelope, "");
							toolTipReply.SetToolTip(this.picRightEnvelope, "");
						}
						return;
				}

				this.pnlReplyLine.BackColor = color;
				this.pnlReplyLine.Visible = true;

				if (toolTipReply == null)
				{
					toolTipReply = new ToolTip();
					// The designer may leave components null, so a container is created for the
					// tooltip to be disposed with the control.
					if (this.components == null)
					{
						this.components = new Container();
					}
					this.components.Add(this.toolTipReply);
				}
				toolTipReply.SetToolTip(this.pnlReplyLine, sToolTipText);
				toolTipReply.SetToolTip(this.picLeftEnvelope, sToolTipText);
				toolTipReply.SetToolTip(this.picRightEnvelope, sToolTipText);

				// Aligns the bar with the bubble's current top and height.
				SetPositionReplyIndicator();
			}
		}

		private void SetPositionReplyIndicator()
		{
			if (pnlReplyLine == null)
			{
				return;
			}
			// Each property is written only when it differs, which avoids redundant moves.
			if (pnlReplyLine.Top != pnlRoundView.Top)
			{
				pnlReplyLine.Top = pnlRoundView.Top;
			}
			if (pnlReplyLine.Left != 3)
			{
				pnlReplyLine.Left = 3;
			}
			if (pnlReplyLine.Height != pnlRoundView.Height)
			{
				pnlReplyLine.Height = pnlRoundView.Height;
			}
		}

		private void lblTxtText_Resize(object sender, EventArgs e)
		{
			// Without a parent form there is no scaling factor, so only the name, date and reply
			// bar are repositioned.
			if(this.ParentForm != null)
			{
				// The fixed part of the designer height is scaled by CurrentScalingFactor as a
				// percent and the label's current height is added. Example: designer height 80
				// with label 20 at factor 150 gives 60*1.5 = 90, plus a label of 35, so 125.
				int h = (int)((this.ctrSmsHeight - lblTxtTextHeight) * ((ConversationFlowFrm)this.ParentForm).CurrentScalingFactor/100f) + lblTxtText.Height;
				if(this.Height != h)
				{
					this.Height = h;
				}

				h = (int)((pnlRoundViewHeight - lblTxtTextHeight) * ((ConversationFlowFrm)this.ParentForm).CurrentScalingFactor/100f) + lblTxtText.Height;
				if(pnlRoundView.Height != h)
				{
					pnlRoundView.Height = h;
				}
			}
			// Keeps the name and date labels at the designer distance above the control's bottom,
			// with the date sharing the name's top.
			int top = this.Height - lblTxtNamePac.Height - lblTxtNamePacBottom;
			if (lblTxtNamePac.Top != top)
			{
				lblTxtNamePac.Top = top;
				lblTxtDatum.Top = top;
			}

			if(this.ParentForm != null)
			{
				// Centres both envelope icons vertically on the bubble and raises them 3 pixels,
				// scaled by the factor.
				int top2 = pnlRoundView.Top + (int)((pnlRoundView.Height - picLeftEnvelope.Height)/2f - 3 * ((ConversationFlowFrm)this.ParentForm).CurrentScalingFactor/100f);
				if(picLeftEnvelope.Top != top2)
				{
					picLeftEnvelope.Top = top2;
					picRightEnvelope.Top = top2;
				}
			}

			SetPositionReplyIndicator();
		}

		private void CtrSms_Resize(object sender, EventArgs e)
		{
			// The wrap width follows the bubble's width; for example, a bubble of 300 with label
			// left 10 gives 280.
			Size s = new Size(pnlRoundView.Width - 2 * lblTxtText.Left, 0);
			if(lblTxtText.MaximumSize != s)
			{
				lblTxtText.MaximumSize = s;
			}
		}
	}
}
