/*
 * Data records that describe engine graphs and input traffic. Socket's internal constructor copies
 * a native SSocket record and builds one Stream per entry up to the record's count. The two static
 * arrays on CInputTrafficInformation are shared by all instances and stay null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MinoBex
{
    /// <summary>
    /// Pairs a graph with its type and caption; the constructor sets all three.
    /// </summary>
    public class CGraphDescription
    {
        public enum EType
        {
            Blank = 0,
            File = 1,
            FileTs = 2,
            Hardmode = 3,
            DsChannel = 4,
            BackgroundRecord = 5,
            Background2 = 6
        }
        public CGraphDescription(EType type, CGraph id, String caption) { m_Type = type; m_ID = id; m_Caption = caption; }
        public EType m_Type;
        public CGraph m_ID;
        public String m_Caption;
    }

    public class CGraphDescriptionList
    {
        public CGraph m_CurrentGraph;
        public Rectangle m_MainDisplay;
        /// <summary>
        /// Null until assigned, so readers must check it.
        /// </summary>
        public CGraphDescription[] m_List;
        public int m_MaxGraphsCount;
    }
    public class CStringTag
    {
        public string m_Name;
        public IntPtr m_Tag;
    }
    public class CInputTrafficInformation
    {
        public int m_MaxFilterCount;
        public List<Socket> m_Sockets;
        public Socket m_RawTs;
        public long m_AudioTraffic;
        public long m_VideoTraffic;
        public long m_ChannelTraffic;
        public long m_DroppedChannelTraffic;
        public long m_TotalTraffic;

        public class Socket
        {
            public enum EType
            {
                None = -1,
                Packet184 = 0,
                Packet920 = 1,
                PSISection = 2,
                PESSection = 3,
                TS = 4,
                RawTS = 5

            }
            public int m_Pid;
            public EType m_Type;
            public long m_TraficCount;
            public List<Stream> m_Streams;

            /// <summary>
            /// c must stay valid during the call and its m_Streams must hold at least m_Count
            /// entries; a count of 0 or less leaves m_Streams empty. Each caption is copied into a
            /// managed string.
            /// </summary>
            internal unsafe Socket(SInputTrafficInfo.SSocket* c)
            {
                m_Pid = c->m_Pid;
                m_Type = (Socket.EType)c->m_Type;
                m_TraficCount = c->m_TraficCount;
                m_Streams = new List<Socket.Stream>();
                for (int q=0; q <c->m_Count;q++)
                {
                    Socket.Stream s = new Socket.Stream();
                    s.m_Caption = new String(c->m_Streams[q].m_Caption);
                    // A stream's type reuses the Socket.EType values.
                    s.m_Type = (Socket.EType)c->m_Streams[q].m_Type;
                    s.m_UniqID = c->m_Streams[q].m_UniqID;
                    m_Streams.Add(s);
                }
            }

            public class Stream
            {
                public int m_UniqID;
                public EType m_Type;
                public String m_Caption;
            }
        }
        /// <summary>
        /// Static, so every CInputTrafficInformation instance shares them.
        /// </summary>
        public static bool[] m_Pids_Crypted=null;
        public static long[] m_Pids_TrafficCounter=null;
    }


}
