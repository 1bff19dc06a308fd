using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ToolConnect
{
    /// <summary>
    /// Listens to the main window's MDI client. The analysis windows are placed by the View menu
    /// and cannot be moved, so the MDI area never needs scroll bars: on Windows they are hidden
    /// each time the client area is recalculated. Mono draws the MDI client's scroll bars itself
    /// and has no user32.dll, so there the handle is left alone.
    /// </summary>
    public class MyNativeMDIclient : NativeWindow
    {
        private const int WM_NCCALCSIZE = 0x0083;
        private const int SB_BOTH = 3;

        [DllImport("user32.dll")]
        private static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);

        public MyNativeMDIclient(MdiClient client)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                AssignHandle(client.Handle);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCCALCSIZE)
                ShowScrollBar(m.HWnd, SB_BOTH, false);
            base.WndProc(ref m);
        }
    }
}
