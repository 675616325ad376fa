/*
 * Checks that CI callbacks raised through the StandIn library reach the managed CI handlers with
 * decoded values: a menu with its header lines and items, a slot status code mapped to
 * ECamSlotStatus, and an input request. Each test installs a handler that records its arguments,
 * triggers the native side, then clears the handler before asserting, so a failed assertion leaves
 * no handler behind for later tests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using MinoBex;
using Xunit;

namespace MinoBex.Tests
{
    public class CITests
    {
        [DllImport(StandIn.Lib, CharSet = CharSet.Unicode)]
        static extern byte StandIn_SetCIMenu(int slot, byte isMenu, string header, string subHeader, string bottomLine);
        [DllImport(StandIn.Lib, CharSet = CharSet.Unicode)]
        static extern byte StandIn_AddCIMenuItem(int slot, string text);
        [DllImport(StandIn.Lib, CharSet = CharSet.Unicode)]
        static extern void StandIn_CIStatusText(int slot, int status, string text);
        [DllImport(StandIn.Lib)]
        static extern void StandIn_CIRequestInput(int slot, int length, byte blind);

        [Fact]
        public void OpenMenuFiresTheCamMenuWithItsItems()
        {
            StandIn.Started();
            var menus = new List<CIMenu>();
            CI.OnUpdateMenu = m => menus.Add(m);
            // The menu and both items are set on slot 1 before OpenMenu, so the single
            // OnUpdateMenu call carries the full record.
            StandIn_SetCIMenu(1, 1, "Conax", "Main menu", "Press OK");
            StandIn_AddCIMenuItem(1, "Subscription");
            StandIn_AddCIMenuItem(1, "Change PIN");
            Assert.True(CI.OpenMenu(1));
            CI.CloseMenu(1);
            CI.OnUpdateMenu = null;
            var menu = Assert.Single(menus);
            Assert.True(menu.m_bIsMenu);
            Assert.Equal(new[] { "Conax", "Main menu", "Press OK" }, new[] { menu.m_Header, menu.m_SubHeader, menu.m_ButtomLine });
            Assert.Equal(new[] { "Subscription", "Change PIN" }, menu.m_Items.Cast<string>());
        }

        /// <summary>
        /// Codes 0 to 2 map to their own states; 3 and any other value, such as 9, fall to Unknow.
        /// </summary>
        [Theory]
        [InlineData(0, ECamSlotStatus.Empty)]
        [InlineData(1, ECamSlotStatus.Inserted)]
        [InlineData(2, ECamSlotStatus.OK)]
        [InlineData(3, ECamSlotStatus.Unknow)]
        [InlineData(9, ECamSlotStatus.Unknow)]
        public void StatusTextMapsTheSlotStatus(int code, ECamSlotStatus expected)
        {
            StandIn.Started();
            var got = new List<object>();
            CI.OnStatusText = (slot, state, text) => got.AddRange(new object[] { slot, state, text });
            StandIn_CIStatusText(2, code, "CAM ready");
            CI.OnStatusText = null;
            Assert.Equal(new object[] { 2, expected, "CAM ready" }, got);
        }

        [Fact]
        public void InputRequestGivesSlotBlindAndLength()
        {
            StandIn.Started();
            var got = new List<object>();
            CI.OnRequestInput = (slot, blind, length) => got.AddRange(new object[] { slot, blind, length });
            // Native arguments are slot, length, blind; the handler gets slot, blind as a bool,
            // then length, so 1, 4, 1 arrives as 1, true, 4.
            StandIn_CIRequestInput(1, 4, 1);
            CI.OnRequestInput = null;
            Assert.Equal(new object[] { 1, true, 4 }, got);
        }
    }
}
