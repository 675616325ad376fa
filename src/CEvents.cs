/*
 * Engine is the static meeting point between the native engine and the application. It holds
 * public delegate fields that the application assigns to receive engine events. Being plain
 * fields, each is null until set, and assigning with = replaces any earlier handler.
 * Preinitialization passes the startup options as a zeroed native record. Start stores the main
 * window and sync controller before calling Engine_Start. m_ShowWindowCounter is shared with Debug
 * and CPluginMenuItem: each raises it around native calls that can show engine UI, and
 * IsEngineWindowsShow answers true while it is above zero. Otherwise that method decides by
 * walking window parents.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Drawing;
using RECT = tagRECT;

namespace MinoBex
{
    /// <summary>
    /// Passed to CRequstLcdInfo handlers along with the graph.
    /// </summary>
    public class LcdSomeFields
    {
        public string m_Text;
        public DateTime m_UtcTime;
        public TimeSpan m_Duration;
    }

    public struct Engine
    {
        #region Defines

        /// <summary>
        /// Null until SetActionListInfo is called; ParseCommandLine checks for null before each
        /// use.
        /// </summary>
        internal static IActionListInfo m_pActionListInfo;
        public static void SetActionListInfo(IActionListInfo al) { m_pActionListInfo = al; }
        public static IActionListInfo GetActionListInfo() { return (m_pActionListInfo); }

        /// <summary>
        /// The bool is marshalled as a single byte (U1), the size the native side expects for this
        /// flag.
        /// </summary>
        public delegate void CAfterChannelOfFileChange(CGraph graph, BaseTypes.Channel ch, String fname, [MarshalAs(UnmanagedType.U1)] bool is_file);

        public delegate int CExecActionListItem(String s);
        public delegate ArrayList CGetActionListItems();
        #endregion

        /// <summary>
        /// Message number that SendWmUser sends to the engine module.
        /// </summary>
        private const UInt32 WM_USER = 0x0400;

        internal static IntPtr m_MainWindow;
        public static CAfterChannelOfFileChange OnAfterChannelChange;
        public delegate void CSimpleGraphEvent(CGraph graph);
        public delegate void CSimpleEvent();
        public static CSimpleGraphEvent OnFilePlaybackFinish;
        public static CSimpleGraphEvent OnAfterRenderInit;
        public static CSimpleGraphEvent OnAfterChangeCurrentGraph;
        
        public static EventHandler OnUpdateMuteAndVolume;

        public delegate void CRecordStatusUpdate(CGraph graph, [MarshalAs(UnmanagedType.U1)] bool record);
        public static CRecordStatusUpdate OnRecordStatusUpdate;

        public delegate ArrayList CGetChannelList(ESubListType p0);
        public delegate void CReceiveChannelList(List<BaseTypes.Channel> p0);
        
        public static CGetChannelList OnGetChannelList;
        public static CReceiveChannelList OnReceiveChannelList;
        
        /// <summary>
        /// The bool result is returned as a single byte (U1) to the native caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool COnChannelChange(BaseTypes.ChannelID ch);  //OnChannelChange
        public static COnChannelChange OnChannelChange;
        public delegate void COnPlayTimePmtParserChannelUpdate(CGraph graph, BaseTypes.Channel channel,
                [MarshalAs(UnmanagedType.U1)] bool firstScanAfterSid0, BaseTypes.ChannelID oldChannelID);

        public static COnPlayTimePmtParserChannelUpdate OnPlayTimePmtParserChannelUpdate;

        public delegate void CPatParserSidListReceive(BaseTypes.DeviceID device, BaseTypes.Channel base_channel,  Dictionary<int,int> list);
        public static CPatParserSidListReceive OnPatParserSidListReceive;
        public static CReceiveChannelList OnPatReceiveScannedChannels;
        
        public  delegate void CUpdateTunerState(BaseTypes.DeviceID device, CSignalInfo info);
        public static CUpdateTunerState OnUpdateTunerState;

        public delegate void CM3uSubListEvent(String p0);
        public static CM3uSubListEvent OnSendM3uSubList;
        public static CM3uSubListEvent OnM3uSubListNextItem;
        
        public static CSimpleEvent OnEngineRestart;
        public static CSimpleEvent OnEngineLostConnection;

        public delegate void CScannerEvent([MarshalAs(UnmanagedType.U1)] bool is_lock);
        public static CScannerEvent OnScannerEvent;

        public delegate void CRequestPositionerDelay(TimeSpan s);
        public static CRequestPositionerDelay OnRequestPositionerDelay;

        public delegate void CMosaicImageReceive(Mosaic.EResult result, BaseTypes.ChannelID ch, Bitmap bmp);
        public static CMosaicImageReceive OnMosaicImageReceive;

        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool CRequstLcdInfo(CGraph graph, LcdSomeFields lcd);
        public static CRequstLcdInfo OnRequstLcdInfo;

        public delegate void CSecondScreenChanged(CGraph graph, Rectangle rect);
        public static CSecondScreenChanged OnSecondScreenChanged;

        public static CSimpleGraphEvent OnTimeShiftOverfill;

        /// <summary>
        /// Hands the startup settings to the engine; called before Start.
        /// </summary>
        public static unsafe bool Preinitialization(CPreinitialization c)
        {
            TPreinitializationParams p;
            // Zeroing the whole record first means every field not written below, including the
            // string buffers before ECopy fills them, starts at zero.
            Module1.memset(&p, 0, (uint)sizeof(TPreinitializationParams));
            // Each managed bool becomes 1 or 0 in the byte-sized native field.
            p.m_bNoGraphMode = (byte)(c.m_bNoGraphMode ? 1 : 0);
            p.m_bInNewProcess = (byte)(c.m_bInNewProcess ? 1 : 0);
            p.m_bCheckLastGoodExit = (byte)(c.m_bCheckLastGoodExit ? 1 : 0);
            p.m_bRestartApplication = (byte)(c.m_bRestartApplication ? 1 : 0);
            p.m_bEnableCrashReport = (byte)(c.m_bEnableCrashReport ? 1 : 0);
            SafeNativeMethods.ECopy(p.m_ConfigPath, c.m_ConfigPath);
            SafeNativeMethods.ECopy(p.m_ConfigFileName, c.m_ConfigFileName);
            return Module1.Engine_Preinitialization(&p);
        }

        /// <summary>
        /// Starts the engine; its events reach the application through sync.
        /// </summary>
        public static unsafe bool Start(IntPtr mainWindow, BaseTypes.ISyncController sync)
        {
            // Both are stored before Engine_Start runs, so they are already set while that call is
            // in progress.
            m_MainWindow = mainWindow;
            m_pSyncControl = sync;
            TStartParams p;
            p.m_pBackApi = Module1.GetBackApi();
            p.m_hMainWindow = mainWindow.ToPointer();
            return Module1.Engine_Start(&p);
        }

        public unsafe static void Stop() {

            Module1.Engine_Stop();
        }

        public unsafe static bool ChangingApplicationState(EApplicationState2 state) { 


            // The cast passes the numeric value, so EApplicationState2 and EApplicationState.EEnum
            // must use the same numbers.
            return Module1.Engine_ChangingApplicationState((EApplicationState.EEnum)state);
        }


        public unsafe static bool SetSubChannel(CGraph graph, String url)
        {
            return false;
        }

        /// <summary>
        /// Tunes ch in the graph that mode picks (Normal: the current graph) and returns that
        /// graph; the invalid graph when the engine cannot.
        /// </summary>
        public static unsafe CGraph SetChannel(BaseTypes.Channel ch, ESetChildChannelMode mode)
        {
            TSetChannelParams p;
            // InitSetChannelParams prepares p before the channel and mode are written into it.
            Module1.InitSetChannelParams(&p);
            ch.ToEngineFormat(&p.m_Channel);
            // The mode goes to the engine as its numeric value.
            p.m_Mode = (int)mode;
            return new CGraph(Module1.Engine_SetChannel(&p));
        }

        public static unsafe BaseTypes.Channel GetCurrentChannel() {
            // A null result means the engine has no current channel and becomes a null return;
            // otherwise a new Channel is built from the native record.
            ChListFormat.TChannelInfoStruct* c = (ChListFormat.TChannelInfoStruct*)Module1.Engine_GetCurrentChannel(0);
            return c!=null ? new BaseTypes.Channel((void*)c) : null;
        }

        public static unsafe bool Finalization() { return Module1.Engine_Finalization(); }


        public static bool IsStarted() { return Module1.Engine_IsStarted(); }

        static Engine()
        {
           
            // new IntPtr() is the zero handle, so until Start runs IsEngineWindowsShow compares
            // parents against zero.
            m_MainWindow = new IntPtr();
        }

        internal static BaseTypes.ISyncController m_pSyncControl = null;

        /// <summary>
        /// Returns false when the engine has no plugins menu; otherwise the counter stays raised
        /// while the native popup runs, so IsEngineWindowsShow reports true during that time.
        /// </summary>
        public static unsafe bool TrackPopupMenu(IntPtr wnd, int x, int y) { HMENU__* c = Module1.Engine_GetPluginsMenu(); if (c == null) return false; m_ShowWindowCounter++; Module1.TrackPopupMenu(c, 0x40, x, y, 0, (HWND__*)wnd.ToPointer(), (RECT*)0); m_ShowWindowCounter--;  return true; }

        internal static int m_ShowWindowCounter = 0;
        /// <summary>
        /// True while any counted native UI is open; otherwise walks from wnd up through its
        /// parents and returns false on reaching the main window or a top-level window that is one
        /// of the application's open forms, and true when the chain ends without either. A zero wnd
        /// skips the loop and returns true.
        /// </summary>
        public static unsafe bool IsEngineWindowsShow(IntPtr wnd)
        {
            HWND__* q = (HWND__*)wnd.ToPointer();
            if (m_ShowWindowCounter > 0) return true;

                while (q != null)
                {
                    

                    if (q == (HWND__*)m_MainWindow.ToPointer()) return false;
                    HWND__* parent = Module1.GetParent(q);
                    if (parent == null)
                    {
                        // Only a top-level window (no parent) is matched against the open forms;
                        // windows further down the chain reach this check through their parents.
                        for (int a = 0; a < System.Windows.Forms.Application.OpenForms.Count; a++)
                        {
                            IntPtr fh = System.Windows.Forms.Application.OpenForms[a].Handle;
                            if ((HWND__*)fh.ToPointer() == q) return false;
                        }
                    }
                    q = parent;
                    
                };


            return true;
        }
        /// <summary>
        /// wParam and lParam are narrowed to 32 bits for the native call, and the result is
        /// narrowed to int before being wrapped in an IntPtr.
        /// </summary>
        public static unsafe IntPtr SendWmUser(IntPtr wParam, IntPtr lParam) { int c = (int)Module1.Engine_SendModuleMessage(WM_USER, (uint)wParam, (uint)lParam); return new IntPtr(c); }

        public static unsafe string VersionAsString(int v, int div)
        {
            string s;
            // div 100 puts two digits after the point, so 1234 gives "12.34"; any other div uses
            // three, so 1234 gives "1.234".
            if (div == 100)
            {
                s = String.Format("{0}.{1}{2}", v / 100, (v % 100) / 10, v % 10);
            }
            else
            {
                s = String.Format("{0}.{1}{2}{3}", v / 1000, (v % 1000) / 100, (v % 100) / 10, v % 10);
            }
            return s;
        }
    }
}
