using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace SytaNor.Sms.Tools.UI.Common
{
    /// <summary>
    /// A form with customized non-client area painting.
    /// </summary>
    public class NcPaintFrm : FormBase
    {
        /// <summary>
        /// Message codes of the non-client area. The WndProc below handles only some of them.
        /// </summary>
        private const int WM_NCCREATE = 0x0081;
        private const int WM_NCDESTROY = 0x0082;
        private const int WM_NCCALCSIZE = 0x0083;
        private const int WM_NCHITTEST = 0x0084;
        private const int WM_NCPAINT = 0x0085;
        private const int WM_NCACTIVATE = 0x0086;
        private const int WM_GETDLGCODE = 0x0087;
        private const int WM_SYNCPAINT = 0x0088;
        private const int WM_NCMOUSEMOVE = 0x00A0;
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int WM_NCLBUTTONUP = 0x00A2;
        private const int WM_NCLBUTTONDBLCLK = 0x00A3;
        private const int WM_NCRBUTTONDOWN = 0x00A4;
        private const int WM_NCRBUTTONUP = 0x00A5;
        private const int WM_NCRBUTTONDBLCLK = 0x00A6;
        private const int WM_NCMBUTTONDOWN = 0x00A7;
        private const int WM_NCMBUTTONUP = 0x00A8;
        private const int WM_NCMBUTTONDBLCLK = 0x00A9;
        private const int WM_NCXBUTTONDOWN = 0x00AB;
        private const int WM_NCXBUTTONUP = 0x00AC;
        private const int WM_NCXBUTTONDBLCLK = 0x00AD;
        private const int WM_NCMOUSEHOVER = 0x2A0;
        private const int WM_NCMOUSELEAVE = 0x2A2;

        /// <summary>
        /// WM_WINDOWPOSCHANGED is used to remember and restore the normal-state bounds across
        /// maximize and minimize.
        /// </summary>
        private const int WM_WINDOWPOSCHANGING = 0x0046;
        private const int WM_WINDOWPOSCHANGED = 0x0047;

        // Window styles
        private const int WS_MAXIMIZEBOX = 0x00010000;
        private const int WS_MINIMIZEBOX = 0x00020000;
        private const int WS_THICKFRAME = 0x00040000;
        private const int WS_SIZEBOX = WS_THICKFRAME;
        private const int WS_SYSMENU = 0x00080000;
        private const int WS_BORDER = 0x00800000;

        /// <summary>
        /// Stores activity status of the window
        /// </summary>
        private bool _isNcActive = false;

        /// <summary>
        /// bounds for the restore
        /// </summary>
        private Rectangle? restoreBounds = null;

        /// <summary>
        /// Constructs new instance of the class.
        /// </summary>
        public NcPaintFrm() : base()
        {
            InitializeComponent();
            // Set after InitializeComponent so that the resources it applies cannot leave a
            // non-tool-window border. The setter on this class would reject any other style.
            base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
        }

        public NcPaintFrm(int formScalingFactor) : base(formScalingFactor)
        {
            InitializeComponent();
            // Same as the parameterless constructor: the tool-window border must be set after the
            // resources are applied.
            base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
        }
        /// <summary>
        /// Gets whether this form is currently active for the user.
        /// </summary>
        protected bool IsNcActive
        {
            get { return this._isNcActive; }
        }

        /// <summary>
        /// Gets or sets the border style of the form. Only tool window
        /// border styles are allowed.
        /// </summary>
        [DispId(-504)]
        public new FormBorderStyle FormBorderStyle
        {
            get { return base.FormBorderStyle; }
            set
            {
                // Only the two tool-window styles are accepted, because the non-client layout in
                // GetClientRectangle and NcHitTest assumes a small caption. Any other value throws
                // and leaves the current style unchanged.
                if (value == FormBorderStyle.FixedToolWindow || value == FormBorderStyle.SizableToolWindow)
                {
                    base.FormBorderStyle = value;
                    return;
                }
                throw new InvalidOperationException(Localizer.Exception("ERROR_FORMBORDERSTYLE"));
            }
        }

        /// <summary>
        /// This event is trigger from some of the WM_NCXXXXXXXXXXXXX events.
        /// </summary>
        public event EventHandler<NcMouseEventArgs> NcMouseDown;

        /// <summary>
        /// Raises the event.
        /// </summary>
        /// <param name="e">Event arguments object that contains information
        /// about the parameters of event.</param>
        /// <remarks>Use value of the <see cref="NcMouseEventArgs.Handled"/> 
        /// property to cancel further processing of the event.</remarks>
        protected virtual void OnNcMouseDown(NcMouseEventArgs e)
        {
            if (this.NcMouseDown != null)
                this.NcMouseDown(this, e);
        }

        /// <summary>
        /// This event is trigger from some of the WM_NCXXXXXXXXXXXXX events.
        /// </summary>
        public event EventHandler<NcMouseEventArgs> NcMouseUp;

        /// <summary>
        /// Raises the event.
        /// </summary>
        /// <param name="e">Event arguments object that contains information
        /// about the parameters of event.</param>
        /// <remarks>Use value of the <see cref="NcMouseEventArgs.Handled"/> 
        /// property to cancel further processing of the event.</remarks>
        protected virtual void OnNcMouseUp(NcMouseEventArgs e)
        {
            if (this.NcMouseUp != null)
                this.NcMouseUp(this, e);
        }

        /// <summary>
        /// This event is trigger from some of the WM_NCXXXXXXXXXXXXX events.
        /// </summary>
        public event EventHandler<NcMouseEventArgs> NcMouseMove;

        /// <summary>
        /// Raises the event.
        /// </summary>
        /// <param name="e">Event arguments object that contains information
        /// about the parameters of event.</param>
        /// <remarks>Use value of the <see cref="NcMouseEventArgs.Handled"/> 
        /// property to cancel further processing of the event.</remarks>
        protected virtual void OnNcMouseMove(NcMouseEventArgs e)
        {
            if (this.NcMouseMove != null)
                this.NcMouseMove(this, e);
        }

        /// <summary>
        /// This event is trigger from some of the WM_NCXXXXXXXXXXXXX events.
        /// </summary>
        public event HandledEventHandler NcMouseLeave;

        /// <summary>
        /// Raises the event.
        /// </summary>
        /// <param name="e">Event arguments object that contains information
        /// about the parameters of event.</param>
        /// <remarks>Use value of the <see cref="HandledEventArgs.Handled"/> 
        /// property to cancel further processing of the event.</remarks>
        protected virtual void OnNcMouseLeave(HandledEventArgs e)
        {
            if (this.NcMouseLeave != null)
                this.NcMouseLeave(this, e);
        }

        /// <summary>
        /// Sizes the form's client area to the specified size.
        /// </summary>
        /// <param name="x">Width of the client area</param>
        /// <param name="y">Height of the client area</param>
        protected override void SetClientSizeCore(int x, int y)
        {
            // determine the size of non-client area by calling original function
            Size = SizeFromClientSize(new Size(x, y));

            // set client area size by calling base function
            Rectangle bounds = this.Bounds;
            // The first assignment sizes the whole window. UpdateBounds then records the requested
            // client size, so ClientSize reports x and y and not a value computed back from the
            // window size.
            this.UpdateBounds(bounds.X, bounds.Y, bounds.Width, bounds.Height, x, y);
        }

        /// <summary>
        /// Calculates the size of the window from the required client area size.
        /// </summary>
        /// <param name="clientSize">Size of the client area.</param>
        /// <returns>The size, in pixels, of a rectangle that is equivalent 
        /// to the client rectangle represented by the <c>clientSize</c> 
        /// parameter.</returns>
        protected override Size SizeFromClientSize(Size clientSize)
        {
            // get size of non-client area
            Size ncArea = GetClientRectangle(Rectangle.Empty).Size;

            // GetClientRectangle on an empty rectangle gives a negative size equal to the
            // non-client area, so subtracting it grows the size. Example: a frame of 4 and a
            // caption of 20 give (-8, -26), so a 200x100 client becomes a 208x126 window.
            clientSize.Width -= ncArea.Width;
            clientSize.Height -= ncArea.Height;

            return clientSize;
        }

        /// <summary>
        /// This method processes Windows messages.
        /// </summary>
        /// <param name="m">A <see cref="Message"/>, passed by reference, that represents 
        /// the Windows Message to process.</param>
        /// <remarks>
        /// <para>This method overrides standard method of the window class. Main 
        /// objective here is to process messages that are responsible for the 
        /// painting operation and maintain custom painting of the non-client 
        /// area.</para>
        /// </remarks>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            int mev;
            Point pt;
            MouseButtons button;
            Rectangle bounds;
            switch (m.Msg)
            {
                // Returning without calling base keeps the default frame calculation from
                // overriding the custom client rectangle.
                case WM_NCCALCSIZE:
                    // calculate size of the client area
                    if (m.WParam == IntPtr.Zero)
                    {
                        NativeMethods.RECT rc = (NativeMethods.RECT)Marshal.PtrToStructure(
                            m.LParam, typeof(NativeMethods.RECT));
                        Marshal.StructureToPtr(new NativeMethods.RECT(
                            GetClientRectangle(rc.ToRectangle())), m.LParam, false);
                    }
                    else
                    {
                        NativeMethods.NCCALCSIZE_PARAMS nc =
                            (NativeMethods.NCCALCSIZE_PARAMS)Marshal.PtrToStructure(
                            m.LParam, typeof(NativeMethods.NCCALCSIZE_PARAMS));
                        Rectangle rectangle = GetClientRectangle(nc.rgrc[0].ToRectangle());
                        nc.rgrc[0] = new NativeMethods.RECT(rectangle);
                        Marshal.StructureToPtr(nc, m.LParam, false);
                    }
                    // A result of zero keeps the client area at the rectangle written back.
                    m.Result = IntPtr.Zero;
                    return;
                case WM_NCPAINT:
                    // paint non-client area
                    this.PaintNcArea(Rectangle.Empty);
                    m.Result = IntPtr.Zero;
                    return;
                case WM_NCACTIVATE:
                    // set window active flag
                    _isNcActive = (m.WParam != IntPtr.Zero);
                    // paint non-client area
                    this.PaintNcArea(Rectangle.Empty);
                    // Returning 1 lets the activation change proceed. Base is not called, so the
                    // default active or inactive frame is not repainted on top.
                    m.Result = new IntPtr(1);
                    return;
                case WM_NCHITTEST:
                    // LParam packs the screen x in the low word and y in the high word, which the
                    // Point(int) constructor unpacks in that order.
                    pt = new Point(unchecked((int)m.LParam.ToInt64()));
                    FormHitTest code = NcHitTest(pt);
                    m.Result = new IntPtr((int)code);
                    return;
                case WM_NCMOUSEMOVE:
                    // A leave notification is only delivered after TrackMouseEvent. Tracking ends
                    // once the leave is sent, so it is re-armed on every non-client move.
                    this.TrackNcMouseLeaveEvent();
                    button = MouseButtons;
                    // WParam carries the hit-test code of the part under the cursor.
                    mev = m.WParam.ToInt32();
                    pt = new Point(unchecked((int)m.LParam.ToInt64()));
                    NcMouseEventArgs ea = new NcMouseEventArgs(
                        (FormHitTest)mev, button, 0, pt.X, pt.Y, 0);
                    this.OnNcMouseMove(ea);
                    // A handler that sets Handled suppresses the default processing, such as
                    // dragging by the caption.
                    if (ea.Handled)
                    {
                        m.Result = IntPtr.Zero;
                        return;
                    }
                    break;

                case WM_NCMOUSELEAVE:
                    HandledEventArgs eh = new HandledEventArgs();
                    this.OnNcMouseLeave(eh);
                    if (eh.Handled)
                    {
                        m.Result = IntPtr.Zero;
                        return;
                    }
                    break;
                case WM_NCLBUTTONDOWN:
                case WM_NCRBUTTONDOWN:
                case WM_NCMBUTTONDOWN:
                case WM_NCXBUTTONDOWN:
                    button = MouseButtons.None;
                    if ((m.Msg == WM_NCLBUTTONDOWN)) button = MouseButtons.Left;
                    else if ((m.Msg == WM_NCMBUTTONDOWN)) button = MouseButtons.Middle;
                    else if ((m.Msg == WM_NCRBUTTONDOWN)) button = MouseButtons.Right;
                    else if ((m.Msg == WM_NCXBUTTONDOWN)) button = MouseButtons.XButton1;
                    mev = m.WParam.ToInt32();
                    pt = new Point(unchecked((int)m.LParam.ToInt64()));
                    NcMouseEventArgs ean = new NcMouseEventArgs(
                        (FormHitTest)mev, button, 1, pt.X, pt.Y, 0);
                    this.OnNcMouseDown(ean);
                    if (ean.Handled)
                    {
                        m.Result = IntPtr.Zero;
                        return;
                    }
                    break;
                case WM_NCLBUTTONUP:
                case WM_NCRBUTTONUP:
                case WM_NCMBUTTONUP:
                case WM_NCXBUTTONUP:
                    button = MouseButtons.None;
                    if ((m.Msg == WM_NCLBUTTONUP)) button = MouseButtons.Left;
                    else if ((m.Msg == WM_NCMBUTTONUP)) button = MouseButtons.Middle;
                    else if ((m.Msg == WM_NCRBUTTONUP)) button = MouseButtons.Right;
                    else if ((m.Msg == WM_NCXBUTTONUP)) button = MouseButtons.XButton1;
                    mev = m.WParam.ToInt32();
                    pt = new Point(unchecked((int)m.LParam.ToInt64()));
                    NcMouseEventArgs eau = new NcMouseEventArgs(
                        (FormHitTest)mev, button, 1, pt.X, pt.Y, 0);
                    this.OnNcMouseUp(eau);
                    if (eau.Handled)
                    {
                        m.Result = IntPtr.Zero;
                        return;
                    }
                    break;

                case WM_WINDOWPOSCHANGED:
                    // The state and bounds are captured before base processing, because base
                    // updates WindowState and Bounds from the new position.
                    FormWindowState previousState = this.WindowState;
                    bounds = this.Bounds;

                    base.WndProc(ref m);

                    // remember bounds when leaving normal state and
                    // restore them when coming back to normal state
                    if (previousState == FormWindowState.Normal && 
                        this.WindowState != FormWindowState.Normal)
                    {
                        // Keeps the last normal-state bounds so that returning to Normal can
                        // restore them exactly, since the custom frame changes how the system
                        // computes them.
                        this.restoreBounds = bounds;
                    }
                    else if (this.WindowState == FormWindowState.Normal && 
                             this.restoreBounds.HasValue)
                    {
                        // Setting Bounds here raises another WM_WINDOWPOSCHANGED. Clearing
                        // restoreBounds right after stops the restore from repeating.
                        this.Bounds = this.restoreBounds.Value;
                        this.restoreBounds = null;
                    }

                    return;
            }

            base.WndProc(ref m);
        }

        private void TrackNcMouseLeaveEvent()

        {
            Point mousePoint = Cursor.Position;
            Rectangle windowBounds = this.Bounds;

            // Tracking is requested only when the cursor is inside the window but outside the
            // client rectangle, which is the non-client part.
            if (windowBounds.Contains(mousePoint) &&
                !GetClientRectangle(windowBounds).Contains(mousePoint))
            {
                NativeMethods.TRACKMOUSEEVENT tme;
                tme = new NativeMethods.TRACKMOUSEEVENT();
                tme.cbSize = (uint)Marshal.SizeOf(tme);
                tme.dwFlags = NativeMethods.TME.TME_LEAVE | NativeMethods.TME.TME_NONCLIENT;
                tme.hWnd = this.Handle;
                // A failed TrackMouseEvent is turned into an exception from the last Win32 error.
                if (!NativeMethods.TrackMouseEvent(ref tme))
                    Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
        }

        /// <summary>
        /// Calculates the client area rectangle based on total window bounds.
        /// </summary>
        /// <param name="bounds">The total window bounds on the screen.</param>
        /// <returns>The client area bounds within the specified window bounds.</returns>
        protected virtual Rectangle GetClientRectangle(Rectangle bounds)
        {
            // get non-client area size
            Size frame = SystemInformation.FrameBorderSize;
            int captionHeight = SystemInformation.CaptionHeight;

            // deflate the bounds by the frame size
            bounds.Inflate(-frame.Width, -frame.Height);
            // reserve space for title bar
            bounds.Y += captionHeight;
            bounds.Height -= captionHeight;

            // increase the client height by 2 pixels so the topbar border is not split
            bounds.Y -= 2;
            bounds.Height += 2;

            return bounds;
        }

        /// <summary>
        /// Determines the portion of the window that corresponds to a particular 
        /// screen coordinate.
        /// </summary>
        /// <param name="point">Screen coordinates of the location for the hit test.</param>
        /// <returns>One of the <see cref="FormHitTest"/> values that specifies the portion of 
        /// the window that corresponds to the <c>point</c> parameter.</returns>
        internal virtual FormHitTest NcHitTest(Point point)
        {
            // Bounds and point are both in screen coordinates. The corners are tested before the
            // edges, and the edges before the caption, so a point in two zones reports the corner.
            Size frame = SystemInformation.FrameBorderSize;
            int captionHeight = SystemInformation.CaptionHeight;
            Rectangle bounds = this.Bounds;
            if (point.X < bounds.X + frame.Width && point.Y >= bounds.Bottom - frame.Height)
                return FormHitTest.HTBOTTOMLEFT;
            if (point.X >= bounds.Right - frame.Width && point.Y >= bounds.Bottom - frame.Height)
                return FormHitTest.HTBOTTOMRIGHT;
            if (point.X < bounds.X + frame.Width && point.Y < bounds.Y + frame.Height)
                return FormHitTest.HTTOPLEFT;
            if (point.X >= bounds.Right - frame.Width && point.Y < bounds.Y + frame.Height)
                return FormHitTest.HTTOPRIGHT;
            if (point.X < bounds.X + frame.Width)
                return FormHitTest.HTLEFT;
            if (point.X >= bounds.Right - frame.Width)
                return FormHitTest.HTRIGHT;
            if (point.Y < bounds.Y + frame.Height)
                return FormHitTest.HTTOP;
            if (point.Y >= bounds.Bottom - frame.Height)
                return FormHitTest.HTBOTTOM;
            // The caption band starts at the window top and includes the top frame. The top frame
            // has already been returned as HTTOP above.
            if (point.Y < bounds.Y + captionHeight)
                return FormHitTest.HTCAPTION;
            if (point.X >= bounds.X && point.X < bounds.Right && 
                point.Y >= bounds.Y && point.Y < bounds.Bottom)
                return FormHitTest.HTCLIENT;
            return FormHitTest.HTNOWHERE;
        }

        /// <summary>
        /// Paints non-client area of the window.
        /// </summary>
        /// <param name="rcClip">Clipping rectangle, specified in screen coordinates.</param>
        protected void PaintNcArea(Rectangle rcClip)
        {
            // create graphics object from the window DC                
            IntPtr hDC = IntPtr.Zero;
            try
            {
                // get window DC
                hDC = NativeMethods.GetWindowDC(
                    new HandleRef(this, this.Handle));
                // A zero DC means GetWindowDC failed. The exception is thrown before drawing, and
                // the finally block releases nothing.
                if (hDC == IntPtr.Zero)
                    Marshal.ThrowExceptionForHR(
                        Marshal.GetHRForLastWin32Error());

                // create graphics object
                using (Graphics g = Graphics.FromHdc(hDC))
                {
                    // get clipping rectangle
                    if (rcClip == Rectangle.Empty)
                        rcClip = new Rectangle(Point.Empty, this.Size);
                    // An empty clip stands for the whole window, in window-relative coordinates
                    // whose origin is the top-left of the frame.
                    g.SetClip(rcClip, System.Drawing.Drawing2D.CombineMode.Intersect);
                    // exclude client area from clipping region
                    Rectangle rectangle = GetClientRectangle(Bounds);
                    // The window DC is relative to the window origin, so the screen-based client
                    // rectangle is shifted by the window location before it is excluded. This
                    // keeps non-client painting off the client contents.
                    rectangle.Offset(-Location.X, -Location.Y);
                    g.ExcludeClip(rectangle);

                    // paint non-client area
                    PaintEventArgs e = new PaintEventArgs(g, rcClip);
                    // Derived forms paint through OnNcPaint. The DC is released in finally even if
                    // painting throws.
                    OnNcPaint(e);
                }
            }
            finally
            {
                // release DC
                if (hDC != IntPtr.Zero) 
                    NativeMethods.ReleaseDC(
                        new HandleRef(this, this.Handle), hDC);
            }
        }

        /// <summary>
        /// Paints the non-client area.
        /// </summary>
        /// <param name="e"><see cref="PaintEventArgs"/> object that specifies graphics and clipping region 
        /// for painting.</param>
        protected virtual void OnNcPaint(PaintEventArgs e)
        {
            Rectangle rectangle = this.Bounds;
            // The rectangle is moved to the origin because the Graphics comes from the window DC,
            // which is window-relative.
            rectangle.Offset(-rectangle.X, -rectangle.Y);
            // fill surface with gray color if window doesn't have input focus
            using (Brush brush = _isNcActive ? 
                       new SolidBrush(Color.Black) : new SolidBrush(Color.Gray))
            {
                e.Graphics.FillRectangle(brush, rectangle);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <remarks>If disposing equals true, the method has been called directly or indirectly by a user's code. Managed and unmanaged resources can be disposed. If disposing equals false, the method has been called by the runtime from inside the finalizer and you should not reference other objects. Only unmanaged resources can be disposed.</remarks>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region " Windows Form Designer generated code "

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initialize the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(NcPaintFrm));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "NcPaintFrm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
