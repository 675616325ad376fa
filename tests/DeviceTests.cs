/*
 * Tests CDeviceInfo against device records set through the StandIn library: attribute checks, the
 * current device, signal state by device or by graph, the tuner-state event, and the filter
 * manager tree. Devices are keyed by DLL id, tuner type 2 and one sub id. Each test uses its own
 * DLL id, so records set by one test do not answer another.
 */
using System;
using System.Runtime.InteropServices;
using BaseTypes;
using MinoBex;
using Xunit;
using A = MinoBex.CDeviceInfo.EAttributes;

namespace MinoBex.Tests
{
    public class DeviceTests
    {
        [DllImport(StandIn.Lib)]
        static extern byte StandIn_SetDeviceAttributes(int dll, sbyte type, long sub, int bits, int deviceType, int dialogId);
        [DllImport(StandIn.Lib)]
        static extern byte StandIn_SetTunerState(int dll, sbyte type, long sub, int flags, byte present, byte locked,
            int levelPercent, int levelMDecibel, int quality, long traffic, int network, byte error);
        [DllImport(StandIn.Lib)]
        static extern byte StandIn_UpdateTunerState(int dll, sbyte type, long sub, int size);

        /// <summary>
        /// The sub id is wider than 32 bits, so its high bits must survive the trip to the engine
        /// for a lookup to match.
        /// </summary>
        const long Sub = 0x123456789A;
        static DeviceID Dev(int dll) { return new DeviceID { m_DllID = dll, m_Type = (ETunerTypes)2, m_SubID = Sub }; }
        static void Tuned(int dll) { StandIn_SetTunerState(dll, 2, Sub, 16, 1, 1, 55, 1234, 80, 5000000000, 2, 1); }

        static CGraph Open(int dll, ESetChildChannelMode mode)
        {
            Channel ch = new Channel();
            ch.m_ID.m_DeviceID = Dev(dll);
            return Engine.SetChannel(ch, mode);
        }

        /// <summary>
        /// Checks every field against the values Tuned passes, including the 64-bit traffic counter
        /// and network code 2 read back as ncsConnecting.
        /// </summary>
        static void AssertTuned(CSignalInfo s)
        {
            Assert.Equal(new object[] { true, true, 55, 1234, true, 80, 5000000000L, CSignalInfo.ENetworkConnectionStatus.ncsConnecting, true },
                new object[] { s.m_bSignalPresent, s.m_bSignalLocked, s.m_LevelPercent, s.m_LevelMDecibel, s.m_bLevelMDecibelPresent,
                    s.m_Quality, s.m_TrafficCounter, s.m_NetworkStatus, s.m_bErrorMessagePresent });
        }

        [Fact]
        public void CheckAttributesAnswersEachAttribute()
        {
            StandIn_SetDeviceAttributes(7, 2, Sub, (int)(A.IsStarted | A.IsNetwork), 3, 0);
            var dev = new CDeviceInfo(Dev(7));
            Assert.True(dev.CheckAttributes(A.IsNetwork));
            Assert.False(dev.CheckAttributes(A.IsHardmode));
            // DeviceType and DialogID are values, not flags: DeviceType 3 counts as present and
            // DialogID 0 does not.
            Assert.True(dev.CheckAttributes(A.DeviceType));
            Assert.False(dev.CheckAttributes(A.DialogID));
        }

        [Fact]
        public void CurrentDeviceIsTheDeviceOfTheCurrentGraph()
        {
            StandIn_SetDeviceAttributes(8, 2, Sub, (int)A.IsBlindScanSupport, 1, 0);
            Open(8, ESetChildChannelMode.Normal);
            Assert.True(CDeviceInfo.GetCurrentDevice2().CheckAttributes(A.IsBlindScanSupport));
        }

        [Fact]
        public void SignalStateByDeviceAndByGraph()
        {
            Tuned(9);
            AssertTuned(CDeviceInfo.GetSignalState(Dev(9)));
            Open(9, ESetChildChannelMode.Normal);
            AssertTuned(CDeviceInfo.GetSignalState(CGraph.GetCurrentValue()));
            // Unknown device 10 and the invalid graph both give null rather than an empty record.
            Assert.Null(CDeviceInfo.GetSignalState(Dev(10)));
            Assert.Null(CDeviceInfo.GetSignalState(CGraph.GetInvalid()));
        }

        [Fact]
        public void TunerStateEventNeedsAFullRecord()
        {
            StandIn.Started();
            Tuned(11);
            DeviceID? from = null;
            CSignalInfo info = null;
            Engine.OnUpdateTunerState = (d, s) => { from = d; info = s; };
            // A record size of 71 raises no event and 72 does, so the handler is called only once
            // the whole record is there.
            StandIn_UpdateTunerState(11, 2, Sub, 71);
            Assert.Null(from);
            StandIn_UpdateTunerState(11, 2, Sub, 72);
            Engine.OnUpdateTunerState = null;
            Assert.Equal(Dev(11), from);
            AssertTuned(info);
        }

        [Fact]
        public void FilterManagerTreeShowsForAnOpenGraphOnly()
        {
            if (Engine.IsStarted()) Engine.Stop();
            var main = new IntPtr(0x1234);
            Assert.True(Engine.Start(main, new StandIn.SyncNow()));
            CGraph graph = Open(12, ESetChildChannelMode.Child);
            // The tree shows only while the graph is open; after Close the same call returns
            // false.
            Assert.True(Debug.ShowFilerManagerTree(graph, main));
            graph.Close();
            Assert.False(Debug.ShowFilerManagerTree(graph, main));
            // The main window passed to Start is not reported as an engine window.
            Assert.False(Engine.IsEngineWindowsShow(main));
            Engine.Stop();
        }
    }
}
