/*
 * Multiline TextBox that keeps a footer text fixed at the end of its content, separated from the
 * body by a newline. The Text, TextLength and selection members expose only the body, while
 * base.Text holds the body plus the footer. Key, mouse and text-change handlers keep the caret and
 * selection out of the footer and block edits that would touch it. After each key they also
 * restore the separating newline. With an empty FooterText every handler returns early and the
 * control behaves like a plain TextBox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SytaNor.Sms.Configuration;

namespace SytaNor.Sms.Tools.UI.Common
{
    [Guid("B529FE1F-C2FD-447D-A4BA-73D5DAAC902F")]
    [ComVisible(false)]
    [ToolboxItem(true)]
    public class MessageTextBoxComponent : TextBox
    {
        #region Variables

        string _footerText = string.Empty;
        /// <summary>
        /// Navigation keys that stay allowed even when the caret or selection reaches the footer.
        /// </summary>
        Keys[] arrowKeys = new Keys[] { Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.Home, Keys.End };

        #endregion

        #region Public properties

        public string FooterText
        {
            get
            {
                return _footerText;
            }
            set
            {
                // The body is read while the old footer is still set, so the getter strips it, and
                // assigning it back appends the new footer through the setter.
                string text = Text;
                _footerText = value;
                Text = text;
                Invalidate();
            }
        }

        public override string Text
        {
            get
            {
                // Strips the footer and then a single trailing newline; e.g. base text "Hi\r\nF"
                // with footer "F" gives "Hi".
                string text = base.Text;
                if (FooterText.Length == 0)
                {
                    return text;
                }

                if (text.Length >= FooterText.Length)
                    if (text.IndexOf(FooterText) > -1)
                    {
                        text = text.Replace(FooterText, "");
                        if (text.Length > 0)
                        {
                            int lastIndex = text.LastIndexOf(Environment.NewLine);
                            int lineLength = Environment.NewLine.Length;
                            if(lastIndex >= 0 && text.Length == lastIndex + lineLength)
                            {
                                text = text.Substring(0, lastIndex);
                            }
                        }
                    }
                return text;
            }
            set
            {
                // The footer is appended only if the base text does not already contain it, so
                // assigning the full text keeps one copy.
                base.Text = value;
                if (!String.IsNullOrEmpty(FooterText))
                {
                    if (base.Text.IndexOf(FooterText) < 0)
                    {
                        base.Text += Environment.NewLine + FooterText;
                    }
                }
                Invalidate();
            }
        }

        public override int TextLength 
        {
            get 
            { 
                // Counts the body only, so every bound based on TextLength excludes the separator
                // and footer.
                return Text.Length; 
            }
        }

        /// <summary>
        /// These selection members hide the TextBox ones rather than override them, so code holding
        /// a TextBox reference bypasses the clamping.
        /// </summary>
        public int SelectionStart
        {
            get
            {
                return Math.Min(base.SelectionStart, TextLength);
            }
            set
            {
                base.SelectionStart = Math.Min(value, TextLength);
                Invalidate();
            }
        }

        public int SelectionLength
        {
            get
            {
                return base.SelectionLength;
            }
            set
            {
                // Clamps the length so the selection ends at the body's end; e.g. body length 10,
                // start 8 and value 5 give 2.
                if (this.FooterText.Length > 0 && SelectionStart + value > TextLength)
                {
                    value = TextLength - SelectionStart;
                }
                base.SelectionLength = value;
                this.Select(this.SelectionStart, value);
                this.Invalidate();
            }
        }

        public int SelectionEnd
        {
            get
            {
                return Math.Min(this.SelectionStart + this.SelectionLength, TextLength);
            }
        }

        public Point CursorPosition
        {
            get
            {
                return this.GetCursorPosition(SelectionStart);
            }
        }

        private int currentLineIndex
        {
            get
            {
                return this.GetLineFromCharIndex(SelectionStart);
            }
        }

        public int TotalLines
        {
            get
            {
                // Uses the base length, so this is the zero-based index of the last line of body
                // plus footer, which is the footer's line when the footer has no line break.
                return this.GetLineFromCharIndex(base.TextLength);
            }
        }

        public bool CanCurrentRowEdit
        {
            get
            {
                if (FooterText.Length == 0)
                {
                    return true;
                }
                // True when the footer starts strictly after the selection end, e.g. a footer at
                // index 12 allows a selection ending at 11 but not at 12.
                return base.Text.IndexOf(FooterText) > SelectionStart + SelectionLength;
            }
        }

        XmlConfigurationUser configuration { get; set; }
        public bool Disposing { get; private set; } 

        #endregion

        #region Constructor

        public MessageTextBoxComponent()
            : base()
        {
            this.Multiline = true;
            this.AcceptsReturn = true;
            this.KeyDown += new KeyEventHandler(OnKeyDown_MessageTextBox);
            this.KeyPress += new KeyPressEventHandler(OnKeyPress_MessageTextBox);
            this.KeyUp += new KeyEventHandler(OnKeyUp_MessageTextBox);

            this.TextChanged += new EventHandler(OnTextChanged_MessageTextBox);

            this.MouseUp += new MouseEventHandler(OnMouseUp_MessageTextBox);
        }

        /// <summary>
        /// Hides Component.Dispose; the flag turns repeated calls through this type into no-ops.
        /// </summary>
        public new void Dispose()
        {
            if (Disposing)
                return;
            
            Disposing = true; 
            configuration = null;
            base.Dispose();
        } 
        #endregion

        #region Control events

        #region Mouse events

        private void OnMouseUp_MessageTextBox(object sender, MouseEventArgs e)
        {
            if (FooterText.Length == 0)
            {
                return;
            }

            this.CheckRangeSelectedText();
        }

        #endregion

        #region Keyboard events

        private void OnKeyUp_MessageTextBox(object sender, KeyEventArgs e)
        {
            if (FooterText.Length == 0)
            {
                return;
            }

            this.CheckRangeSelectedText();

            int footerIndex = base.Text.IndexOf(FooterText);
            // When a key has removed the separator, a newline is reinserted before the footer and
            // the caret is placed where the footer began.
            if (footerIndex > 0 && base.Text[footerIndex - 1] != '\n')
            {
                base.Text = base.Text.Insert(footerIndex, Environment.NewLine);
                this.SelectionStart = footerIndex;
            }

            // If everything including the footer was cleared, assigning "" through the Text setter
            // re-adds the separator and footer.
            if (string.IsNullOrEmpty(base.Text))
            {
                this.Text = "";
            }
        }

        private void CheckRangeSelectedText()
        {
            if (FooterText.Length == 0)
            {
                return;
            }

            if (this.SelectionLength == 0)
            {
                return;
            }

            // A selection starting on the last line is collapsed; one ending there is shortened by
            // the Y value GetCursorPosition reports for its end, and the SelectionLength setter
            // then clamps it again.
            if (this.currentLineIndex == this.TotalLines)
            {
                this.SelectionLength = 0;
                return;
            }

            int selectionEnd = this.SelectionStart + this.SelectionLength;

            if (this.GetLineFromCharIndex(selectionEnd) == this.TotalLines)
            {
                Point selectionEndPosition = this.GetCursorPosition(selectionEnd);
                this.SelectionLength -= selectionEndPosition.Y;
            }
        }

        private void OnTextChanged_MessageTextBox(object sender, EventArgs e)
        {
            if (FooterText.Length == 0)
            {
                return;
            }

            if (this.currentLineIndex == this.TotalLines)
            {
                // When the caret is on the last line past its start, it is moved left by the
                // reported Y value and any selection is dropped.
                if (this.CursorPosition.Y > 0)
                {
                    this.SelectionStart = this.SelectionStart - this.CursorPosition.Y;
                    this.SelectionLength = 0;
                }
            }
        }

        private void OnKeyDown_MessageTextBox(object sender, KeyEventArgs e)
        {
            if (FooterText.Length == 0)
            {
                return;
            }

            // Ctrl+V on the last line returns before the range check and the key blocking below.
            if (e.Control && this.currentLineIndex == this.TotalLines && e.KeyCode == Keys.V)
            {
                e.Handled = false;
                return;
            }

            this.CheckRangeSelectedText();

            // Non-navigation keys are swallowed while the selection reaches into the footer.
            if (!this.CanCurrentRowEdit && !this.arrowKeys.Contains(e.KeyCode))
            {
                e.Handled = true;
            }
        }

        private void OnKeyPress_MessageTextBox(object sender, KeyPressEventArgs e)
        {
            if (FooterText.Length == 0)
            {
                return;
            }

            if (!this.CanCurrentRowEdit)
            {
                // Enter is allowed when the footer starts at or after the caret, e.g. with the
                // caret exactly at the footer's start it pushes the footer down; any other key, or
                // Enter further inside, goes on to be blocked.
                if ((e.KeyChar == '\r' && base.Text.IndexOf(FooterText) < this.SelectionStart) || e.KeyChar != '\r')
                {
                    // X is the line and Y the column here, so this is the very start of the text:
                    // a newline is prepended and the key is left unhandled, so it is typed above
                    // the footer.
                    if (this.CursorPosition.X == 0)
                    {
                        if (this.CursorPosition.Y == 0)
                        {
                            base.Text = Environment.NewLine + base.Text;
                            this.SelectionStart = 0;
                            return;
                        }
                    }
                    e.Handled = true;
                }
            }
        }

        public new void SelectAll()
        {
            this.SelectionStart = 0;
            // Selects the body only, since TextLength excludes the separator and footer.
            this.SelectionLength = this.TextLength;
        }

        public new void Select(int start, int length)
        {
            if (FooterText.Length == 0)
            {
                base.Select(start, length);
                return;
            }
            // Shortens the length so the selection never extends past the body; without a footer
            // the base Select runs unchanged.
            if (start + length > TextLength)
            {
                length = TextLength - start;
            }
            base.Select(start, length);
        }
        #endregion

        #endregion
    }
}
