/*
 * Wraps the native filter-tree and plugin-menu calls, raising Engine.m_ShowWindowCounter around
 * those that can show engine UI so Engine.IsEngineWindowsShow returns true meanwhile.
 */
using System;
using System.Windows.Forms;

namespace MinoBex
{
    public struct Debug
    {
        #region Filter manager
        public static unsafe bool ShowFilerManagerTree(CGraph gr, IntPtr wnd) {

            Engine.m_ShowWindowCounter++;
            bool b = Module1.Debug_ShowFilerManagerTree(gr.GetID(), (HWND__*)wnd.ToPointer()); Engine.m_ShowWindowCounter--;  return b;
        }
        #endregion
    }
    public partial class CPluginMenuItem 
    {
        private const UInt32 WM_COMMAND = 0x0111;

        public string m_Capttion;
        public bool m_bChecked;
        public bool m_bDefault;
        public bool m_bSeparator;
        public bool m_bDisabled;
        public bool m_bGrayed;
        public int m_ID;
        public CPluginMenuItem[] m_SubItems;
        public static String NoPluginsCaption = "No plugins";
        /// <summary>
        /// Returns null when the engine has no plugins menu; otherwise builds the tree from the
        /// native menu with FromHMenu.
        /// </summary>
        public static unsafe CPluginMenuItem GetPluginsMenuTree() 
        { 
            CPluginMenuItem m = null;
            HMENU__* c = Module1.Engine_GetPluginsMenu(); 
            if (c == null) return null;
            m = new CPluginMenuItem(); m.FromHMenu(c);
            return m; 
        }
        /// <summary>
        /// Sends id as the WM_COMMAND wParam with lParam 0; the counter stays raised while the
        /// engine handles the command.
        /// </summary>
        public static void MenuClick(int id) { Engine.m_ShowWindowCounter++;  Module1.Engine_SendModuleMessage(WM_COMMAND, (UInt32)id, 0u); Engine.m_ShowWindowCounter-- ; }
    }
}
