/*
 * Exercises the engine's graph layer through the static Engine handlers: tuning a channel yields a
 * CGraph, child graphs are created, selected and closed, and video windows, recording, file
 * playback and AV settings are driven against the current graph. Engine's handlers and the current
 * graph are process-wide state shared by every test, and the assembly turns off parallel test
 * runs. Each test therefore first makes sure the engine is running through StandIn.Started, then
 * sets or clears the callbacks it observes. Tuned is the common setup that ends with a freshly
 * tuned main graph.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BaseTypes;
using MinoBex;
using Xunit;

namespace MinoBex.Tests
{
    public class GraphTests
    {
        /// <summary>
        /// Sets the capability bits that AV.GetRenderSupportedCaps later reports for a render type;
        /// AvVolumeStreamsAndRenderCaps passes the raw value 5.
        /// </summary>
        [DllImport(StandIn.Lib)] static extern void StandIn_SetRenderCaps(int renderType, int caps);

        /// <summary>
        /// Only the SID varies between tests; the TID 5 and NID 7 set here are what later
        /// assertions check for.
        /// </summary>
        static Channel NewChannel(int sid)
        {
            Channel ch = new Channel();
            ch.m_ID.m_SID = sid; ch.m_ID.m_TID = 5; ch.m_ID.m_NID = 7;
            return ch;
        }

        /// <summary>
        /// Clears OnAfterChannelChange and OnAfterRenderInit before tuning, so lambdas left by an
        /// earlier test cannot fire or capture stale lists.
        /// </summary>
        static CGraph Tuned(int sid)
        {
            StandIn.Started();
            Engine.OnAfterChannelChange = null; Engine.OnAfterRenderInit = null;
            return Engine.SetChannel(NewChannel(sid), ESetChildChannelMode.Normal);
        }

        [Fact]
        public void SetChannelGivesCurrentChannel()
        {
            StandIn.Started();
            var seen = new List<string>();
            // isFile is logged so the assertion shows that a tuned channel reports False, unlike
            // file playback in PlaybackPlaysPausesAndStopsAFile.
            Engine.OnAfterChannelChange = (g, ch, f, isFile) => seen.Add("channel " + ch.m_ID.m_SID + " " + isFile);
            Engine.OnAfterRenderInit = g => seen.Add("render");
            CGraph graph = Engine.SetChannel(NewChannel(101), ESetChildChannelMode.Normal);
            Assert.False(graph.IsInvalid());
            // The order is part of the contract: the channel-change handler runs before render
            // init.
            Assert.Equal(new[] { "channel 101 False", "render" }, seen);
            Assert.Equal(101, Engine.GetCurrentChannel().m_ID.m_SID);
            // The returned graph, Engine and CGraph.GetCurrentValue all expose the same current
            // channel, checked here through three different ID fields.
            Assert.Equal(5, graph.GetCurrentChannel().m_ID.m_TID);
            Assert.Equal(7, CGraph.GetCurrentValue().GetCurrentChannel().m_ID.m_NID);
        }

        [Fact]
        public void ChildGraphIsSelectedParsedAndClosed()
        {
            CGraph main = Tuned(201);
            // Child mode creates a second graph without making it current, so Engine still reports
            // SID 201.
            CGraph child = Engine.SetChannel(NewChannel(202), ESetChildChannelMode.Child);
            Assert.False(child.IsSame(main));
            Assert.Equal(201, Engine.GetCurrentChannel().m_ID.m_SID);

            CGraph selected = null;
            Engine.OnAfterChangeCurrentGraph = g => selected = g;
            // Select makes the child current and raises OnAfterChangeCurrentGraph with that graph.
            Assert.True(child.Select());
            Assert.True(child.IsSame(selected));
            Assert.Equal(202, Engine.GetCurrentChannel().m_ID.m_SID);

            Channel parsed = null; ChannelID old = new ChannelID();
            // The handler receives the updated channel and the ChannelID from before the update;
            // the old TID 5 comes from NewChannel.
            Engine.OnPlayTimePmtParserChannelUpdate = (g, ch, first, oldId) => { parsed = ch; old = oldId; };
            Assert.True(CGraph.GetCurrentValue().Scanner_UpdateCurrentChannelFromPlayTimePmtTable());
            Assert.Equal(202, parsed.m_ID.m_SID);
            Assert.Equal(5, old.m_TID);

            // Closing the current graph leaves no current channel: null, not an exception.
            Assert.True(child.Close());
            Assert.Null(child.GetCurrentChannel());
            Assert.Null(Engine.GetCurrentChannel());
            // A second Close of the same graph returns false.
            Assert.False(child.Close());
            // Closing the child leaves the main graph's channel intact.
            Assert.Equal(201, main.GetCurrentChannel().m_ID.m_SID);
        }

        [Fact]
        public void GraphIdentityRules()
        {
            // The current value is never the invalid graph, the invalid graph is never the same as
            // the current one, and IsSame is reflexive for the current graph.
            Assert.True(CGraph.GetCurrentValue().IsCurrent());
            Assert.False(CGraph.GetCurrentValue().IsInvalid());
            Assert.True(CGraph.GetInvalid().IsInvalid());
            Assert.True(CGraph.GetCurrentValue().IsSame(CGraph.GetCurrentValue()));
            Assert.False(CGraph.GetInvalid().IsSame(CGraph.GetCurrentValue()));
        }

        [Fact]
        public void VideoWindowIsCreatedIntoParentAndKeepsItsPicture()
        {
            var window = new CVideoWindow(Tuned(401));
            object tag = "tag";
            // Create stores the parent handle and tag, and both are read back unchanged;
            // Assert.Same checks that the tag is the same object reference.
            Assert.True(window.Create(new IntPtr(0x1234), tag));
            Assert.Equal(new IntPtr(0x1234), window.GetParentHwnd());
            Assert.Same(tag, window.GetTag());
            Assert.True(window.SetZoom2(3));
            Assert.Equal(3, window.GetZoom());
            // The three setters are chained with &&, so a false from any of them fails the
            // assertion.
            Assert.True(window.SetRatio((ERatio)2) && window.SetLetterBox((ELetterBox)1) && window.Set3DFormat((E3DFormat)1));
            Assert.True(CVideoWindow.MultiChannelRendering(true));
            // A window on the invalid graph refuses zoom changes.
            Assert.False(new CVideoWindow(CGraph.GetInvalid()).SetZoom2(2));
        }

        [Fact]
        public void RecordStartsStopsAndReportsStatus()
        {
            CGraph graph = Tuned(501);
            var status = new List<string>();
            // Logs whether the reporting graph is this one and the recording flag, which gives
            // "True True" on start and "True False" on stop.
            Engine.OnRecordStatusUpdate = (g, rec) => status.Add(g.IsSame(graph) + " " + rec);
            Assert.True(graph.Record.Start("/tmp/rec.ts"));
            // A second Start while already recording returns false and adds no status entry.
            Assert.False(graph.Record.Start("/tmp/rec2.ts"));
            Assert.True(graph.Record.IsRecording() && CRecord.IsAnyRecording());
            Assert.True(graph.Record.Stop());
            Assert.False(graph.Record.IsRecording() || CRecord.IsAnyRecording());
            // Stop while not recording returns false and adds no status entry.
            Assert.False(graph.Record.Stop());
            Assert.Equal(new[] { "True True", "True False" }, status);
        }

        [Fact]
        public void RecordWithoutStatusHandlerStartsAndStops()
        {
            CGraph graph = Tuned(502);
            // With a null status handler, Start and Stop must still succeed.
            Engine.OnRecordStatusUpdate = null;
            Assert.True(graph.Record.Start("/tmp/rec3.ts"));
            Assert.True(graph.Record.Stop());
        }

        [Fact]
        public void PlaybackPlaysPausesAndStopsAFile()
        {
            var window = new CVideoWindow(Tuned(601));
            var seen = new List<string>();
            // During file playback the channel is null, and f carries the file path.
            Engine.OnAfterChannelChange = (g, ch, f, isFile) => seen.Add(f + " " + isFile + " " + (ch == null));
            Engine.OnFilePlaybackFinish = g => seen.Add("finish");
            Assert.True(CPlayback.Play("/tmp/film.ts"));
            Assert.True(CPlayback.IsFile() && CPlayback.NavToBegin() && CPlayback.NavToEnd());
            Assert.Null(Engine.GetCurrentChannel());
            // Pause toggles: the first call pauses the window, the second resumes it.
            CPlayback.Pause();
            Assert.True(window.IsPaused());
            CPlayback.Pause();
            Assert.False(window.IsPaused());
            CPlayback.Stop();
            // After Stop the file state is gone, so navigation fails.
            Assert.False(CPlayback.IsFile() || CPlayback.NavToEnd());
            // Exactly one channel-change entry and one finish entry are raised, in that order.
            Assert.Equal(new[] { "/tmp/film.ts True True", "finish" }, seen);
        }

        [Fact]
        public void AvVolumeStreamsAndRenderCaps()
        {
            Tuned(701);
            int updates = 0;
            Engine.OnUpdateMuteAndVolume = (s, e) => updates++;
            AV.SetVolume2(40, true);
            // Each SetVolume2 call raises one mute-and-volume notification.
            Assert.Equal(1, updates);
            Assert.True(AV.UpdateChannelStreamList());
            // With the current graph closed there is no channel, so the stream list cannot be
            // updated.
            CGraph.GetCurrentValue().Close();
            Assert.False(AV.UpdateChannelStreamList());
            AV.SetSyncRecordMode(true);
            StandIn_SetRenderCaps((int)AV.ERenderType.VRT_EVR, 5);
            // The raw value 5 set natively reads back as VRC_Supported combined with
            // VRC_ColorProfiler.
            Assert.Equal(AV.EVideoRenderCaps.VRC_Supported | AV.EVideoRenderCaps.VRC_ColorProfiler, AV.GetRenderSupportedCaps(AV.ERenderType.VRT_EVR));
            // A render type whose caps were never set reports VRC_NotSupported.
            Assert.Equal(AV.EVideoRenderCaps.VRC_NotSupported, AV.GetRenderSupportedCaps(AV.ERenderType.VRT_Alex));
            // A null filter ID gives an empty name rather than null.
            Assert.Equal("", AV.GetFilterName(EDsFilterType.AudioRender, null));
        }

        [Fact]
        public void FilterInfoComparesNamesThenIds()
        {
            var a = new AV.CDsFilterInfo { m_Name = "Audio Render" };
            // Names are compared without regard to case.
            Assert.True(a.Compare(new AV.CDsFilterInfo { m_Name = "AUDIO render" }));
            Assert.False(a.Compare(new AV.CDsFilterInfo { m_Name = "Other" }));
            // An empty name falls back to the IDs, which are equal here.
            Assert.True(a.Compare(new AV.CDsFilterInfo { m_Name = "" }));
        }
    }
}
