using System;

namespace MinoBex
{
    public partial class CMeldaTraCommandWindow
    {
        internal const string ClassName = "MeldaTraCommandWindow";

        internal unsafe delegate int DWndProc(HWND__* hwnd, uint uMsg, uint wParam, void* lParam);
        // Kept referenced for as long as the registered class may call it.
        static unsafe readonly DWndProc m_WndProc = Module1.CommandWindowProc;

        /// <summary>
        /// Destroys the command window and unregisters its class.
        /// </summary>
        internal unsafe void ReleaseWindow()
        {
            if (m_hHwnd == null)
                return;
            Module1.DestroyWindow(m_hHwnd);
            m_hHwnd = null;
            fixed (char* name = ClassName)
                Module1.UnregisterClassW(name, Module1.GetModuleHandleW(null));
        }
    }
}
