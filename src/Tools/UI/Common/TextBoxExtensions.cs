/*
 * Computes a caret position as a Point whose X is the zero-based line and Y the column within it,
 * counting '\n' characters in the text before the index.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SytaNor.Sms.Tools.UI.Common
{
    [Guid("338F3EB6-8762-4DF1-B2DE-F9CCAD996EB5")]
    [ComVisible(false)]
    [ToolboxItem(false)]
    public static class TextBoxExtensions
    {
        public static Point GetCursorPosition(this TextBox textBox, int? charIndex)
        {
            if (textBox == null || string.IsNullOrEmpty(textBox.Text))
                return new Point(0, 0);

            string text = textBox.Text;
            // A null index means the current SelectionStart.
            int charIndexCursor = charIndex ?? textBox.SelectionStart;

            if (charIndexCursor < 0)
                return new Point(0, 0);

            if (charIndexCursor > text.Length)
            {
                // Past the end, X is the line count and Y is the overshoot minus one; e.g. length
                // 10 and index 12 give Y 1.
                int overshoot = charIndexCursor - text.Length - 1;
                return new Point(textBox.Lines.Length, overshoot);
            }

            string textLeft = text.Substring(0, charIndexCursor);

            int lineIndex = textLeft.Count(c => c == '\n');

            int lastNewLineIndex = textLeft.LastIndexOf('\n');
            int lineCharIndex = lastNewLineIndex == -1 ? charIndexCursor : charIndexCursor - lastNewLineIndex - 1;

            // At the very end the last line and its full length are used, e.g. "ab\ncd" at index 5
            // gives (1, 2).
            if (charIndexCursor >= text.Length)
            {
                lineIndex = textBox.Lines.Length - 1;
                lineCharIndex = textBox.Lines[lineIndex].Length;
            }

            return new Point(lineIndex, lineCharIndex);
        }
    }
}
