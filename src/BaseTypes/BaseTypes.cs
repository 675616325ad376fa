using System;
using System.Collections.Generic;

namespace BaseTypes
{
    /// <summary>
    /// Lets the engine's events reach the application's thread; the application implements it and
    /// hands it to Engine.Start.
    /// </summary>
    public interface ISyncController
    {
        object SyncController_Invoke(Delegate method, object[] args);
        IAsyncResult SyncController_BeginInvoke(Delegate method, object[] args);
    }

    public enum EModulationValues : int
    {
        UNDEFINED = -1,
        DVBS2_QPSK = 20,
        DVBS2_8PSK = 21,
        DVBS2_16APSK = 22,
        DVBS2_32APSK = 23,
    }

    public enum EFecValues : int
    {
        Undefined = -1,
    }

    public enum ERollOffValues : int
    {
        Undefined = -1,
    }

    public enum EPilotValues : int
    {
        Undefined = -1,
    }

    public enum ETunerTypes : sbyte
    {
        Undefined = 0,
    }

    public enum EMisPressentFlag : int
    {
        ALWAGES_FALSE = 0,
    }

    public enum ERatio : int { }
    public enum ELetterBox : int { }
    public enum E3DFormat : int { }

    /// <summary>
    /// Device identifier; native layout (13 bytes): DLL id at 0, tuner type at 4, sub id at 5.
    /// </summary>
    public struct DeviceID
    {
        public int m_DllID;
        public long m_SubID;
        public ETunerTypes m_Type;

        internal unsafe DeviceID(void* p)
        {
            m_DllID = 0; m_SubID = 0; m_Type = ETunerTypes.Undefined;
            FromEngineFormat(p);
        }

        /// <summary>
        /// The empty ID stands for the current device.
        /// </summary>
        public static DeviceID Empty()
        {
            return new DeviceID();
        }

        internal unsafe void FromEngineFormat(void* p)
        {
            m_DllID = *(int*)p;
            m_Type = (ETunerTypes)(*((sbyte*)p + 4));
            m_SubID = *(long*)((byte*)p + 5);
        }

        internal unsafe void ToEngineFormat(void* p)
        {
            *(int*)p = m_DllID;
            *((sbyte*)p + 4) = (sbyte)m_Type;
            *(long*)((byte*)p + 5) = m_SubID;
        }
    }

    /// <summary>
    /// Channel identifier; native layout (32 bytes): device ID at 0, SID at 13, TID at 17, NID at 21.
    /// </summary>
    public struct ChannelID
    {
        public DeviceID m_DeviceID;
        public int m_SID;
        public int m_TID;
        public int m_NID;

        internal unsafe ChannelID(void* p)
        {
            m_DeviceID = new DeviceID(p);
            m_SID = *(int*)((byte*)p + 13);
            m_TID = *(int*)((byte*)p + 17);
            m_NID = *(int*)((byte*)p + 21);
        }

        internal unsafe void ToEngineFormat(void* p)
        {
            Module1.memset(p, 0, 32);
            m_DeviceID.ToEngineFormat(p);
            *(int*)((byte*)p + 13) = m_SID;
            *(int*)((byte*)p + 17) = m_TID;
            *(int*)((byte*)p + 21) = m_NID;
        }

        /// <summary>
        /// Completes the ID of a channel from its service and transport stream IDs.
        /// </summary>
        internal void SetFromChannel(Channel ch, int sid, int tid)
        {
            m_DeviceID = ch.m_ID.m_DeviceID;
            m_NID = ch.m_ID.m_NID;
            m_SID = sid;
            m_TID = tid;
        }
    }

    /// <summary>
    /// A channel: its 1926-byte native record and its ID. In the record the NID is at 2, the TID
    /// at 6, the SID at 8 and the device ID at 10.
    /// </summary>
    public class Channel
    {
        internal byte[] m_Record = new byte[1926];
        public ChannelID m_ID;

        public unsafe Channel()
        {
            fixed (byte* p = m_Record)
                Module1.InitChannel((TChannel*)p);
        }

        internal unsafe Channel(void* p)
        {
            fixed (byte* d = m_Record)
                Module1.memcpy(d, p, 1926);
            m_ID.m_NID = *(ushort*)((byte*)p + 2);
            m_ID.m_TID = *(ushort*)((byte*)p + 6);
            m_ID.m_SID = *(ushort*)((byte*)p + 8);
            m_ID.m_DeviceID = new DeviceID((byte*)p + 10);
        }

        internal unsafe void ToEngineFormat(void* p)
        {
            fixed (byte* s = m_Record)
                Module1.memcpy(p, s, 1926);
            *(ushort*)((byte*)p + 2) = (ushort)m_ID.m_NID;
            *(ushort*)((byte*)p + 6) = (ushort)m_ID.m_TID;
            *(ushort*)((byte*)p + 8) = (ushort)m_ID.m_SID;
            m_ID.m_DeviceID.ToEngineFormat((byte*)p + 10);
        }
    }

    /// <summary>
    /// ISO 639 language code of an EPG text, as the engine sends it (up to three 8-bit characters).
    /// </summary>
    public struct LanguageID
    {
        public string m_Code;

        internal unsafe void FromPChar(sbyte* p)
        {
            int n = 0;
            while (n < 3 && p[n] != 0) n++;
            m_Code = new string(p, 0, n);
        }
    }

    public class EpgEventText
    {
        public string m_Text;
        public string m_ExtendedText;

        public EpgEventText(string text, string extendedText)
        {
            m_Text = text;
            m_ExtendedText = extendedText;
        }
    }

    /// <summary>
    /// One EPG event: its texts by language, start time, duration and the EIT table it came from.
    /// </summary>
    public class EpgEvent
    {
        public Dictionary<LanguageID, EpgEventText> Strings = new Dictionary<LanguageID, EpgEventText>();
        public DateTime UtcTime;
        public TimeSpan Duration;
        public int TableID;
        public bool IsScheduleOrOther;
        public int ContentID;

        internal void SetContentFromEIT(byte tableId, byte scheduleOrOther, byte contentId)
        {
            TableID = tableId;
            IsScheduleOrOther = scheduleOrOther != 0;
            ContentID = contentId;
        }
    }
}
