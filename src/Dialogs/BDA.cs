/*
 * Base subclass with only public fields for the BDA dialog: a device ID, a list of mode names with
 * an int index, Diseq repeat and delay values, and boolean switches.
 */
using System;
using System.Collections.Generic;

namespace MinoBex.Dialogs
{
    public class BDA : Base
    {
        public BaseTypes.DeviceID m_DeviceID;
        public List<string> m_Modes;
        public int m_ModeIndex;
        public int m_DiseqRepeatCount2;
        public TimeSpan m_DiseqDelay;
        public bool m_IsNotStartMoreOneDeviceAtOnce;
        public bool m_IsUseTunerRequest;
        public bool m_IsUseDemultiplexor;
        public bool m_IsUseSymbolrateinKS;
    }
}
