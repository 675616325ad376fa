/*
 * Turns a native menu handle into a tree of CPluginMenuItem objects, one per menu position,
 * copying each item's caption, command ID, separator type and checked, default, grayed and
 * disabled states, and recursing into every sub-menu.
 */
using System;

namespace MinoBex
{
    public partial class CPluginMenuItem
    {
        /// <summary>
        /// These are Win32 MENUITEMINFO mask, type and state bits; the mask fetches state, ID,
        /// sub-menu, text and type in one call.
        /// </summary>
        private const uint MIIM_STATE = 0x1, MIIM_ID = 0x2, MIIM_SUBMENU = 0x4, MIIM_STRING = 0x40, MIIM_FTYPE = 0x100;
        private const uint MFT_SEPARATOR = 0x800, MFS_GRAYED = 0x1, MFS_DISABLED = 0x2, MFS_CHECKED = 0x8, MFS_DEFAULT = 0x1000;

        /// <summary>
        /// Reads the items of a native menu into m_SubItems, each sub-menu into its item's
        /// m_SubItems.
        /// </summary>
        internal unsafe void FromHMenu(HMENU__* menu)
        {
            int count = Module1.GetMenuItemCount(menu);
            // GetMenuItemCount returns -1 on failure, which gives an empty array.
            m_SubItems = new CPluginMenuItem[count < 0 ? 0 : count];
            // One 256-character stack buffer serves every item at this level; each recursive call
            // gets its own.
            char* text = stackalloc char[256];
            for (int i = 0; i < m_SubItems.Length; i++)
            {
                tagMENUITEMINFOW mi = new tagMENUITEMINFOW();
                mi.cbSize = (uint)sizeof(tagMENUITEMINFOW);
                mi.fMask = MIIM_STATE | MIIM_ID | MIIM_SUBMENU | MIIM_STRING | MIIM_FTYPE;
                mi.dwTypeData = text;
                // GetMenuItemInfoW writes the copied length back into cch, so cch and the first
                // character are reset on each pass, keeping one caption from leaking into the
                // next.
                mi.cch = 256;
                text[0] = '\0';
                CPluginMenuItem item = new CPluginMenuItem();
                // The 1 selects the item by position. If the call fails, the item keeps its
                // default fields and still fills slot i.
                if (Module1.GetMenuItemInfoW(menu, (uint)i, 1, &mi) != 0)
                {
                    item.m_Capttion = new string(text);
                    item.m_ID = (int)mi.wID;
                    item.m_bSeparator = (mi.fType & MFT_SEPARATOR) != 0;
                    item.m_bChecked = (mi.fState & MFS_CHECKED) != 0;
                    item.m_bDefault = (mi.fState & MFS_DEFAULT) != 0;
                    item.m_bGrayed = (mi.fState & MFS_GRAYED) != 0;
                    item.m_bDisabled = (mi.fState & MFS_DISABLED) != 0;
                    if (mi.hSubMenu != null)
                        item.FromHMenu(mi.hSubMenu);
                }
                m_SubItems[i] = item;
            }
        }
    }
}
