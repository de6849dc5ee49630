// Stand-in for the maker's outside library (cgm.lib): its error reporter. The real library shows its
// own crash dialog; this one traces the error and shows a plain message box only when a dialog owner
// is given.
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace cgm.lib
{
    public static class CgmContainer
    {
        public static void FailException(Exception ex, string detailMessage = null, StackTrace sourceStack = null, string[] trackLines = null, object dlgOwner = null)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine(string.Format("FailException|{0}|{1}", detailMessage, ex));
            if (trackLines != null)
            {
                foreach (string line in trackLines)
                {
                    text.AppendLine(line);
                }
            }
            if (sourceStack != null)
            {
                text.AppendLine(sourceStack.ToString());
            }
            Trace.WriteLine(text.ToString());

            if (dlgOwner != null)
            {
                MessageBox.Show(dlgOwner as IWin32Window, ex != null ? ex.Message : detailMessage, detailMessage ?? string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

namespace valvivex.lib
{
    /// <summary>The same error reporter under the library's other name.</summary>
    public static class ValvivexContainer
    {
        public static void FailException(Exception ex, string detailMessage = null, StackTrace sourceStack = null, string[] trackLines = null, object dlgOwner = null)
        {
            cgm.lib.CgmContainer.FailException(ex, detailMessage, sourceStack, trackLines, dlgOwner);
        }
    }
}
