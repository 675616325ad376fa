/*
 * Base subclass with only public fields: an EOperation code, credentials, video and audio encoder
 * name lists each paired with an int index and bitrate, resize dimensions behind a flag, and
 * traffic, error and connection status.
 */
using System.Collections.Generic;

namespace MinoBex.Dialogs
{
    public class InternetGateServer : Base
    {
        public EOperation m_Operation;
        public string m_Login;
        public string m_Password;
        public List<string> m_VideoEncoders;
        public int m_VideoEncoderIndex;
        public int m_VideoBitrate;
        public int m_VideoQuality;
        public List<string> m_AudioEncoders;
        public int m_AudioEncoderIndex;
        public int m_AudioBitrate;
        public bool m_bResize;
        public int m_ResizeWidth;
        public int m_ResizeHeight;
        public long m_Traffic;
        public int m_Errors;
        public bool m_Connected;
    }
}
