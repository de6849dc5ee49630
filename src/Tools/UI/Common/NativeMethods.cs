using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SytaNor.Sms.Tools.UI.Common
{
    /// <summary>
    /// The user32 calls of the non-client painting and of the redraw switch. Only the user32 of
    /// Windows holds them; elsewhere (Mono on X11) the same work is done through the toolkit, so
    /// the forms open and paint without an EntryPointNotFoundException.
    /// </summary>
    internal static class NativeMethods
    {
        internal const int WM_SETREDRAW = 0x000B;

        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;

            public RECT(Rectangle rectangle)
            {
                this.left = rectangle.Left;
                this.top = rectangle.Top;
                this.right = rectangle.Right;
                this.bottom = rectangle.Bottom;
            }

            public Rectangle ToRectangle()
            {
                return Rectangle.FromLTRB(this.left, this.top, this.right, this.bottom);
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct NCCALCSIZE_PARAMS
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public RECT[] rgrc;
            public IntPtr lppos;
        }

        [Flags]
        internal enum TME : uint
        {
            TME_LEAVE = 0x00000002,
            TME_NONCLIENT = 0x00000010
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct TRACKMOUSEEVENT
        {
            public uint cbSize;
            public TME dwFlags;
            public IntPtr hWnd;
            public uint dwHoverTime;
        }

        private static readonly bool isWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>
        /// Graphics handed out as window DCs where user32 has no GetWindowDC, kept until ReleaseDC.
        /// </summary>
        private static readonly Dictionary<IntPtr, Graphics> windowGraphics = new Dictionary<IntPtr, Graphics>();

        internal static bool TrackMouseEvent(ref TRACKMOUSEEVENT tme)
        {
            // The toolkit of Mono reports the non-client leave by itself; there is nothing to arm.
            if (!isWindows)
                return true;

            return TrackMouseEventNative(ref tme);
        }

        internal static IntPtr GetWindowDC(HandleRef hWnd)
        {
            if (isWindows)
                return GetWindowDCNative(hWnd);

            // Mono keeps a client X window inside the whole X window of a form, and the handle
            // names the client one. The frame is painted on the whole window, whose Graphics
            // gives a DC that Graphics.FromHdc accepts.
            Type hwndType = typeof(Control).Assembly.GetType("System.Windows.Forms.Hwnd");
            if (hwndType == null)
                return IntPtr.Zero;

            object hwnd = hwndType.GetMethod("ObjectFromHandle", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { hWnd.Handle });
            if (hwnd == null)
                return IntPtr.Zero;

            IntPtr wholeWindow = (IntPtr)hwndType.GetProperty("WholeWindow", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(hwnd, null);

            Graphics graphics = Graphics.FromHwnd(wholeWindow);
            IntPtr hDC = graphics.GetHdc();
            lock (windowGraphics)
            {
                windowGraphics[hDC] = graphics;
            }
            return hDC;
        }

        internal static int ReleaseDC(HandleRef hWnd, IntPtr hDC)
        {
            if (isWindows)
                return ReleaseDCNative(hWnd, hDC);

            Graphics graphics;
            lock (windowGraphics)
            {
                if (!windowGraphics.TryGetValue(hDC, out graphics))
                    return 0;
                windowGraphics.Remove(hDC);
            }
            graphics.ReleaseHdc(hDC);
            graphics.Dispose();
            return 1;
        }

        internal static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            // The user32 of Mono only prints the message; the toolkit redraws on its own.
            if (!isWindows)
                return IntPtr.Zero;

            return SendMessageNative(hWnd, msg, wParam, lParam);
        }

        [DllImport("user32.dll", EntryPoint = "TrackMouseEvent", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool TrackMouseEventNative(ref TRACKMOUSEEVENT tme);

        [DllImport("user32.dll", EntryPoint = "GetWindowDC", SetLastError = true)]
        private static extern IntPtr GetWindowDCNative(HandleRef hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDCNative(HandleRef hWnd, IntPtr hDC);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessageNative(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
