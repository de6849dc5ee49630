/*
 * Shows a modal message dialog that resizes itself to fit its text. The constructor records how
 * much space the layout adds around the label. Each time MessageText is set, the text is measured
 * with word wrapping at a width tied to the primary screen, and the client area is set to that
 * measured size plus the recorded spacing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.CodeDom.Compiler;

using SytaNor.Sms.UI;
using SytaNor.Sms.Messagemaxbox;

namespace SytaNor.Sms.Messagemaxbox
{
    internal partial class MessageMaxBox : Form
    {
        /// <summary>
        /// Padding around the label taken from the designer layout; the height also covers the
        /// button panel.
        /// </summary>
        int spaceHeightTmp;
        int spaceWidthTmp;

        public MessageMaxBox()
        {
            InitializeComponent();

            lblText.UseMnemonic = false; // чтобы работали символы & в сообщении

            // These are read right after InitializeComponent, before any text is set, so they hold
            // the layout's fixed margins rather than values that depend on the text.
            spaceWidthTmp = pnlRoundView.Width - lblText.Width;
            spaceHeightTmp = pnlRoundView.Height - lblText.Height + pnlButtons.Height;
        }

        static public DialogResult ShowModal(
            IWin32Window owner,
            string messageText,
            string caption)
        {
            using (MessageMaxBox msgMaxBox = new MessageMaxBox())
            {
                msgMaxBox.MessageText = messageText;
                msgMaxBox.Text = caption;
                return msgMaxBox.ShowDialog(owner);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string MessageText
        {
            get { return lblText.Text; }
            set
            {
                lblText.Text = value;
                setMySize();
            }
        }

        /// <summary>
        /// Texts under 500 characters wrap at a third of the working area's width, longer ones at
        /// half. For example, a 1920-pixel-wide working area gives 640 or 960. Height 0 in the
        /// limit lets the measured height grow with the wrapped lines. A further 20 pixels is added
        /// in each direction.
        /// </summary>
        private void setMySize()
        {
            int width = MessageText.Length < 500 ? Screen.PrimaryScreen.WorkingArea.Width / 3 : Screen.PrimaryScreen.WorkingArea.Width / 2;
            Size limitSize = new Size(width, 0);
            TextFormatFlags flags = TextFormatFlags.WordBreak;
            Size currentSize = TextRenderer.MeasureText(lblText.Text, lblText.Font, limitSize, flags);

            this.ClientSize = new Size(currentSize.Width + spaceWidthTmp + 20, currentSize.Height + spaceHeightTmp + 20);
        }
    }
}
