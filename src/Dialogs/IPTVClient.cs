/*
 * Base subclass with only public fields: an EOperation code, network interface addresses with an
 * int index, proxy and RTP options, and traffic and error counters.
 */
using System.Collections.Generic;
using System.Net;

namespace MinoBex.Dialogs
{
    public class IPTVClient : Base
    {
        public EOperation m_Operation;
        public List<IPAddress> m_NetworkInterfaces;
        public int m_Current;
        public bool m_bSDTParse;
        public bool m_bUseProxy;
        public string m_ProxyHost;
        public int m_ProxyPort;
        public EIptvRtpMode m_RtpMode;
        public long m_TrafficCount;
        public int m_ErrorCount;
        public bool m_bRtpEnabled;
    }
}
