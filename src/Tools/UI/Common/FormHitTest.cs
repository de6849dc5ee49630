namespace SytaNor.Sms.Tools.UI.Common
{
    /// <summary>
    /// Win32 hit-test codes of WM_NCHITTEST. The values are the system ones, because NcPaintFrm
    /// casts them to and from the int of a window message.
    /// </summary>
    public enum FormHitTest
    {
        HTNOWHERE = 0,
        HTCLIENT = 1,
        HTCAPTION = 2,
        HTLEFT = 10,
        HTRIGHT = 11,
        HTTOP = 12,
        HTTOPLEFT = 13,
        HTTOPRIGHT = 14,
        HTBOTTOM = 15,
        HTBOTTOMLEFT = 16,
        HTBOTTOMRIGHT = 17,
        HTOBJECT = 19,
        HTCLOSE = 20,
        HTHELP = 21
    }
}
