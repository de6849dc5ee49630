/*
 * Shows one received SMS as a card of labels. The text properties read and write their labels
 * directly. The two receive times are kept in fields, and a change to either one rebuilds a single
 * combined time label. Clicking the zoom icon or double-clicking the message text opens the whole
 * message in a modal box.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SytaNor.Sms.Messagemaxbox;
using SytaNor.Sms.Tools.UI.Common;

namespace SytaNor.Sms.ReceiveSms
{
    public partial class CtrReceivedSmsDetail : UserControl
    {
        private const string _ODDELOVAC_DATUMU = "-";
        /// <summary>
        /// DateTime.MinValue marks a time as not set, and setReceiveTimeText leaves that side
        /// blank.
        /// </summary>
        private DateTime receiveTimeKonzulta = DateTime.MinValue;
        private DateTime receiveTimeCGM = DateTime.MinValue;

        public CtrReceivedSmsDetail()
        {
            InitializeComponent();
            // Without this, an ampersand in the SMS text would be read as a mnemonic prefix and
            // hidden.
            lblTxtText.UseMnemonic = false;
        }

        public string NamePac
        {
            get { return lblTxtNamePac.Text; }
            set { lblTxtNamePac.Text = value; }
        }

        public string MobileOriginate
        {
            get { return lblTxtMobileOriginate.Text; }
            set { lblTxtMobileOriginate.Text = value; }
        }

        public string SmsText
        {
            get { return lblTxtText.Text; }
            set
            {
                lblTxtText.Text = value;
            }
        }

        public string ServerUserName
        {
            get { return lblTxtServerUserName.Text; }
            set
            {
                lblTxtServerUserName.Text = value;
            }
        }

        public DateTime ReceiveTimeKonzulta
        {
            get { return receiveTimeKonzulta; }
            set
            {
                receiveTimeKonzulta = value;
                setReceiveTimeText();
            }
        }

        public DateTime ReceiveTimeCGM
        {
            get { return receiveTimeCGM; }
            set
            {
                receiveTimeCGM = value;
                setReceiveTimeText();
            }
        }

        public bool IsMobileTermHighlighted
        {
            set
            {
                // This property can only be set. True paints the mobile number and its caption
                // red. False copies the colour back from the name label, which the designer gives
                // the same colour as the other labels.
                if (value)
                {
                    lblTxtMobileOriginate.ForeColor = System.Drawing.Color.Red;
                    lblMobil.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    lblTxtMobileOriginate.ForeColor = lblTxtNamePac.ForeColor;
                    lblMobil.ForeColor = lblTxtNamePac.ForeColor;
                }
            }
        }

        /// <summary>
        /// Builds "first - second" from the two times in the current culture, leaving a side empty
        /// while it is still MinValue. One known time gives "T - " or " - T". With neither set,
        /// only " - " remains, which trims to the separator, so the label is cleared.
        /// </summary>
        private void setReceiveTimeText()
        {
            StringBuilder sb = new StringBuilder();
            if (receiveTimeKonzulta != DateTime.MinValue)
            {
                sb.Append(receiveTimeKonzulta);
            }

            sb.Append(" " + _ODDELOVAC_DATUMU + " ");

            if (receiveTimeCGM != DateTime.MinValue)
            {
                sb.Append(receiveTimeCGM);
            }

            lblTxtReceivedTime.Text = sb.ToString();

            if (lblTxtReceivedTime.Text.Trim() == _ODDELOVAC_DATUMU)
            {
                lblTxtReceivedTime.Text = "";
            }
        }

        private void lblTxtText_DoubleClick(object sender, EventArgs e)
        {
            // The text label truncates with an ellipsis, so both gestures lead to the same
            // full-text view.
            picZoom_Click(sender, EventArgs.Empty);
        }

        private void picZoom_Click(object sender, EventArgs e)
        {
            // The caption joins the combined time, the name and the mobile number as the labels
            // currently show them.
            MessageMaxBox.ShowModal(this, lblTxtText.Text, lblTxtReceivedTime.Text + " " + lblTxtNamePac.Text + " (mobil: " + lblTxtMobileOriginate.Text + ")");
        }
    }
}
