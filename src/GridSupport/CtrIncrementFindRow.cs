using System;
using System.ComponentModel;
using System.Windows.Forms;
using SytaNor.Sms.UI;
using System.CodeDom.Compiler;

namespace SytaNor.Sms.GridSupport
{
    /// <summary>
    /// CtrIncrementFindRow.
    /// </summary>
    public partial class CtrIncrementFindRow : UserControl
    {
        /// <summary>
        /// False while TextToFind is assigned from code, so that change raises no
        /// TextToFindChanged.
        /// </summary>
        private bool eventTextChangedEnabled = true;

        /// <summary>
        /// This constructor is only required by Windows Form Designer support.
        /// </summary>
        public CtrIncrementFindRow()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        /// <summary>
        /// Задает текст построчного заголовка грида
        /// </summary>
        public string TextLabel
        {
            get { return lblFindRow.Text; }
            set { lblFindRow.Text = value; }
        }

        /// <summary>
        /// Задает и возвращает текст поиска в гриде
        /// </summary>
        public string TextToFind
        {
            // Trimmed, so leading and trailing spaces do not affect the search, though the box
            // still shows them.
            get { return txtFindRow.Text.Trim(); }
            set
            {
                eventTextChangedEnabled = false;
                txtFindRow.Text = value;
                eventTextChangedEnabled = true;
            }
        }

        /// <summary>
        /// Каждому контролу - свой грид!
        /// </summary>
        /// <param name="e"></param>
        public void KeyPressGrid(KeyPressEventArgs e)
        {
            // Backspace deletes the last character and is always consumed, even when the box is
            // empty.
            if ((e != null) && (e.KeyChar == 8))  //  Backspace
            {
                if (this.txtFindRow.Text.Length >= 1)
                {
                    this.txtFindRow.Text = this.txtFindRow.Text.Substring(0, this.txtFindRow.Text.Length - 1);
                }
                e.Handled = true;
                return;
            }

            // рабочие символы из таблицы ASCII
            if ((e != null) && (e.KeyChar >= 32)) //  ' '=32
            {
                // Each appended character raises TextChanged, and so TextToFindChanged. Control
                // characters below 32, such as Enter, are left to the grid.
                this.txtFindRow.Text += e.KeyChar.ToString();
                e.Handled = true;
            }
        }

        public event EventHandler TextToFindChanged;

        private void txtFindRow_TextChanged(object sender, EventArgs e)
        {
            // Not raised in design mode or when no handler is attached.
            if(eventTextChangedEnabled && !UIHelper.IsDesignMode(this) && TextToFindChanged != null)
            TextToFindChanged(this, EventArgs.Empty);
        }
    }
}
