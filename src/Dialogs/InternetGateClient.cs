/*
 * Base subclass carrying an EOperation code and login credentials.
 */
namespace MinoBex.Dialogs
{
    public class InternetGateClient : Base
    {
        public EOperation m_Operation;
        public string m_Login;
        public string m_Password;
    }
}
