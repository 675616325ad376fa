/*
 * Passes command lines to a single running copy of the program. The constructor looks for a window
 * of ClassName. If one exists, it sends that window the command line and sets the static
 * m_bSecondCopyPressent. If none exists, it registers the class with m_WndProc and creates the
 * window kept in m_hHwnd. ParseCommandLine splits text on '/' and sends each piece to the action
 * list with its first ':' turned into '@'. Dispose releases the window through ReleaseWindow.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MinoBex
{
    public partial class CMeldaTraCommandWindow:IDisposable 
    {
        public static void ParseCommandLine(string s)
        {
            ParseCommandLine(s, false);
        }
        /// <summary>
        /// Text before the first '/' is ignored: "x /a:1/b" runs "a@1" then "b". Only the first ':'
        /// in a piece changes, so "a:1:2" becomes "a@1:2". With is_external and no '/' at all, one
        /// empty command is sent.
        /// </summary>
        internal static void ParseCommandLine(string s, [MarshalAs(UnmanagedType.U1)] bool is_external)
        {
            string sub_str=null;
            bool sendEmptyCommand = is_external;
            int a, b;

            a = s.IndexOf('/');
            while (a >= 0)
            {
                s = s.Substring(a + 1);
                a = s.IndexOf('/');
                if (a >= 0) sub_str = s.Substring(0, a);
                else sub_str = s;
                b = sub_str.IndexOf(':');
                if (b >= 0)
                {
                    sub_str = sub_str.Substring(0, b) + "@" + sub_str.Substring(b + 1);
                }
                // Once any piece is found, no empty command is sent afterwards.
                sendEmptyCommand = false;
                if (Engine.GetActionListInfo() != null)
                    Engine.GetActionListInfo().ExecCmdLine(sub_str);

            }
            if (sendEmptyCommand)
            {
                if (Engine.GetActionListInfo() != null)
                    Engine.GetActionListInfo().ExecCmdLine("");
            }

        }

        internal unsafe HWND__* m_hHwnd = null;
        internal static bool m_bSecondCopyPressent = false;

        /// <summary>
        /// Where a copy's window already exists, hands it CommandLine (WM_SETTEXT) and marks this
        /// copy as the second; else registers the class and creates the window that receives them.
        /// </summary>
        public unsafe CMeldaTraCommandWindow(string CommandLine)
        {
            fixed (char* name = ClassName)
            {
                HWND__* hwnd = Module1.FindWindowExW(null, null, name, null);
                m_bSecondCopyPressent = hwnd != null;
                if (m_bSecondCopyPressent)
                {
                    fixed (char* text = CommandLine)
                        Module1.SendMessage(hwnd, 12, 0, text);
                    return;
                }
                tagWNDCLASSW wc = new tagWNDCLASSW();
                // The pointer does not keep m_WndProc alive, so that delegate must stay reachable
                // for as long as the window exists.
                wc.lpfnWndProc = Marshal.GetFunctionPointerForDelegate(m_WndProc).ToPointer();
                wc.hInstance = Module1.GetModuleHandleW(null);
                wc.lpszClassName = name;
                Module1.RegisterClassW(&wc);
                m_hHwnd = Module1.CreateWindowExW(0, name, name, 0, 0, 0, 0, 0, null, null, wc.hInstance, null);
            }
        }
        
        /// <summary>
        /// Only the disposing path releases the window; a call with false does nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            if (bDisposing)
            {
                ReleaseWindow();
                return;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
