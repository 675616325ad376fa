using System;
using System.Runtime.InteropServices;
using MinoBex;

namespace MinoBex.Example
{
    /// <summary>
    /// A short tour of the library: preinitialise and start the engine, attach handlers, make a
    /// few calls and print what they return, then stop and finalise. Here it runs on the stand-in.
    /// </summary>
    static class Program
    {
        // Not the library: the stand-in's remote control, which presses a key as the hardware would.
        [DllImport("libMeldaTraEngine.so", CharSet = CharSet.Unicode)]
        static extern byte StandIn_RemoteKey(string key);

        /// <summary>
        /// Runs the engine's events on the calling thread; a window application would use its form.
        /// </summary>
        class Sync : BaseTypes.ISyncController
        {
            public object SyncController_Invoke(Delegate method, object[] args) { return method.DynamicInvoke(args); }
            public IAsyncResult SyncController_BeginInvoke(Delegate method, object[] args) { method.DynamicInvoke(args); return null; }
        }

        class Actions : IActionListInfo
        {
            public bool SendRemoteControlKey(string key) { Console.WriteLine("remote key: " + key); return key == "Ok"; }
            public int ExecCmdLine(string cmdline) { return 0; }
        }

        static void Main()
        {
            Console.WriteLine("preinitialization: " + Engine.Preinitialization(new CPreinitialization { m_ConfigPath = Environment.CurrentDirectory }));
            Console.WriteLine("start: " + Engine.Start(IntPtr.Zero, new Sync()));
            Engine.OnUpdateMuteAndVolume = (s, e) => Console.WriteLine("volume or mute changed");
            Engine.SetActionListInfo(new Actions());
            Console.WriteLine("key handled: " + (StandIn_RemoteKey("Ok") != 0));
            CPluginMenuItem menu = CPluginMenuItem.GetPluginsMenuTree();
            Console.WriteLine("plugin menu: " + (menu == null ? CPluginMenuItem.NoPluginsCaption : menu.m_SubItems.Length + " items"));
            Engine.OnAfterChannelChange = (graph, ch, file, isFile) => Console.WriteLine("channel SID " + ch.m_ID.m_SID + " set on graph " + graph.Debug_GetIDValue());
            BaseTypes.Channel channel = new BaseTypes.Channel();
            channel.m_ID.m_SID = 101;
            CGraph tv = Engine.SetChannel(channel, ESetChildChannelMode.Normal);
            Console.WriteLine("current channel SID: " + Engine.GetCurrentChannel().m_ID.m_SID);
            AV.SetVolume2(80, false);
            Engine.OnRecordStatusUpdate = (graph, recording) => Console.WriteLine("recording on graph " + graph.Debug_GetIDValue() + ": " + recording);
            Console.WriteLine("recording started: " + tv.Record.Start("news.ts") + ", any recording: " + CRecord.IsAnyRecording());
            Console.WriteLine("recording stopped: " + tv.Record.Stop());
            Console.WriteLine("WM_USER(3, 4) answer: " + Engine.SendWmUser(new IntPtr(3), new IntPtr(4)));
            Console.WriteLine("minimization accepted: " + Engine.ChangingApplicationState(EApplicationState2.Minimization));
            Engine.Stop();
            Console.WriteLine("started after stop: " + Engine.IsStarted());
            Console.WriteLine("finalization: " + Engine.Finalization());
        }
    }
}
