/*
 * CIMenu copies a native SCIMenu record into managed strings and a list; CI holds static handler
 * fields for menu, status and input events and forwards menu open and close per slot.
 */
using System;
using System.Collections;

namespace MinoBex
{
    public class CIMenu
    {
        public bool     m_bIsMenu;
        public string   m_Header;
        public string   m_SubHeader;
        public string   m_ButtomLine;
        public ArrayList m_Items;
        /// <summary>
        /// Copies m_ItemCount null-terminated item strings; a count of 0 gives an empty list.
        /// </summary>
        internal unsafe CIMenu(SCIMenu* c)
        {
            m_bIsMenu = c->m_bIsMenu != 0;
            m_Header = new string(c->m_Header);
            m_SubHeader = new string(c->m_SubHeader);
            m_ButtomLine = new string(c->m_ButtomLine);
            m_Items = new ArrayList();
            for (int q = 0; q < c->m_ItemCount; q++)
            {
                    m_Items.Add(new string(c->m_Items[q]));
            }
        }
    }
    public class CI
    {
        public delegate void COnRequestInput(int slot, bool Blind, int length);
        public delegate void COnStatusText(int slot, ECamSlotStatus state, String text);
        public delegate void COnUpdateMenu(CIMenu menu);

        public static COnUpdateMenu OnUpdateMenu;
        public static COnStatusText OnStatusText;
        public static COnRequestInput OnRequestInput;

        public static bool OpenMenu(Int32 slot) { return Module1.Device_CI_OpenMenu(slot); }
        public static void CloseMenu(Int32 slot) { Module1.Device_CI_CloseMenu(slot); }
    }
}
