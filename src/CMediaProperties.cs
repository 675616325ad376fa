/*
 * Copies the video and audio properties of a native TMediaProperties2 record into managed fields,
 * turning each character field into a String and casting the after-cut sizes to int.
 */
using System;
using MinoBex;





namespace MinoBex
{
    public class CMediaProperties
    {

        //ширина картинки самого видео
        public Int32 m_Width;
        //высота картинки самого видео
        public Int32 m_Height;
        public String m_FrameRate;
        //соотношение сторон изображения
        public String m_Ratio;
        public Int32 m_VideoBitrate;
        public Int32 m_AudioBitrare;
        public String m_AudioFormat;
        public String m_VideoFormat;
        public String m_RenderMode;
        //ширина окна видео
        public Int32 m_WidthAfterCut;
        //высота окна видео
        public Int32 m_HeightAfterCut;
        /// <summary>
        /// Dereferences mt with no null check, so callers must pass a pointer to a valid record.
        /// Each new String(char*) reads up to the first null character of that native field.
        /// </summary>
        internal unsafe CMediaProperties(TMediaProperties2* mt)
        {
            m_Width = mt->m_Width;
            m_Height = mt->m_Height;
            m_FrameRate = new String(mt->m_FrameRate);
            m_Ratio = new String(mt->m_Ratio);
            m_VideoBitrate = mt->m_VideoBitrate;
            m_AudioBitrare = mt->m_AudioBitrare;
            m_AudioFormat = new String(mt->m_AudioFormat);
            m_VideoFormat = new String(mt->m_VideoFormat); 
            m_RenderMode = new String(mt->m_RenderMode);
            m_WidthAfterCut = (int)mt->m_WidthAfterCut;
            m_HeightAfterCut = (int)mt->m_HeightAfterCut;
        }

    }
}
