using System;
using BaseTypes;

namespace MinoBex
{
    public partial class CDeviceInfo
    {
        /// <summary>
        /// Asks the engine for one attribute of a device: true when the value it answers is not
        /// zero (a boolean attribute's bit is set, or DeviceType/DialogID is not zero).
        /// </summary>
        public static unsafe Boolean StaticCheckAttributes(DeviceID id, EAttributes attr)
        {
            ChListFormat.TDeviceID dev;
            id.ToEngineFormat(&dev);
            return Module1.Device_GetAttribute(&dev, (EDeviceAttribute.EEnum)attr) != 0;
        }

        /// <summary>
        /// Signal state of a device; an empty ID takes the device of the graph. Null when the
        /// engine gives no state.
        /// </summary>
        public static unsafe CSignalInfo GetSignalState(DeviceID devid, CGraph graph)
        {
            TDeviceTunerState st;
            Module1.memset(&st, 0, (uint)sizeof(TDeviceTunerState));
            *(int*)&st = sizeof(TDeviceTunerState);
            ChListFormat.TDeviceID* dev = (ChListFormat.TDeviceID*)((byte*)&st + 36);
            DeviceID empty = DeviceID.Empty();
            if (graph != null && devid.m_DllID == empty.m_DllID && devid.m_SubID == empty.m_SubID && devid.m_Type == empty.m_Type)
            {
                if (!Module1.Engine_GetDeviceOfGraph(graph.GetID(), dev))
                    return null;
            }
            else
                devid.ToEngineFormat(dev);
            if (!Module1.Device_GetSignalState(&st))
                return null;
            return Module1.TunerStateFromEngine(&st);
        }
    }
}
