/*
 * Exercises CMeldaTraCommandWindow, which lets one running copy receive the command line of a
 * later copy. The first window registers itself. A second window finds it, marks itself as the
 * second copy and forwards its arguments. The first window turns them into ExecCmdLine calls on
 * the current action list. Recorder collects those calls, and SecondCopy reads the private static
 * flag by reflection, so the flag is shared by every instance in the process.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using MinoBex;
using Xunit;

namespace MinoBex.Tests
{
    public class CommandWindowTests
    {
        class Recorder : IActionListInfo
        {
            public List<string> Lines = new List<string>();
            public bool SendRemoteControlKey(string KeyName) { return false; }
            public int ExecCmdLine(string cmdline) { Lines.Add(cmdline); return 0; }
        }

        // COPYDATASTRUCT as Windows lays it out: dwData is pointer-sized (ULONG_PTR).
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct CopyData { public IntPtr dwData; public uint cbData; public string lpData; }

        [DllImport(StandIn.Lib, CharSet = CharSet.Unicode)]
        static extern IntPtr FindWindowExW(IntPtr parent, IntPtr after, string cls, string title);
        [DllImport(StandIn.Lib)]
        static extern int SendMessageW(IntPtr hwnd, uint msg, uint wParam, ref CopyData lParam);

        static IntPtr Window() { return FindWindowExW(IntPtr.Zero, IntPtr.Zero, "MeldaTraCommandWindow", null); }

        static bool SecondCopy()
        {
            return (bool)typeof(CMeldaTraCommandWindow).GetField("m_bSecondCopyPressent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        static Recorder Record()
        {
            Recorder r = new Recorder();
            // Installing a fresh Recorder per test keeps lines from earlier windows out of the
            // assertions.
            Engine.SetActionListInfo(r);
            return r;
        }

        [Fact]
        public void SecondCopyHandsItsCommandLineToTheFirst()
        {
            Recorder r = Record();
            using (new CMeldaTraCommandWindow("app.exe"))
            {
                Assert.False(SecondCopy());
                Assert.Empty(r.Lines);
                using (new CMeldaTraCommandWindow("app.exe /ch:5"))
                    Assert.True(SecondCopy());
                // The outer window is still open, so the inner one's "/ch:5" was handed over and
                // parsed by the first as "ch@5".
                Assert.Equal(new[] { "ch@5" }, r.Lines);
            }
        }

        [Fact]
        public void ParseCommandLineRules()
        {
            Recorder r = Record();
            // Each '/'-separated part becomes one line with its first ':' turned into '@' and
            // later colons kept, so "vol:1:2" gives "vol@1:2"; text before the first '/' is
            // dropped.
            CMeldaTraCommandWindow.ParseCommandLine("/ch:5/vol:1:2/mute");
            Assert.Equal(new[] { "ch@5", "vol@1:2", "mute" }, r.Lines);

            r = Record();
            CMeldaTraCommandWindow.ParseCommandLine("app.exe");
            Assert.Empty(r.Lines);
            // A second copy with no arguments still forwards, which arrives as one empty line.
            using (new CMeldaTraCommandWindow("app.exe"))
            using (new CMeldaTraCommandWindow("app.exe"))
                Assert.Equal(new[] { "" }, r.Lines);

            // With no action list the parse must finish without throwing.
            Engine.SetActionListInfo(null);
            CMeldaTraCommandWindow.ParseCommandLine("/ch:5");
        }

        [Fact]
        public void CopyDataAnswersWhetherItIsThisExecutable()
        {
            using (new CMeldaTraCommandWindow("app.exe"))
            {
                CopyData cd = new CopyData { lpData = System.Windows.Forms.Application.ExecutablePath.ToUpper() };
                // The window answers 1 when the path in the record matches this executable, here
                // given in upper case, and 0 for any other path.
                Assert.Equal(1, SendMessageW(Window(), 74, 0, ref cd));
                cd.lpData = "/elsewhere/other.exe";
                Assert.Equal(0, SendMessageW(Window(), 74, 0, ref cd));
            }
        }

        [Fact]
        public void DisposeReleasesTheWindowSoANewOneIsFirst()
        {
            Recorder r = Record();
            new CMeldaTraCommandWindow("app.exe").Dispose();
            Assert.Equal(IntPtr.Zero, Window());
            using (new CMeldaTraCommandWindow("app.exe /ch:5"))
            {
                Assert.False(SecondCopy());
                Assert.NotEqual(IntPtr.Zero, Window());
            }
            Assert.Empty(r.Lines);
        }
    }
}
