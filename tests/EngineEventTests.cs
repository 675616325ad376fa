/*
 * Drives each engine callback from the native side and checks how the managed handlers receive it.
 * The callbacks covered are channel list requests and replies, PAT results, playlist and teletext
 * notices, restart and connection loss, second screen and mosaic images, EPG records, LCD text,
 * remote keys and the plugin menu, along with a few direct calls. The DllImports map the StandIn
 * library's trigger functions, with wide strings unless marked otherwise. Tests set static
 * handlers on Engine and related classes, and some clear them again once the call is made.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using BaseTypes;
using Xunit;
using static MinoBex.Tests.StandIn;

namespace MinoBex.Tests
{
    public class EngineEventTests
    {
        const CharSet W = CharSet.Unicode;
        [DllImport(Lib, CharSet = W)] static extern byte StandIn_RemoteKey(string k);
        [DllImport(Lib)] static extern byte StandIn_ChannelChange(int d, int s, int t, int n);
        [DllImport(Lib)] static extern int StandIn_RequestChannels(int l, out int n, ushort[] s, int max);
        [DllImport(Lib)] static extern void StandIn_ReceiveChannelList(byte scan, int nid, ushort[] s, ushort[] t, int n);
        [DllImport(Lib)] static extern void StandIn_PatSidList(int d, int sid, int[] s, int[] p, int n);
        [DllImport(Lib, CharSet = W)] static extern void StandIn_M3uSubList(string s);
        [DllImport(Lib, CharSet = W)] static extern void StandIn_M3uNextItem(string s);
        [DllImport(Lib)] static extern void StandIn_TeletextPage(int p, int s, int n);
        [DllImport(Lib)] static extern void StandIn_EngineRestart();
        [DllImport(Lib)] static extern void StandIn_LostConnection();
        [DllImport(Lib)] static extern void StandIn_TimeShiftOverfill(int g);
        [DllImport(Lib)] static extern void StandIn_PositionerDelay(long t);
        [DllImport(Lib)] static extern void StandIn_MosaicImage(int r, int sid, IntPtr h);
        [DllImport(Lib)] static extern void StandIn_SecondScreen(int g, int l, int t, int r, int b);
        /// <summary>
        /// The language code is marshalled as a narrow string while the event texts stay wide.
        /// </summary>
        [DllImport(Lib, CharSet = W)] static extern void StandIn_Epg(int sid, int tid, int nid, long utc, long dur, [MarshalAs(UnmanagedType.LPStr)] string lang,
            byte tbl, byte sot, byte content, string text, string ext, byte eit, byte clip);
        /// <summary>
        /// The engine fills the text buffer, so it is marked Out and the caller gives it a fixed
        /// size.
        /// </summary>
        [DllImport(Lib, CharSet = W)] static extern byte StandIn_RequestLcd(int g, [Out] char[] text, out long utc, out long dur);
        [DllImport(Lib)] static extern void StandIn_MenuClear();
        [DllImport(Lib, CharSet = W)] static extern byte StandIn_MenuAdd(uint parent, string s, uint id, uint state);
        [DllImport(Lib)] static extern int StandIn_ApplicationState();

        /// <summary>
        /// A fixed UTC instant lets EPG and LCD times be compared exactly after the file time round
        /// trip.
        /// </summary>
        static readonly DateTime Utc = new DateTime(2024, 5, 1, 20, 15, 0, DateTimeKind.Utc);

        class Keys : IActionListInfo
        {
            public string Last;
            /// <summary>
            /// Keeps the last key and accepts only OK, so the native result shows both the
            /// forwarding and the answer.
            /// </summary>
            public bool SendRemoteControlKey(string k) => (Last = k) == "OK";
            public int ExecCmdLine(string c) => 0;
        }

        [Fact]
        public void ChannelListRequestsCountThenFill()
        {
            Started();
            // All gives 1 channel ... CurrentChannelList 4.
            Engine.OnGetChannelList = t => { var a = new ArrayList(); for (int i = 0; i <= (int)t; i++) a.Add(new Channel { m_ID = { m_SID = 100 + i } }); return a; };
            var sids = new ushort[4];
            for (int list = 0; list < 4; list++)
            {
                // Each request returns the count and fills the array; list 2 yields SIDs 100, 101,
                // 102, so the last filled slot holds 100 + list.
                Assert.Equal(list + 1, StandIn_RequestChannels(list, out int count, sids, 4));
                Assert.Equal(list + 1, count);
                Assert.Equal(100 + list, sids[list]);
            }
            Engine.OnGetChannelList = null;
            // With no handler the request reports 0 channels.
            Assert.Equal(0, StandIn_RequestChannels(0, out int none, sids, 4));
            Assert.Equal(0, none);
        }

        [Fact]
        public void ReceivedListsAndPatResultsAreDecoded()
        {
            Started();
            List<Channel> got = null, scanned = null;
            Dictionary<int, int> pat = null;
            DeviceID dev = default;
            Channel patChannel = null;
            Engine.OnReceiveChannelList = l => got = l;
            Engine.OnPatReceiveScannedChannels = l => scanned = l;
            Engine.OnPatParserSidListReceive = (d, c, l) => { dev = d; patChannel = c; pat = l; };
            // Scan flag 0 goes to OnReceiveChannelList and 1 to OnPatReceiveScannedChannels; the
            // NID argument is given to every channel in the call.
            StandIn_ReceiveChannelList(0, 7, new ushort[] { 11, 12 }, new ushort[] { 21, 22 }, 2);
            StandIn_ReceiveChannelList(1, 8, new ushort[] { 13 }, new ushort[] { 23 }, 1);
            // The two arrays are paired index by index into a dictionary keyed by the first, here
            // 1 to 256 and 2 to 257.
            StandIn_PatSidList(5, 11, new[] { 1, 2 }, new[] { 256, 257 }, 2);
            // Joining both lists lets one assertion check all three decoded IDs.
            got.AddRange(scanned);
            Assert.Equal(new[] { "11/21/7", "12/22/7", "13/23/8" }, got.ConvertAll(c => $"{c.m_ID.m_SID}/{c.m_ID.m_TID}/{c.m_ID.m_NID}"));
            Assert.Equal((5, 11), (dev.m_DllID, patChannel.m_ID.m_SID));
            Assert.Equal(new Dictionary<int, int> { { 1, 256 }, { 2, 257 } }, pat);
        }

        [Fact]
        public void EngineEventsReachTheirHandlers()
        {
            Started();
            var seen = new List<string>();
            Engine.OnSendM3uSubList = s => seen.Add("list " + s);
            Engine.OnM3uSubListNextItem = s => seen.Add("item " + s);
            Teletext.OnPageUpdated = (p, s, n) => seen.Add($"page {p}.{s}/{n}");
            Engine.OnEngineRestart = () => seen.Add("restart");
            Engine.OnEngineLostConnection = () => seen.Add("lost");
            Engine.OnTimeShiftOverfill = g => seen.Add("overfill " + g.Debug_GetIDValue());
            Engine.OnRequestPositionerDelay = d => seen.Add("delay " + d.TotalSeconds);
            Engine.OnChannelChange = id => { seen.Add($"change {id.m_DeviceID.m_DllID} {id.m_SID} {id.m_TID} {id.m_NID}"); return true; };
            StandIn_M3uSubList("a.m3u");
            StandIn_M3uNextItem("b");
            StandIn_TeletextPage(100, 2, 5);
            StandIn_EngineRestart();
            StandIn_LostConnection();
            StandIn_TimeShiftOverfill(3);
            // The delay is in 100-nanosecond ticks: 25,000,000 ticks is 2.5 seconds.
            StandIn_PositionerDelay(25000000);
            // The handler's true comes back to the native caller as 1.
            Assert.Equal(1, StandIn_ChannelChange(4, 10, 20, 30));
            Assert.Equal(new[] { "list a.m3u", "item b", "page 100.2/5", "restart", "lost", "overfill 3", "delay 2.5", "change 4 10 20 30" }, seen);
        }

        [Fact]
        public void SecondScreenAndMosaicImage()
        {
            Started();
            var rects = new List<Rectangle>();
            var images = new List<string>();
            Engine.OnSecondScreenChanged = (g, r) => rects.Add(r);
            Engine.OnMosaicImageReceive = (r, ch, b) => images.Add($"{r} {ch.m_SID} {b?.Width}");
            // Edges are left, top, right, bottom: 110 - 10 gives width 100 and 70 - 20 gives
            // height 50.
            StandIn_SecondScreen(1, 10, 20, 110, 70);
            // Right equal to left gives zero width, which arrives as Rectangle.Empty.
            StandIn_SecondScreen(1, 10, 20, 10, 70);
            using (var bmp = new Bitmap(3, 2))
                StandIn_MosaicImage(2, 44, bmp.GetHbitmap());
            StandIn_MosaicImage(1, 45, IntPtr.Zero);
            Assert.Equal(new[] { new Rectangle(10, 20, 100, 50), Rectangle.Empty }, rects);
            Assert.Equal(new[] { "Crypted 44 3", "Error 45 " }, images);
        }

        [Fact]
        public void EpgEventIsDecodedAndCounted()
        {
            Started();
            EPGStreamManager.NewEpgEventParams id = default;
            EpgEvent ev = null;
            EPGStreamManager.SetCallbackFunc((i, e) => { id = i; ev = e; });
            StandIn_Epg(10, 20, 30, Utc.ToFileTimeUtc(), TimeSpan.FromMinutes(45).Ticks, "deu", 0x4e, 1, 0x23, "News", "Today", 1, 0);
            // The second record has no handler yet is still counted, so TotalReceivedCounter
            // reaches 2.
            EPGStreamManager.OnEpgRecordUpdate = null;
            StandIn_Epg(11, 20, 30, 0, 0, "eng", 0x50, 0, 0, "", "", 1, 1);
            Assert.Equal(2, EPGStreamManager.TotalReceivedCounter);
            // EIT flag 1 and clip flag 0 become FromEIT true and IsClip false.
            Assert.Equal((10, 20, 30, true, false), (id.ChannelID.m_SID, id.TID, id.NID_SourceID, id.FromEIT, id.IsClip));
            var text = Assert.Single(ev.Strings);
            Assert.Equal(("deu", "News", "Today"), (text.Key.m_Code, text.Value.m_Text, text.Value.m_ExtendedText));
            Assert.Equal((Utc, TimeSpan.FromMinutes(45)), (ev.UtcTime, ev.Duration));
            // Table 0x4e with the flag 1 passed after it reads back as IsScheduleOrOther true.
            Assert.Equal((0x4e, true, 0x23), (ev.TableID, ev.IsScheduleOrOther, ev.ContentID));
        }

        [Fact]
        public void LcdFieldsGoBackToTheEngine()
        {
            Started();
            Engine.OnRequstLcdInfo = (g, l) => { l.m_Text = "Film " + g.Debug_GetIDValue(); l.m_UtcTime = Utc; l.m_Duration = TimeSpan.FromMinutes(90); return true; };
            var text = new char[256];
            Assert.Equal(1, StandIn_RequestLcd(3, text, out long utc, out long dur));
            // Time and duration return as a UTC file time and as ticks; trailing zeros are trimmed
            // from the 256-character buffer before comparing.
            Assert.Equal(("Film 3", Utc.ToFileTimeUtc(), TimeSpan.FromMinutes(90).Ticks), (new string(text).TrimEnd('\0'), utc, dur));
            Engine.OnRequstLcdInfo = null;
            // Without a handler the engine gets 0.
            Assert.Equal(0, StandIn_RequestLcd(3, text, out utc, out dur));
        }

        [Fact]
        public void RemoteKeyReachesActionList()
        {
            Started();
            Engine.SetActionListInfo(null);
            // With no action list the key is not handled and the result is 0.
            Assert.Equal(0, StandIn_RemoteKey("OK"));
            var keys = new Keys();
            Engine.SetActionListInfo(keys);
            Assert.Equal(1, StandIn_RemoteKey("OK"));
            Assert.Equal(0, StandIn_RemoteKey("Mute"));
            Assert.Equal("Mute", keys.Last);
            Engine.SetActionListInfo(null);
        }

        [Fact]
        public void EngineWindowsShowUnlessTheMainWindow()
        {
            if (Engine.IsStarted()) Engine.Stop();
            Assert.True(Engine.Start(new IntPtr(0x5150), new SyncNow()));
            // Any handle other than the one given to Start, here zero, counts as an engine window.
            Assert.True(Engine.IsEngineWindowsShow(IntPtr.Zero));
            Assert.False(Engine.IsEngineWindowsShow(new IntPtr(0x5150)));
            Engine.Stop();
        }

        [Fact]
        public void PluginMenuTreeAndClick()
        {
            StandIn_MenuClear();
            // With no items the tree is null and the popup menu is not shown.
            Assert.Null(CPluginMenuItem.GetPluginsMenuTree());
            Assert.False(Engine.TrackPopupMenu(IntPtr.Zero, 0, 0));
            // Parent 0 places an item at the root; Start hangs under Recorder through its id 10.
            StandIn_MenuAdd(0, "Recorder", 10, 0);
            StandIn_MenuAdd(10, "Start", 11, 8);
            StandIn_MenuAdd(0, "About", 20, 3);
            Assert.True(Engine.TrackPopupMenu(IntPtr.Zero, 5, 5));
            CPluginMenuItem.MenuClick(11);
            var root = CPluginMenuItem.GetPluginsMenuTree();
            Assert.Equal(new[] { "Recorder", "About" }, Array.ConvertAll(root.m_SubItems, i => i.m_Capttion));
            var start = root.m_SubItems[0].m_SubItems[0];
            // After MenuClick(11), the Start item, added with state 8, reads back unchecked.
            Assert.Equal(("Start", 11, false), (start.m_Capttion, start.m_ID, start.m_bChecked));
            // State 3 reads back as both grayed and disabled, and a leaf has a null child array.
            Assert.Equal((true, true, null), (root.m_SubItems[1].m_bGrayed, root.m_SubItems[1].m_bDisabled, root.m_SubItems[1].m_SubItems));
        }

        [Fact]
        public void ApplicationStateAndWmUser()
        {
            Assert.True(Engine.ChangingApplicationState(EApplicationState2.Minimization));
            // The engine receives Minimization as state 3.
            Assert.Equal(3, StandIn_ApplicationState());
            Assert.Equal(new IntPtr(7), Engine.SendWmUser(new IntPtr(3), new IntPtr(4)));
        }

        [Fact]
        public void VersionAsStringByDivisor()
        {
            // The divisor sets the digits after the point: 1234 / 1000 gives 1.234.
            Assert.Equal("1.23", Engine.VersionAsString(123, 100));
            Assert.Equal("1.234", Engine.VersionAsString(1234, 1000));
        }
    }
}
