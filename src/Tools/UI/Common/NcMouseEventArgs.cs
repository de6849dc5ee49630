using System.Windows.Forms;

namespace SytaNor.Sms.Tools.UI.Common
{
    /// <summary>
    /// Mouse event of the non-client area. The location is in screen coordinates, as the
    /// WM_NCxxx messages carry it; a handler sets Handled to stop the default processing.
    /// </summary>
    public class NcMouseEventArgs : MouseEventArgs
    {
        private readonly FormHitTest _hitTest;

        public NcMouseEventArgs(FormHitTest hitTest, MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
            this._hitTest = hitTest;
        }

        /// <summary>
        /// The part of the window under the cursor.
        /// </summary>
        public FormHitTest HitTest
        {
            get { return this._hitTest; }
        }

        public bool Handled { get; set; }
    }
}
