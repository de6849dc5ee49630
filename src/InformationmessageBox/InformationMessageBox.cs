/*
 * Shows a modal information dialog with a fixed info icon and a text label, and lets the user copy
 * that text to the clipboard. ShowModal creates the form, fills the label and caption, shows it
 * against the owner window and disposes it once the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SytaNor.Sms.UI;
using System.CodeDom.Compiler;
using SytaNor.Sms.InformationmessageBox;

namespace SytaNor.Sms.InformationmessageBox
{
    internal partial class InformationMessageBox : Form
    {
        public InformationMessageBox()
        {
            InitializeComponent();
        }

        static public DialogResult ShowModal(
            IWin32Window owner,
            string informationText,
            string caption)
        {
            // The using block disposes the form after ShowDialog returns; the result is read
            // before that, so the caller still gets it.
            using (InformationMessageBox infBox = new InformationMessageBox())
            {
                infBox.InformationText = informationText;
                infBox.Text = caption;
                return infBox.ShowDialog(owner);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string InformationText
        {
            get { return labMessage.Text; }
            set { labMessage.Text = value; }
        }

        private void kopirovatZdeleniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(labMessage.Text);
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form receives Ctrl+C and Ctrl+Insert before the
        /// focused child control does. Both copy the whole message, as the context menu item does.
        /// </summary>
        private void InformationMessageBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Control | Keys.C) || e.KeyData == (Keys.Control | Keys.Insert))
                Clipboard.SetText(labMessage.Text);
        }
    }
}
