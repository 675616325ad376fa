/*
 * Tests on-screen display windows attached to a video window. Creating a window returns a nonzero
 * id, Draw copies a bitmap into the window, and Show and Destroy change its state. Each graph has
 * a window quota given by GetMaxWindowCount, and stopping playback hides visible windows through
 * COSD.OnHideWindow. Window gives each test a video window on a freshly tuned default channel. The
 * last test round-trips the global COSD settings, whose subtitle and GUI flags are also readable
 * through separate getters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using BaseTypes;
using MinoBex;
using Xunit;

namespace MinoBex.Tests
{
    public class OsdTests
    {
        /// <summary>
        /// Returns one pixel of the last row of the image most recently drawn into the OSD window,
        /// as a 32-bit ARGB value.
        /// </summary>
        [DllImport(StandIn.Lib)] static extern uint StandIn_OsdLastRowPixel(IntPtr wnd);

        static CVideoWindow Window()
        {
            StandIn.Started();
            return new CVideoWindow(Engine.SetChannel(new Channel(), ESetChildChannelMode.Normal));
        }

        static COSD.OSDWindowParams Params()
        {
            // Every window uses the same 320 by 240 rectangle: 330 - 10 wide and 260 - 20 high.
            return new COSD.OSDWindowParams { Left = 10, Top = 20, Right = 330, Bottom = 260, Name = "osd", m_Transparency = 128 };
        }

        [Fact]
        public void CreateDrawShowDestroyThenDrawFails()
        {
            CVideoWindow v = Window();
            long id = v.m_OSD.CreateWindow(Params());
            // An id of 0 marks failure.
            Assert.NotEqual(0L, id);
            using (Bitmap b = new Bitmap(32, 16))
            {
                Assert.True(v.m_OSD.Draw(id, b));
                // A 24-bit image has a red top row and a blue bottom row; expecting blue in the
                // last row checks that the rows keep their order and that the pixels arrive as
                // opaque ARGB.
                using (Bitmap rgb = new Bitmap(5, 2, PixelFormat.Format24bppRgb))
                {
                    for (int x = 0; x < 5; x++) { rgb.SetPixel(x, 0, Color.Red); rgb.SetPixel(x, 1, Color.Blue); }
                    Assert.True(v.m_OSD.Draw(id, rgb));
                    Assert.Equal((uint)Color.Blue.ToArgb(), StandIn_OsdLastRowPixel((IntPtr)id));
                }
                v.m_OSD.Show(id, true);
                v.m_OSD.Destroy(id);
                // Drawing to a destroyed id fails.
                Assert.False(v.m_OSD.Draw(id, b));
            }
        }

        [Fact]
        public void WindowsPerGraphStopAtMaxCount()
        {
            CVideoWindow v = Window();
            List<long> ids = new List<long>();
            try
            {
                // Fills the graph's quota exactly.
                for (int i = 0; i < v.m_OSD.GetMaxWindowCount(); i++)
                    ids.Add(v.m_OSD.CreateWindow(Params()));
                Assert.DoesNotContain(0L, ids);
                // A window on the invalid graph cannot get an OSD window.
                Assert.Equal(0L, new CVideoWindow(CGraph.GetInvalid()).m_OSD.CreateWindow(Params()));
                // One more window beyond the quota returns 0.
                Assert.Equal(0L, v.m_OSD.CreateWindow(Params()));
                // Destroying a window frees its slot for a new one.
                v.m_OSD.Destroy(ids[0]);
                ids[0] = v.m_OSD.CreateWindow(Params());
                Assert.NotEqual(0L, ids[0]);
            }
            finally
            {
                // Destroys every window even if an assertion failed, so later tests start with a
                // free quota.
                foreach (long id in ids) v.m_OSD.Destroy(id);
            }
        }

        [Fact]
        public void PlaybackStopHidesVisibleWindowsOnce()
        {
            CVideoWindow v = Window();
            List<long> hidden = new List<long>();
            // The handler also checks that the hide is reported for this window's graph.
            COSD.OnHideWindow = (g, id) => { Assert.True(g.IsSame(v.GetID())); hidden.Add(id); };
            // Only the first window is shown; the other stays hidden and must never be reported.
            long shown = v.m_OSD.CreateWindow(Params()), other = v.m_OSD.CreateWindow(Params());
            try
            {
                v.m_OSD.Show(shown, true);
                // Two play-and-stop cycles: the shown window is hidden at the first stop and is
                // not reported again at the second.
                foreach (string file in new[] { "/tmp/a.ts", "/tmp/b.ts" })
                {
                    Assert.True(CPlayback.Play(file));
                    CPlayback.Stop();
                }
                Assert.Equal(new[] { shown }, hidden);
            }
            finally
            {
                // Clears the static handler so it cannot fire during later tests.
                COSD.OnHideWindow = null;
                v.m_OSD.Destroy(shown);
                v.m_OSD.Destroy(other);
            }
        }

        [Fact]
        public void SettingsRoundTripKeepSubtitleAndGuiModeCurrent()
        {
            StandIn.Started();
            // Each flag is set to both true and false so the round trip is checked in both states.
            foreach (bool on in new[] { true, false })
            {
                COSD.COSDSettings s = new COSD.COSDSettings
                {
                    m_bEnabled = on, m_bHdMode = !on, m_bSubtitleEnabled = on, m_bGuiMode = !on,
                    m_ShowTime = TimeSpan.FromMilliseconds(2500), m_SubtitlesDelay = TimeSpan.FromMilliseconds(120),
                    m_SdSubtitlesRect = new Rectangle(5, 6, 700, 500), m_HdSubtitlesRect = new Rectangle(7, 8, 1900, 1000),
                    m_SdSubtitlesFont = new Font("DejaVu Sans", 18, FontStyle.Bold, GraphicsUnit.Pixel),
                    m_SubtitlesColor = Color.FromArgb(255, 250, 240, 10), m_SubtitlesBackColor = Color.FromArgb(128, 0, 0, 40),
                    m_TransparencyColor = Color.FromArgb(0, 1, 2, 3),
                };
                // SetSettings updates the separate subtitle and GUI-mode getters at once.
                Assert.True(COSD.SetSettings(s));
                Assert.Equal(on, COSD.IsSubtitleEnabled());
                Assert.Equal(!on, COSD.IsGuiMode());
                COSD.COSDSettings r = COSD.GetSettings();
                Assert.Equal(new object[] { on, !on, on, !on, 2500.0, 120.0, s.m_SdSubtitlesRect, s.m_HdSubtitlesRect },
                    new object[] { r.m_bEnabled, r.m_bHdMode, r.m_bSubtitleEnabled, r.m_bGuiMode, r.m_ShowTime.TotalMilliseconds,
                        r.m_SubtitlesDelay.TotalMilliseconds, r.m_SdSubtitlesRect, r.m_HdSubtitlesRect });
                Assert.Equal("DejaVu Sans", r.m_SdSubtitlesFont.Name);
                Assert.Equal(18f, r.m_SdSubtitlesFont.Size);
                Assert.Equal(FontStyle.Bold, r.m_SdSubtitlesFont.Style);
                // The HD font was never set, so it comes back as null.
                Assert.Null(r.m_HdSubtitlesFont);
                // Colors are compared through ToArgb, because Color equality also compares how the
                // color was created, not only its value.
                Assert.Equal(new[] { s.m_SubtitlesColor.ToArgb(), s.m_SubtitlesBackColor.ToArgb(), s.m_TransparencyColor.ToArgb() },
                    new[] { r.m_SubtitlesColor.ToArgb(), r.m_SubtitlesBackColor.ToArgb(), r.m_TransparencyColor.ToArgb() });
                // Reading the settings back leaves the flags unchanged.
                Assert.Equal(on, COSD.IsSubtitleEnabled());
                Assert.Equal(!on, COSD.IsGuiMode());
            }
        }
    }
}
