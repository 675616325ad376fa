/*
 * Base subclass holding proxy host, port and enable flag, plus optional authentication
 * credentials.
 */
namespace MinoBex.Dialogs
{
    public class Proxy : Base
    {
        public bool m_bEnabled;
        public string m_Host;
        public int m_Port;

        public bool m_bAuthenticationEnabled;
        public string m_Login;
        public string m_Password;
    }
}
