/*
 * Checks that scheduler callbacks raised natively through the StandIn_Scheduler functions reach
 * the static List handlers with their arguments converted to managed types. The native call
 * returns 1 when a handler accepts and 0 when none is set. Started starts the engine, clears all
 * five List handlers so none leaks in from an earlier test, and starts the scheduler in simple
 * mode; each native-callback test then ends with List.Done. Native arguments are byte records
 * built by Record. The last test covers Item construction and Assing without any native calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MinoBex;
using Win.Scheduler;
using Xunit;

namespace MinoBex.Tests
{
    public class SchedulerTests
    {
        /// <summary>
        /// Counts scheduler releases, used to show that a second Done does nothing.
        /// </summary>
        [DllImport(StandIn.Lib)] static extern int StandIn_SchedulerDestroyed();
        [DllImport(StandIn.Lib, CharSet = CharSet.Unicode)] static extern byte StandIn_SchedulerCommand(int item, int cmd, string param);
        [DllImport(StandIn.Lib, CharSet = CharSet.Unicode)] static extern byte StandIn_SchedulerReminder(int item, byte[] channelId, string text, long start, long duration);
        [DllImport(StandIn.Lib)] static extern byte StandIn_SchedulerSetChannel(int item, int mode, byte[] channelId, byte[] items, int count);
        [DllImport(StandIn.Lib)] static extern byte StandIn_SchedulerUpdateList();
        [DllImport(StandIn.Lib)] static extern byte StandIn_SchedulerError(int item, int error);
        [DllImport(StandIn.Lib)] static extern byte StandIn_SchedulerRecordEvent(byte start, long startTime, int itemId);

        /// <summary>
        /// A native record of the given size with 32-bit values put at the given offsets.
        /// </summary>
        static byte[] Record(int size, params int[] offsetAndValue)
        {
            byte[] r = new byte[size];
            // Arguments come in pairs, offset first and then value; for example Record(32, 0, 4,
            // 13, 101) puts 4 at bytes 0 to 3 and 101 at bytes 13 to 16.
            for (int i = 0; i < offsetAndValue.Length; i += 2)
                BitConverter.GetBytes(offsetAndValue[i + 1]).CopyTo(r, offsetAndValue[i]);
            return r;
        }

        // Channel ID: DLL id 4 at 0, SID 101 at 13, TID 7 at 17, NID 9 at 21.
        static readonly byte[] Channel = Record(32, 0, 4, 13, 101, 17, 7, 21, 9);

        static void Started()
        {
            StandIn.Started();
            List.OnDoCommand = null; List.OnDoRemainder = null; List.OnSetChannel = null;
            List.OnUpdateSchedulerList = null; List.OnError = null;
            Assert.True(List.Start(new SInitParams { m_DataPath = "/tmp", m_Mode = ESchedulerMode.Simple }));
        }

        [Fact]
        public void StartThenCommandReachesHandler()
        {
            Started();
            object got = null;
            // The handler stores a tuple so that a single Equal checks all three arguments.
            List.OnDoCommand = (id, cmd, param) => { got = (id, cmd, param); return true; };
            Assert.Equal(1, StandIn_SchedulerCommand(12, (int)ECommand.StartRecord, "news.ts"));
            Assert.Equal((12, ECommand.StartRecord, "news.ts"), got);
            List.Done();
        }

        [Fact]
        public void ReminderCarriesChannelTextAndTimes()
        {
            Started();
            DateTime start = new DateTime(2024, 5, 1, 20, 15, 0, DateTimeKind.Local);
            SReminderParams got = null;
            int gotId = 0;
            List.OnDoRemainder = (id, sr) => { gotId = id; got = sr; return true; };
            // The start time is passed as a file time and the duration as ticks.
            Assert.Equal(1, StandIn_SchedulerReminder(3, Channel, "Film", start.ToFileTime(), TimeSpan.FromMinutes(90).Ticks));
            Assert.Equal(3, gotId);
            Assert.Equal("Film", got.m_Text);
            // DateTime equality ignores Kind, so only the ticks have to match the local start.
            Assert.Equal(start, got.m_UtcStartTime);
            Assert.Equal(TimeSpan.FromMinutes(90), got.m_Duration);
            Assert.Equal(101, got.m_ChannelID.m_SID);
            Assert.Equal(4, got.m_ChannelID.m_DeviceID.m_DllID);
            List.Done();
        }

        [Fact]
        public void SetChannelCarriesModeChannelAndDiseqItems()
        {
            Started();
            // Two tree items: 19.2E with LOF1 9750 on DiSEqC 1.0 port 3, then 13.0E.
            byte[] items = new byte[112];
            // In the first item, 192 at byte 0 reads back as m_AngularPositionX10 and 9750 at byte
            // 8 as m_LOF1, and DT_10 at byte 40 with 3 at byte 44 gives GetDiseqPort 3.
            Record(56, 0, 192, 8, 9750, 40, (int)EDiseqTypes.DT_10, 44, 3).CopyTo(items, 0);
            Record(56, 0, 130).CopyTo(items, 56);
            object got = null;
            List<CDiseqTreeItem> diseq = null;
            List.OnSetChannel = (id, mode, ch, d) => { got = (id, mode, ch.m_SID, ch.m_TID, ch.m_NID); diseq = d; return true; };
            // The count 2 tells the native side how many 56-byte items to read from the buffer.
            Assert.Equal(1, StandIn_SchedulerSetChannel(5, (int)ESetChannelMode.BackgroundRecord, Channel, items, 2));
            Assert.Equal((5, ESetChannelMode.BackgroundRecord, 101, 7, 9), got);
            Assert.Equal(2, diseq.Count);
            Assert.Equal(192, diseq[0].m_AngularPositionX10);
            Assert.Equal(9750, diseq[0].m_LOF1);
            Assert.Equal(3, diseq[0].GetDiseqPort());
            Assert.Equal(130, diseq[1].m_AngularPositionX10);
            List.Done();
        }

        [Fact]
        public void ListUpdateErrorAndRecordEventReachHandlers()
        {
            Started();
            int updates = 0;
            EError error = EError.None;
            List.OnUpdateSchedulerList = (s, e) => updates++;
            List.OnError = er => error = er;
            Assert.Equal(1, StandIn_SchedulerUpdateList());
            Assert.Equal(1, StandIn_SchedulerError(8, (int)EError.StartRecordError));
            Assert.Equal(1, StandIn_SchedulerRecordEvent(1, DateTime.Now.ToFileTime(), 8));
            // The record event does not raise OnUpdateSchedulerList, so the list update is counted
            // only once.
            Assert.Equal(1, updates);
            Assert.Equal(EError.StartRecordError, error);
            List.Done();
        }

        [Fact]
        public void WithoutHandlerCommandIsRefused()
        {
            Started();
            // With every handler cleared by Started, all three callbacks are refused.
            Assert.Equal(0, StandIn_SchedulerCommand(1, (int)ECommand.PowerOff, ""));
            Assert.Equal(0, StandIn_SchedulerReminder(1, Channel, "", 0, 0));
            Assert.Equal(0, StandIn_SchedulerSetChannel(1, 0, Channel, new byte[0], 0));
            List.Done();
        }

        [Fact]
        public void DoneTwiceReleasesOnce()
        {
            Started();
            int before = StandIn_SchedulerDestroyed();
            List.Done();
            List.Done();
            // The second Done does not release the scheduler again.
            Assert.Equal(before + 1, StandIn_SchedulerDestroyed());
        }

        [Fact]
        public void ItemAssingKeepsIdentityAndIdText()
        {
            var channel = new BaseTypes.ChannelID { m_SID = 101 };
            // This constructor gives a Record item with no ID, whose ID text is empty.
            var rec = new Item(new DateTime(2024, 5, 1), TimeSpan.FromHours(1), channel, "News", "news.ts");
            var cmd = new Item(EType.Command, new DateTime(2024, 6, 1)) { m_ID = 5, m_Stage = EStage.Completed };
            Assert.Equal(EType.Record, rec.m_Type);
            Assert.Equal("", rec.GetIDAsString());
            // Assing copies the schedule, channel, name and file but keeps the target's ID, type
            // and stage.
            cmd.Assing(rec);
            Assert.Equal((5, EType.Command, EStage.Completed), (cmd.m_ID, cmd.m_Type, cmd.m_Stage));
            Assert.Equal((rec.m_UtcStartTime, rec.m_Duration, 101, "News", "news.ts"),
                         (cmd.m_UtcStartTime, cmd.m_Duration, cmd.m_ChannelID.m_SID, cmd.m_Name, cmd.m_FileName));
            // Once an ID is set, the text is "#" followed by it.
            Assert.Equal("#5", cmd.GetIDAsString());
        }
    }
}
