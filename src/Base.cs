using System;
using System.Windows.Forms;

namespace MinoBex
{
    namespace Dialogs
    {
        public class Base
        {
            public EDialogID m_ID;
            /// <summary>
            /// Size of the structure the dialog describes.
            /// </summary>
            public Int32 m_StructSize;
            public EResult m_Result;
        }
    }
}
namespace MinoBex.Dialogs
{
    /// <summary>
    /// The engine's dialog record; no dialog is exchanged through it here.
    /// </summary>
    public struct SBase { }
}
