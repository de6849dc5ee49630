using System;
using System.Windows.Forms;

namespace SytaNor.Sms.Tools {
    /// <summary>
    /// TextBox umožňující editovat pouze čísla a mezery
    /// </summary>
    public class NumericTextBox : TextBox {
        private bool allowSpace = true;
        protected override void OnKeyPress(KeyPressEventArgs e) {
            base.OnKeyPress(e);
            String plus = "+";
            String one = e.KeyChar.ToString();
            // Non-digit, non-control keys are blocked, except a leading "+" typed into an empty
            // box, and a space when AllowSpace is set.
            if (!Char.IsDigit(e.KeyChar) && !(Char.IsControl(e.KeyChar))) {
                if (!(one.Equals(plus)) || !(String.IsNullOrEmpty(Text))) {
                    if (e.KeyChar != 8) {
                        // podívat se zda nepřišla mezera a zda se má povolit,
                        // nebo v tomto necháme mazat na Backspace
                        if (allowSpace && (e.KeyChar == ' ')) {
                            // necháme projít mezeru
                        } else {
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Vrací obsah v textboxu jako integer
        /// </summary>
        public int IntValue {
            // Throws on empty text, spaces, a "+" sign or values outside int range, all of which
            // the key filter lets through. Pasted text is not filtered at all.
            get {
                return Int32.Parse(this.Text);
            }
        }

        public bool AllowSpace {
            get {
                return allowSpace;
            }
            set {
                allowSpace = value;
            }
        }
    }
}
