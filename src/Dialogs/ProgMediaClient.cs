/*
 * Base subclass with public fields: an operation code, a stream format with server address and
 * port, interfaces with an index, counters and two passwords.
 */
using System.Collections.Generic;
using System.Net;

namespace MinoBex.Dialogs
{
    public class ProgMediaClient : Base
    {
        public EOperation m_Operation;

        public EFormat m_Format;
        public IPAddress m_ServerIP;
        public int m_Port;

        public List<IPAddress> m_NetworkInterfaces;
		public int m_Current;
		public long m_TrafficCount;
		public int m_ErrorCount;

		public string m_AdminPassword;
		public string m_UserPassword;
    }
}
