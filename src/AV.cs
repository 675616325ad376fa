/*
 * Groups thin static wrappers that pass volume, sub-stream, sync-record and render-capability
 * calls to Module1 functions, together with the managed types that mirror engine settings and
 * buffer status. CSettings.FromEngine is the one bridge from a native TAVSettings record: it
 * copies each field into a managed field, turning numeric flags into bool, millisecond periods
 * into TimeSpan, RECT edges into a Rectangle and native GUIDs into CDsFilterID values. CPlayback
 * forwards play, pause, stop and seek commands, pinning the file name only for the length of the
 * native call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MinoBex
{
    public struct AV
    {
        /// <summary>
        /// Volume and mute travel to the engine together in one call, so a change to either sends
        /// both.
        /// </summary>
        public static void SetVolume2(int v, bool mute) { Module1.AV_SetVolume(v, mute); }
        /// <summary>
        /// Passes -1, a null TChannel pointer and 0 to AV_SetChannelSubStream and returns its
        /// result unchanged.
        /// </summary>
        public static unsafe bool UpdateChannelStreamList() { return Module1.AV_SetChannelSubStream(-1, (TChannel*)0, 0); }

		#region Filter's caption ...
        /// <summary>
        /// Pairs a filter's display name with its ID; FromEngine fills both, so Compare can fall
        /// back to the ID when a name is missing.
        /// </summary>
        public class CDsFilterInfo
        {
            public string m_Name;
            public CDsFilterID m_ID;

            /// <summary>
            /// c must not be null, because its m_Name is read before anything else.
            /// </summary>
            public bool Compare(CDsFilterInfo c)
            { 
                bool b;

                // Names win only when both sides have one; if either name is null or empty the IDs
                // decide, so an unnamed filter still matches by ID.
                if (String.IsNullOrEmpty(c.m_Name) || String.IsNullOrEmpty(m_Name))
                {
                    b = m_ID.Compare(c.m_ID);
                }
                else
                {
                    // Lower-casing both sides makes the name match ignore case, so "Audio Out" and
                    // "AUDIO OUT" are equal whatever their IDs.
                    b = c.m_Name.ToLower() == m_Name.ToLower();
                }

                return b;
            }
        }

        public static string GetFilterName(EDsFilterType type, System.ValueType reserved)
        {
            return "";
        }
        #endregion

        #region Settings

        /// <summary>
        /// VRC_NotSupported is zero, so it has no bit and is detected by the whole value being 0; 5
        /// means VRC_Supported together with VRC_ColorProfiler.
        /// </summary>
        [Flags]
        public enum EVideoRenderCaps
        {
            VRC_Supported = 1,
            VRC_NotSupported = 0,
            VRC_SupperZoom = 2,
            VRC_ColorProfiler = 4
        }

        private enum ESoundCOntrol
        {
            SB_CARD = 0,
            SAT_CARD = 1,
            FILTER = 2
        }

        private static UInt32 DVB_SOUND_OUT_ID = 0xFF123456;

        /// <summary>
        /// VRT_Current and VRT_Empty both have the value -1, so a stored -1 cannot tell them apart
        /// and Enum.ToString may show either name.
        /// </summary>
        public enum ERenderType
        {
            VRT_Current = -1,
            VRT_VR = 0,
            VRT_VMR7 = 1,
            VRT_VMR9 = 2,
            VRT_Alex = 5,
            VRT_EVR = 6,
            VRT_GUI = 7,
            VRT_VMR7_Custom = 8,
            VRT_VMR9_Custom = 9,
            VRT_EVR_Custom = 10,
            VRT_Empty = -1
        }

        public enum EDemuxType
        {
            Elecard = 0,
            Microsoft = 1,
            CyberLink = 2,
            Prog = 3,
            ArcSoft = 4
        }

        public enum EChannelChangeSpeed
        {
            Slow = 0,
            Normal = 1,
            Fast = 2,
        }

        public class CSettings
        {
            public int m_Volume;
            public bool m_Mute;
            /// <summary>
            /// Private and set only in FromEngine, so code outside CSettings cannot read or change
            /// it.
            /// </summary>
            private ESoundCOntrol m_SoundControl;
            public bool m_bUseAudioProcessor;
            public TimeSpan m_AgcPeriud;
            public bool m_AgcFirstOnePeriudMode;
            public uint m_LineID;
            public Int32 m_dwBrightness;
            public Int32 m_dwContrast;
            public Int32 m_dwSaturation;
            public Int32 m_dwHue;
            public Int64 m_TsBufferSize;
            public ETimeShiftMode m_TsMode;
            public ETimeShiftStorage m_TsStorageType;
            public string m_TsFileName;
            public ERenderType   m_VrType;
            public BaseTypes.ELetterBox m_LetterBoxMode;
            public Int32 m_MaxRecordSpeed;
            public Int32 m_CutBorderZoom;
            public EMultiDisplayMode m_MultiDisplayMode;
            public Rectangle     m_MainDisplayRect;
            public BaseTypes.ERatio  m_DisplayRatio;
            public bool m_bKeepOsdRatio;
            public bool m_bGuiOsdMode;
            public CDsFilterInfo m_AudioRender;
            public CDsFilterInfo m_AudioAc3Render;
            public CDsFilterID m_AudioMPEGGuid;
            public CDsFilterID m_AudioAc3Guid;
            public CDsFilterID m_AudioAacGuid;
            public CDsFilterID m_AudioWMAGuid;
            public CDsFilterID m_AudioMP3Guid;
            public CDsFilterID m_AudioOggGuid;
            public CDsFilterID m_VideoMpeg2Guid;
            public CDsFilterID m_VideoH264Guid;
            public CDsFilterID m_VideoWMVGuid;
            public CDsFilterID m_VideoWMV9Guid;
            public CDsFilterID m_VideoMPEG4Guid;
            public CDsFilterID m_VideoMPEG4sGuid;
            public CDsFilterID m_VideoMPEG43Guid;
            public CDsFilterID m_VideoH263Guid;
            public CDsFilterID m_VideoVP6Guid;
            public String m_ColorProfileFile;
            public bool   m_bUseColorProfile;
            public EDemuxType m_DemuxType;
            public bool       m_bUseDemuxClock;
            public EChannelChangeSpeed m_ChannelChangeSpeed;
            public TimeSpan   m_AudioDelay;
            public E3DViewingMethod m_3DViewingMethod;
            public E3DParam         m_3DParam;
            public bool m_b3DSwappedLR;
            public int m_MaxMosaicChannelsAtOnce;
            public int m_MaxIPTVChannelsAtOnce;
            public int m_MaxInternetTVChannelsAtOnce;
            public int m_MaxTimeShiftBuffersAtOnce;
            public bool m_bOpenFileAndChannelInSameTime;
            public bool m_bAutoDetectRealVideoSize;
            public Color m_BlackBorderColor;
            public bool m_bHighQualityResize;
            public bool m_bMakeIconsForTimeShift;

            /// <summary>
            /// c must point to a valid TAVSettings for the whole call; each string field is read
            /// with new String(char*), which copies characters up to the first null, so the native
            /// buffers must be null-terminated.
            /// </summary>
            internal unsafe void FromEngine(TAVSettings* c)
            {
                
                m_Volume = c->m_Volume;
                // Native flags arrive as numbers; any nonzero value counts as true, not only 1.
                m_Mute = c->m_Mute != 0;
                m_SoundControl = (ESoundCOntrol)c->m_SoundControl;
                m_bUseAudioProcessor = c->m_bUseAudioProcessor != 0;
                // The native AGC period is read through Module1.TimeSpanGetMilliseconds as milliseconds, e.g. 1500
                // becomes 1.5 seconds.
                m_AgcPeriud = TimeSpan.FromMilliseconds(Module1.TimeSpanGetMilliseconds(&c->m_AgcPeriud));
                m_AgcFirstOnePeriudMode = c->m_AgcFirstOnePeriudMode != 0;
                m_DemuxType = (EDemuxType)c->m_DemuxType;
                m_bUseDemuxClock = c->m_bUseDemuxClock != 0;
                // Read the same way as the AGC period: 40 milliseconds becomes a TimeSpan of 0.04
                // seconds.
                m_AudioDelay = TimeSpan.FromMilliseconds(Module1.TimeSpanGetMilliseconds(&c->m_AudioDelay));
                m_dwBrightness = c->m_dwBrightness;
                m_dwContrast = c->m_dwContrast;
                m_dwSaturation = c->m_dwSaturation;
                m_dwHue = c->m_dwHue;
                m_TsBufferSize = c->m_TsBufferSize;
                m_TsFileName = new String(c->m_TsFileName);
                m_TsStorageType = (ETimeShiftStorage)c->m_TsStorageType;
                m_TsMode = (ETimeShiftMode)c->m_TsMode;
                m_VrType = (ERenderType)c->m_VrType;
                m_LetterBoxMode = (BaseTypes.ELetterBox)c->m_LetterBoxMode;
                m_MaxRecordSpeed = c->m_MaxRecordSpeed;
                m_CutBorderZoom = c->m_CutBorderZoom;
                // Values below 500 are replaced by 1025, so a stored 0 or 499 becomes 1025 while
                // 500 is kept as read.
                if (m_CutBorderZoom < 500) m_CutBorderZoom=1025;
                m_DisplayRatio = (BaseTypes.ERatio)c->m_DisplayRatio;
                m_MultiDisplayMode = (EMultiDisplayMode)c->m_MultiDisplayMode;
                // The native record keeps edges while Rectangle wants size: left 100, top 50,
                // right 900, bottom 650 gives Rectangle(100, 50, 800, 600).
                m_MainDisplayRect = new Rectangle(c->m_MainDisplayRect.left, c->m_MainDisplayRect.top, c->m_MainDisplayRect.right - c->m_MainDisplayRect.left, c->m_MainDisplayRect.bottom - c->m_MainDisplayRect.top);
                m_AudioMPEGGuid.FromGuid(&c->m_AudioMPEGGuid);
                m_AudioAc3Guid.FromGuid(&c->m_AudioAc3Guid);
                m_AudioAacGuid.FromGuid(&c->m_AudioAacGuid);
                m_AudioWMAGuid.FromGuid(&c->m_AudioWMAGuid);
                m_AudioMP3Guid.FromGuid(&c->m_AudioMP3Guid);
                m_AudioOggGuid.FromGuid(&c->m_AudioOggGuid);
                m_VideoMpeg2Guid.FromGuid(&c->m_VideoMpeg2Guid);
                m_VideoH264Guid.FromGuid(&c->m_VideoH264Guid);
                m_VideoWMVGuid.FromGuid(&c->m_VideoWMVGuid);
                m_VideoWMV9Guid.FromGuid(&c->m_VideoWMV9Guid);
                m_VideoMPEG4Guid.FromGuid(&c->m_VideoMPEG4Guid);
                m_VideoMPEG4sGuid.FromGuid(&c->m_VideoMPEG4sGuid);
                m_VideoMPEG43Guid.FromGuid(&c->m_VideoMPEG43Guid);
                m_VideoH263Guid.FromGuid(&c->m_VideoH263Guid);
                m_VideoVP6Guid.FromGuid(&c->m_VideoVP6Guid);
                // A new CDsFilterInfo is made on each call, so any instance handed out by an
                // earlier call keeps its old name and ID.
                m_AudioRender = new CDsFilterInfo(); m_AudioRender.m_Name = new String(c->m_AudioRender); m_AudioRender.m_ID.FromGuid(&c->m_AudioRenderGuid); 
                m_AudioAc3Render = new CDsFilterInfo(); m_AudioAc3Render.m_Name = new String(c->m_AudioAc3Render); m_AudioAc3Render.m_ID.FromGuid(&c->m_AudioAc3RenderGuid); 
                m_ColorProfileFile = new String(c->m_ColorProfileFile);
                m_bUseColorProfile = c->m_bUseColorProfile != 0;
                m_bKeepOsdRatio = c->m_bKeepOsdRatio != 0;
                m_bGuiOsdMode = c->m_bGuiOsdMode != 0;
                m_3DParam = (E3DParam)c->m_3DParam;
                m_3DViewingMethod = (E3DViewingMethod)c->m_3DViewingMethod;
                m_b3DSwappedLR = c->m_b3DSwappedLR != 0;
                m_MaxMosaicChannelsAtOnce = c->m_MaxMosaicChannelsAtOnce;
                m_MaxIPTVChannelsAtOnce = c->m_MaxIPTVChannelsAtOnce;
                m_MaxInternetTVChannelsAtOnce = c->m_MaxInternetTVChannelsAtOnce;
                m_MaxTimeShiftBuffersAtOnce = c->m_MaxTimeShiftBuffersAtOnce;
                m_bOpenFileAndChannelInSameTime = c->m_bOpenFileAndChannelInSameTime!=0;
                // Color.FromArgb(int) takes alpha from the top byte; wrapping it with alpha 255
                // makes the colour opaque whatever that byte was, so 0x00336699 becomes A 255, R
                // 0x33, G 0x66, B 0x99.
                m_BlackBorderColor = Color.FromArgb(255, Color.FromArgb(c->m_BlackBorderColor));

                // The native field is spelled m_bAutodetectRealVideoSize, unlike the managed name.
                m_bAutoDetectRealVideoSize = c->m_bAutodetectRealVideoSize != 0;
                m_ChannelChangeSpeed = (EChannelChangeSpeed)c->m_ChannelChangeSpeed;
                m_bHighQualityResize = c->m_bHighQualityResize!=0;
                m_bMakeIconsForTimeShift = c->m_bMakeIconsForTimeShift!=0;

            }
        }
        #endregion

        /// <summary>
        /// Plain status record; nothing in this class fills it, and its list fields stay null until
        /// a caller assigns them.
        /// </summary>
        public class CBuffersStatus
        {
            public int m_ProcessIdOfEngine;
            public bool m_bPerChannelMode;
            public bool m_bIsSyncRecord;
            public int m_CurrentTransponder;
            /// <summary>
            /// Null until assigned; code reading it must check first.
            /// </summary>
            public List<CTranponderBufferStatus> m_Transponders;

            public class CTranponderBufferStatus
            {
                public class COpenChannel
                {
                    public CGraph m_Graph;
                    public bool m_bRecording;
                    public int m_SID;
                    public int m_BufferUsage10000 = 0;
                    public DateTime m_StartTime;

                }
                public Int64 m_TransponderDeviceID;
                public int m_BufferUsage10000;
                public long m_TimeShiftBufferSize;
                public System.DateTime m_StartTime;
                public Int32 m_CacheSize;
                public Int32 m_CacheUsage100;
                public Int32 m_CacheErrors;
                public BaseTypes.Channel m_TransponserParams;
                /// <summary>
                /// Also null until assigned, like m_Transponders.
                /// </summary>
                public List<COpenChannel> m_OpenChannels;
            }
        }

        #region Play part Interface

        public enum EDD_ENABLE_MODE
        {
            DD_EM_DISABLE = 0,
            DD_EM_ENABLE_IF_NEED = 1,
            DD_EM_ENABLE = 2,
        }

        public static void SetSyncRecordMode(bool sync) { Module1.AV_SetSyncRecordMode(sync); }
    
        
        /// <summary>
        /// The cast passes the numeric value, so ERenderType values must match
        /// TAVSettings.ERenderType one for one: VRT_EVR arrives as 6 and VRT_Current as -1.
        /// </summary>
        public static EVideoRenderCaps GetRenderSupportedCaps(ERenderType render_type) { 
 
            return Module1.AV_GetRenderSupportedCaps((TAVSettings.ERenderType)render_type);

        }


        #endregion
    }

    public struct CPlayback
    {

        #region Playback ...

        /// <summary>
        /// fixed pins fileName and yields a pointer to its null-terminated characters that is valid
        /// only until the call returns; a null fileName gives a null pointer.
        /// </summary>
        public static unsafe bool Play(String fileName) { fixed (char* p = fileName) { return Module1.Playback_Play(p); } }
        public static bool IsFile() { return Module1.Playback_IsFile(); }
        public static void Pause() { Module1.Playback_Pause(); }
        public static void Stop() { Module1.Playback_Stop(); }
        
        /// <summary>
        /// NavToEnd maps to Playback_Last and NavToBegin to Playback_First; both return the native
        /// result.
        /// </summary>
        public static bool NavToEnd() { return Module1.Playback_Last(); }
        public static bool NavToBegin() { return Module1.Playback_First(); }

        public class CTimeShiftStatus
        {
            /// <summary>
            /// Every time starts at DateTime.MinValue and m_BufferUsed at 0, so a status read
            /// before anything fills it shows those values; the reset argument does not change
            /// this.
            /// </summary>
            public CTimeShiftStatus(bool reset)
            {
                m_BeginTime = DateTime.MinValue;
                m_EndTime = DateTime.MinValue;
                m_ViewTime = DateTime.MinValue;
                m_RecordTime = DateTime.MinValue;

                m_StartRecordTime = DateTime.MinValue;
                m_BufferUsed = 0;
            }
            public DateTime m_BeginTime;
            public DateTime m_EndTime;
            public DateTime m_ViewTime;
            public DateTime m_RecordTime;
            public DateTime m_StartRecordTime;
            public Int32 m_BufferUsed;
        }

        #endregion

    }
}
