/*
 * Base subclass with two int fields: cache buffer size and maximum bandwidth.
 */
namespace MinoBex.Dialogs
{
    public class InternetTV : Base
    {
        public int m_CacheBufferSize;
        public int m_MaximumBandwidth;
    }
}
