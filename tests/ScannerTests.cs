/*
 * Drives CScanner against transponders registered natively with StandIn_ScannerTransponder, where
 * each call gives the channel and delivery-system records that a scan of that frequency will find.
 * Created starts the engine, clears the per-instance event log, hooks Engine.OnScannerEvent to log
 * each lock result, and creates the scanner's environment, which opens a mapping counted by
 * StandIn_OpenMappings. The tests cover how ScanTransponder's append flag combines with the read
 * flag of GetChannelsAfterScan, parsing of delivery systems, failure on an unknown frequency or
 * after Terminate, and release of the mapping exactly once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BaseTypes;
using MinoBex;
using Xunit;

namespace MinoBex.Tests
{
    public class ScannerTests
    {
        [DllImport(StandIn.Lib)]
        static extern void StandIn_ScannerTransponder(int frequency, byte[] channels, int nch, byte[] ds, int nds);
        [DllImport(StandIn.Lib)]
        static extern int StandIn_OpenMappings();

        /// <summary>
        /// Packs 1926-byte channel records with only three 16-bit values set: 7 at byte 2, read
        /// back as NID, 9 at byte 6, read back as TID, and the SID at byte 8. For example,
        /// Channels(101, 102) gives 3852 bytes.
        /// </summary>
        static byte[] Channels(params ushort[] sids)
        {
            var b = new byte[sids.Length * 1926];
            for (int n = 0; n < sids.Length; n++)
            {
                BitConverter.GetBytes((ushort)7).CopyTo(b, n * 1926 + 2);
                BitConverter.GetBytes((ushort)9).CopyTo(b, n * 1926 + 6);
                BitConverter.GetBytes(sids[n]).CopyTo(b, n * 1926 + 8);
            }
            return b;
        }

        static CTransponderInfo Transponder(int frequency)
        {
            return new CTransponderInfo { m_Frequency = frequency };
        }

        /// <summary>
        /// One entry per OnScannerEvent: true when the scan locked, false when it did not.
        /// </summary>
        readonly List<bool> m_Events = new List<bool>();

        CScanner Created()
        {
            StandIn.Started();
            m_Events.Clear();
            Engine.OnScannerEvent = locked => m_Events.Add(locked);
            var s = new CScanner(true, false, false);
            Assert.True(s.CreateEnvironment());
            return s;
        }

        [Fact]
        public void ScanThenChannelsAfterScanIncrementalThenAll()
        {
            StandIn_ScannerTransponder(11000, Channels(101, 102), 2, new byte[0], 0);
            StandIn_ScannerTransponder(11500, Channels(103), 1, new byte[0], 0);
            using (var s = Created())
            {
                var list = new List<Channel>();
                // A scan without append returns only its own count, 2.
                Assert.Equal(2, s.ScanTransponder(Transponder(11000), false));
                Assert.True(s.GetChannelsAfterScan(list, false));
                Assert.Equal(new[] { 101, 102 }, list.ConvertAll(c => c.m_ID.m_SID));
                // With append the count includes earlier results, so 2 + 1 gives 3.
                Assert.Equal(3, s.ScanTransponder(Transponder(11500), true));
                // An incremental read appends only channel 103, which has not been read yet.
                Assert.True(s.GetChannelsAfterScan(list, false));
                Assert.Equal(new[] { 101, 102, 103 }, list.ConvertAll(c => c.m_ID.m_SID));
                // A full read replaces the list with all channels instead of appending, so it
                // still holds three.
                Assert.True(s.GetChannelsAfterScan(list, true));
                Assert.Equal(new[] { 101, 102, 103 }, list.ConvertAll(c => c.m_ID.m_SID));
                Assert.Equal(7, list[2].m_ID.m_NID);
                Assert.Equal(9, list[2].m_ID.m_TID);
                // The two locked scans raised two true events.
                Assert.Equal(new[] { true, true }, m_Events);
                s.DestroyEnvironment();
            }
        }

        [Fact]
        public void IncrementalReadStartsOverWithTheEnginesBuffer()
        {
            StandIn_ScannerTransponder(11000, Channels(101, 102, 103), 3, new byte[0], 0);
            StandIn_ScannerTransponder(11500, Channels(104, 105), 2, new byte[0], 0);
            using (var s = Created())
            {
                var list = new List<Channel>();
                Assert.Equal(3, s.ScanTransponder(Transponder(11000), false));
                Assert.True(s.GetChannelsAfterScan(list, false));
                // A scan without append starts the engine's buffer over and returns only 2; the
                // incremental read follows the new buffer, so 104 and 105 are still appended.
                Assert.Equal(2, s.ScanTransponder(Transponder(11500), false));
                Assert.True(s.GetChannelsAfterScan(list, false));
                Assert.Equal(new[] { 101, 102, 103, 104, 105 }, list.ConvertAll(c => c.m_ID.m_SID));
                // A scan that appends to a failed one starts the buffer over too.
                Assert.True(s.ScanTransponder(Transponder(99999), true) < 0);
                // After the failed scan, an appending scan returns 3, not 5 + 3, because the
                // buffer was started over.
                Assert.Equal(3, s.ScanTransponder(Transponder(11000), true));
                Assert.True(s.GetChannelsAfterScan(list, false));
                // The list is not deduplicated, so 101 to 103 appear twice.
                Assert.Equal(new[] { 101, 102, 103, 104, 105, 101, 102, 103 }, list.ConvertAll(c => c.m_ID.m_SID));
            }
        }

        [Fact]
        public void DeliverySystemsReadBackWithTheirFields()
        {
            // Two delivery-system records: the first fills the fields asserted below, and the
            // second starts at byte 800 with only its NID 5 set.
            var ds = new byte[1600];
            BitConverter.GetBytes((ushort)1).CopyTo(ds, 0);
            BitConverter.GetBytes((ushort)2).CopyTo(ds, 2);
            BitConverter.GetBytes(11727000).CopyTo(ds, 516);
            BitConverter.GetBytes(11766000).CopyTo(ds, 520);
            BitConverter.GetBytes(2).CopyTo(ds, 772);
            BitConverter.GetBytes(27500000).CopyTo(ds, 776);
            BitConverter.GetBytes(21).CopyTo(ds, 780);
            ds[784] = 1; ds[786] = 1;
            BitConverter.GetBytes(3).CopyTo(ds, 788);
            BitConverter.GetBytes(4).CopyTo(ds, 792);
            ds[796] = 2;
            BitConverter.GetBytes((ushort)3592).CopyTo(ds, 798);
            BitConverter.GetBytes((ushort)5).CopyTo(ds, 800);
            StandIn_ScannerTransponder(12000, Channels(), 0, ds, 2);
            using (var s = Created())
            {
                // A locked transponder with no channels returns 0, which is distinct from a
                // negative failure.
                Assert.Equal(0, s.ScanTransponder(Transponder(12000), false));
                var list = s.GetDeliverySystemInfoList();
                Assert.Equal(2, list.Count);
                var d = list[0];
                Assert.Equal(new ushort[] { 1, 2 }, new[] { d.m_NID, d.m_TID });
                Assert.Equal(new[] { 11727000, 11766000 }, d.m_Freq);
                Assert.Equal(27500000, d.m_SymbolRate);
                Assert.Equal(EModulationValues.DVBS2_8PSK, d.m_Modulation);
                Assert.Equal(new[] { true, false, true }, new[] { d.m_IsVertialPolarization, d.m_IsCircual, d.m_IsDvbS2 });
                Assert.Equal(3, (int)d.m_FEC);
                Assert.Equal(4, (int)d.m_RollOff);
                Assert.Equal(2, (int)d.m_TunerType);
                Assert.Equal(3592, d.m_SatPosition);
                Assert.Equal(5, list[1].m_NID);
                // A record without frequencies gives a null array, not an empty one.
                Assert.Null(list[1].m_Freq);
            }
        }

        [Fact]
        public void ScanWithoutLockOrAfterTerminateGivesNegativeCount()
        {
            using (var s = Created())
            {
                // The list is pre-filled so the test can show that a failed read leaves it
                // untouched.
                var list = new List<Channel> { new Channel() };
                Assert.True(s.ScanTransponder(Transponder(99999), false) < 0);
                Assert.False(s.GetChannelsAfterScan(list, true));
                Assert.Single(list);
                // With no scan data the list is empty, not null.
                Assert.Empty(s.GetDeliverySystemInfoList());
                Assert.Equal(new[] { false }, m_Events);
                StandIn_ScannerTransponder(11000, Channels(101), 1, new byte[0], 0);
                // Terminate makes later scans fail even for a frequency that is now registered.
                s.Terminate();
                Assert.True(s.ScanTransponder(Transponder(11000), false) < 0);
            }
        }

        [Fact]
        public void DestroyThenDisposeReleasesTheBufferOnce()
        {
            // Counts the open mappings before the scanner exists, since other tests may have left
            // some open.
            int open = StandIn_OpenMappings();
            var s = Created();
            // Creating the environment opens at least one mapping.
            Assert.True(StandIn_OpenMappings() > open);
            s.DestroyEnvironment();
            Assert.Equal(open, StandIn_OpenMappings());
            // Dispose after DestroyEnvironment releases nothing more, so the count stays the same.
            s.Dispose();
            Assert.Equal(open, StandIn_OpenMappings());
        }
    }
}
