using System;

namespace MinoBex
{
    public partial class CMeldaTraCommandWindow
    {
        internal const string ClassName = "MeldaTraCommandWindow";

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
