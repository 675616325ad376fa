/*
 * Declares the engine's, the scheduler's and Windows' records as blittable structs, so the wrapper
 * can take their addresses, pass them by pointer and size buffers with sizeof. Records read field
 * by field use explicit offsets or Pack = 1 to match the native byte positions. Opaque records
 * give only a size, and the one-byte placeholders and empty handle structs have no layout and
 * appear here only behind pointers. CFromEngineBackApi is the callback table that
 * Module1.GetBackApi fills, and the ChListFormat and ProgScheduler namespaces hold the
 * channel-list and scheduler records that other signatures use.
 */
using System;
using System.Runtime.InteropServices;

// Native structures of the engine's API, laid out at the offsets that the wrapper reads.
// Only fields that the wrapper names are declared; the rest of each record is kept by its size.

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct TTimeSpan { }

/// <summary>
/// TTimeSpan and TDateTime are 8 bytes each, and the offset arithmetic below adds 8 for each of
/// them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct TDateTime { }

/// <summary>
/// The size is 1926 bytes, the same as Channel.m_Record, ChListFormat.TChannelInfoStruct and the
/// TChannel nested in TCreateScannerEnvironmentParams.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1926)]
public struct TChannel { }

/// <summary>
/// The mode int follows the whole channel record, so 1926 + 4 = 1930 bytes. Inside the
/// ProgScheduler namespace the short name TSetChannelParams means the 600-byte ProgScheduler type
/// instead.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 1930)]
public struct TSetChannelParams
{
    [FieldOffset(0)] public TChannel m_Channel;
    [FieldOffset(1926)] public int m_Mode;
}

// The device ID is at 0; the tuning fields sit where InitTransponderInfo resets them.
[StructLayout(LayoutKind.Explicit, Size = 1319)]
public struct TTransponderInfo4
{
    /// <summary>
    /// Offsets such as 269 and 273 are not multiples of four, so these ints sit unaligned.
    /// m_IsVertPol is a single byte at 277, which puts m_Modulation at 278 and m_FEC at 282 to 285.
    /// </summary>
    [FieldOffset(269)] public int m_Frequency;
    [FieldOffset(273)] public int m_SymbolRate;
    [FieldOffset(277)] public byte m_IsVertPol;
    [FieldOffset(278)] public int m_Modulation;
    [FieldOffset(282)] public int m_FEC;
    /// <summary>
    /// Bytes 286 to 1309 are not named, and m_Pilot ends at 1317, one byte short of the declared
    /// 1319.
    /// </summary>
    [FieldOffset(1310)] public int m_RollOff;
    [FieldOffset(1314)] public int m_Pilot;
}

/// <summary>
/// Size-only records can be allocated, zeroed and copied with sizeof, but none of their fields is
/// declared.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 3318)]
public struct TSetTransponderParams { }

[StructLayout(LayoutKind.Sequential, Size = 13)]
public struct TOptions2 { }

/// <summary>
/// The ints run from 0 to 39, then the 8-byte m_TsBufferSize sits at 40 and a 260-char (520-byte)
/// path at 48, so m_TsStorageType starts at 48 + 520 = 568.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 3177)]
public unsafe struct TAVSettings
{
    public enum ERenderType
    {
        VRT_Current = -1,
    }
    [FieldOffset(0)] public int m_Volume;
    [FieldOffset(4)] public int m_Mute;
    [FieldOffset(8)] public int m_SoundControl;
    [FieldOffset(12)] public int m_bUseAudioProcessor;
    [FieldOffset(16)] public int m_DemuxType;
    [FieldOffset(20)] public int m_bUseDemuxClock;
    [FieldOffset(24)] public int m_dwBrightness;
    [FieldOffset(28)] public int m_dwContrast;
    [FieldOffset(32)] public int m_dwSaturation;
    [FieldOffset(36)] public int m_dwHue;
    [FieldOffset(40)] public long m_TsBufferSize;
    [FieldOffset(48)] public fixed char m_TsFileName[260];
    [FieldOffset(568)] public int m_TsStorageType;
    [FieldOffset(572)] public int m_TsMode;
    [FieldOffset(576)] public int m_VrType;
    [FieldOffset(580)] public int m_LetterBoxMode;
    [FieldOffset(584)] public int m_MaxRecordSpeed;
    [FieldOffset(588)] public int m_CutBorderZoom;
    [FieldOffset(592)] public int m_DisplayRatio;
    [FieldOffset(596)] public int m_MultiDisplayMode;
    /// <summary>
    /// tagRECT is 16 bytes, so the GUID list starts at 616, and its 15 entries of 16 bytes end at
    /// 856.
    /// </summary>
    [FieldOffset(600)] public tagRECT m_MainDisplayRect;
    [FieldOffset(616)] public _GUID m_AudioMPEGGuid;
    [FieldOffset(632)] public _GUID m_AudioAc3Guid;
    [FieldOffset(648)] public _GUID m_AudioAacGuid;
    [FieldOffset(664)] public _GUID m_AudioWMAGuid;
    [FieldOffset(680)] public _GUID m_AudioMP3Guid;
    [FieldOffset(696)] public _GUID m_AudioOggGuid;
    [FieldOffset(712)] public _GUID m_VideoMpeg2Guid;
    [FieldOffset(728)] public _GUID m_VideoH264Guid;
    [FieldOffset(744)] public _GUID m_VideoWMVGuid;
    [FieldOffset(760)] public _GUID m_VideoWMV9Guid;
    [FieldOffset(776)] public _GUID m_VideoMPEG4Guid;
    [FieldOffset(792)] public _GUID m_VideoMPEG4sGuid;
    [FieldOffset(808)] public _GUID m_VideoMPEG43Guid;
    [FieldOffset(824)] public _GUID m_VideoH263Guid;
    [FieldOffset(840)] public _GUID m_VideoVP6Guid;
    /// <summary>
    /// A 128-char string is 256 bytes: 856 + 256 = 1112 for the next GUID and 1128 + 256 = 1384.
    /// The 260-char profile path then fills 1400 to 1919.
    /// </summary>
    [FieldOffset(856)] public fixed char m_AudioRender[128];
    [FieldOffset(1112)] public _GUID m_AudioRenderGuid;
    [FieldOffset(1128)] public fixed char m_AudioAc3Render[128];
    [FieldOffset(1384)] public _GUID m_AudioAc3RenderGuid;
    [FieldOffset(1400)] public fixed char m_ColorProfileFile[260];
    [FieldOffset(1920)] public int m_bUseColorProfile;
    [FieldOffset(1924)] public int m_bKeepOsdRatio;
    [FieldOffset(1928)] public int m_bGuiOsdMode;
    [FieldOffset(1932)] public int m_3DParam;
    [FieldOffset(1936)] public int m_3DViewingMethod;
    [FieldOffset(1940)] public int m_b3DSwappedLR;
    [FieldOffset(1944)] public int m_MaxMosaicChannelsAtOnce;
    [FieldOffset(1948)] public int m_MaxIPTVChannelsAtOnce;
    [FieldOffset(1952)] public int m_MaxInternetTVChannelsAtOnce;
    [FieldOffset(1956)] public int m_MaxTimeShiftBuffersAtOnce;
    [FieldOffset(1960)] public int m_bOpenFileAndChannelInSameTime;
    [FieldOffset(1964)] public int m_BlackBorderColor;
    [FieldOffset(1968)] public int m_bAutodetectRealVideoSize;
    [FieldOffset(1972)] public int m_ChannelChangeSpeed;
    [FieldOffset(1976)] public int m_bHighQualityResize;
    [FieldOffset(1980)] public int m_bMakeIconsForTimeShift;
    /// <summary>
    /// Bytes 1984 to 3152 are not named. From here on the fields are unaligned: m_AgcPeriud at
    /// 3153, the int at 3161, four unnamed bytes, then m_AudioDelay at 3169, ending at the declared
    /// 3177.
    /// </summary>
    [FieldOffset(3153)] public TTimeSpan m_AgcPeriud;
    [FieldOffset(3161)] public int m_AgcFirstOnePeriudMode;
    [FieldOffset(3169)] public TTimeSpan m_AudioDelay;
}

[StructLayout(LayoutKind.Sequential, Size = 6026)]
public struct TRecordSettings
{
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    public struct TTranscoderParams { }
}

[StructLayout(LayoutKind.Sequential, Size = 544)]
public struct TRecordStatus { }

/// <summary>
/// Bytes 3 and 15 are unnamed gaps before m_ShowTime and the rects. Each tagLOGFONTW takes 92
/// bytes, so the fonts fill 48 to 139 and 140 to 231, and m_SubtitlesDelay ends at 252.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 252)]
public struct TOSDSettings
{
    [FieldOffset(0)] public byte m_bEnabled;
    [FieldOffset(1)] public byte m_bHdMode;
    [FieldOffset(2)] public byte m_bHDModePossible;
    [FieldOffset(4)] public TTimeSpan m_ShowTime;
    [FieldOffset(12)] public byte m_bSubtitleEnabled;
    [FieldOffset(13)] public byte m_bKeepOSDRatio;
    [FieldOffset(14)] public byte m_bGuiMode;
    [FieldOffset(16)] public tagRECT m_SdSubtitlesRect;
    [FieldOffset(32)] public tagRECT m_HdSubtitlesRect;
    [FieldOffset(48)] public tagLOGFONTW m_SdSubtitlesFont;
    [FieldOffset(140)] public tagLOGFONTW m_HdSubtitlesFont;
    [FieldOffset(232)] public int m_SubtitlesColor;
    [FieldOffset(236)] public int m_SubtitlesBackColor;
    [FieldOffset(240)] public int m_TransparencyColor;
    [FieldOffset(244)] public TTimeSpan m_SubtitlesDelay;
}

/// <summary>
/// With Pack = 1 there is no padding: 256 + 520 + 256 bytes of text, four ints, then the 13-byte
/// ID, 1061 bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct TDeviceInfo
{
    public fixed char m_Name[128];
    public fixed char m_FileName[260];
    public fixed char m_Author[128];
    public int m_Version;
    public int m_ApiVersion;
    public int m_Caps;
    public int m_State;
    public ChListFormat.TDeviceID m_ID;
}

/// <summary>
/// This packs to 4 + 256 + 520 + 12 = 792 bytes, and the nested ID to 4 + 520 = 524.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct TModuleInfo
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ID
    {
        public int m_Type;
        public fixed char m_ID[260];
    }
    public int m_Type;
    public fixed char m_Name[128];
    public fixed char m_FileName[260];
    public int m_Version;
    public int m_ApiVersion;
    public int m_bEnabled;
}

/// <summary>
/// Packed to 536 bytes: two ints, two 32-char strings, two ints, three 64-char strings and two
/// uints.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct TMediaProperties2
{
    public int m_Width;
    public int m_Height;
    public fixed char m_FrameRate[32];
    public fixed char m_Ratio[32];
    public int m_VideoBitrate;
    public int m_AudioBitrare;
    public fixed char m_AudioFormat[64];
    public fixed char m_VideoFormat[64];
    public fixed char m_RenderMode[64];
    public uint m_WidthAfterCut;
    public uint m_HeightAfterCut;
}

/// <summary>
/// m_Items is a pointer to string pointers, next to the m_ItemCount int; under Pack = 1 it starts
/// unaligned at 4 + 3 × 512 + 4 = 1544.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct SCIMenu
{
    public int m_bIsMenu;
    public fixed char m_Header[256];
    public fixed char m_SubHeader[256];
    public fixed char m_ButtomLine[256];
    public int m_ItemCount;
    public char** m_Items;
}

[StructLayout(LayoutKind.Sequential, Size = 540)]
public struct SCISatus { }

[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct SCIInputRequest { }

[StructLayout(LayoutKind.Sequential, Size = 520)]
public struct SCIAnswer { }

/// <summary>
/// The outer struct only scopes the nested types and has no fields of its own. Each SStream is 136
/// bytes: two ints and 64 chars.
/// </summary>
public unsafe struct SInputTrafficInfo
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SSocket
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SStream
        {
            public int m_UniqID;
            public int m_Type;
            public fixed char m_Caption[64];
        }
        public int m_Pid;
        public int m_Type;
        public long m_TraficCount;
        public int m_Count;
        public SStream* m_Streams;
    }
}

/// <summary>
/// Packed: the 32-byte channel ID, the 8-byte time and span, four 8-bit language bytes at 48 to 51,
/// the three one-byte EIT fields at 52 to 54, and the texts at 55 and 567, for 8759 bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct SEpgEvent
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SText
    {
        public fixed char m_Text[256];
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SExtText
    {
        public fixed char m_Text[4096];
    }
    public ChListFormat.TChannelIdEx m_ChannelID;
    public TDateTime m_DateTime;
    public TTimeSpan m_TimeSpan;
    public sbyte m_LanguageID2;
    public fixed sbyte m_LanguageRest[3];
    public byte m_tblId;
    public byte m_bSOT;
    public byte m_ucContentId;
    public SText m_Event;
    public SExtText m_ExtStr;
}

/// <summary>
/// The LCD fields that the application hands back to the engine.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct SLcdInfo
{
    /// <summary>
    /// 528 bytes: 512 of text followed by the 8-byte time and the 8-byte duration.
    /// </summary>
    public fixed char m_Text[256];
    public TDateTime m_UtcTime;
    public TTimeSpan m_Duration;
}

[StructLayout(LayoutKind.Sequential, Size = 800)]
public struct SNitDeliverySystemInfo { }

/// <summary>
/// Inside this struct the name TChannel means the nested type, not the global one; both are 1926
/// bytes. Three flag bytes come first, so under Pack = 1 m_pBuffer sits at offset 3.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct TCreateScannerEnvironmentParams
{
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    public struct TChannelsBuffer { }
    [StructLayout(LayoutKind.Sequential, Size = 1926)]
    public struct TChannel { }
    public byte m_bExclusiveMode;
    public byte m_bSingleServiceMode;
    public byte m_bAsyncMode;
    public TChannelsBuffer* m_pBuffer;
    public int m_BufferSize;
}

/// <summary>
/// CDeviceInfo.GetSignalState zeroes this record, writes 72 into its first int and puts a 13-byte
/// TDeviceID at offset 36, so the ID fills bytes 36 to 48 of the 72.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
public struct TDeviceTunerState { }

[StructLayout(LayoutKind.Sequential, Size = 56)]
public struct TDiseqTreeItem { }

[StructLayout(LayoutKind.Sequential, Size = 4992)]
public struct SPatParserSidListParams { }

[StructLayout(LayoutKind.Sequential, Size = 1963)]
public struct SPmtParserUpdateChannelParams { }

[StructLayout(LayoutKind.Sequential, Size = 44)]
public struct SMosaicImage { }

public struct TBuffersStatus
{
    public struct TTransponder
    {
        [StructLayout(LayoutKind.Sequential, Size = 20)]
        public struct TOpenChannel { }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
public struct TTimeShiftStatus { }

[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct SUsalsSettings { }

[StructLayout(LayoutKind.Sequential, Size = 624)]
public struct SRemoteControlSettings { }

/// <summary>
/// For each of these sizeof gives 1, not a native size, so they work as pointer targets but cannot
/// size a buffer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct SDiseqCommand { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct TAboutEngine { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct STeletextSettings { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct STeletextPage { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct SMosaicRequestParams { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct TMisInfo { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct SEqualizerParameters { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct SAudioProcessorSettings { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct SSpectrumParameters { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct TBlindScannerStepParams { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct TShowDevDialogParams { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct TShowDialogParams { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct TEnumGraphDesctiptions { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct TStringItem { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct TPictureColorParams { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct TEnumDsFilter { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct TRFScan { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct TMediaChannelStatus { }
/// <summary>
/// With default sequential layout in a 64-bit process, four padding bytes follow m_Graph so that
/// m_hParent is 8-byte aligned.
/// </summary>
[StructLayout(LayoutKind.Sequential)] public unsafe struct TCreateVideoWindowParams { public int m_Graph; public HWND__* m_hParent; }

/// <summary>
/// Packed: the 16-byte rect, the flag byte at 16, the name pointer at 17 and the int after it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct TCreateOSDWindowParams
{
    public tagRECT m_Rect;
    public byte m_bDialog;
    public char* m_Name;
    public int m_Transparency;
}

/// <summary>
/// Five flag bytes come first, then two 260-char paths starting at offset 5, for 1045 bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct TPreinitializationParams
{
    public byte m_bNoGraphMode;
    public byte m_bInNewProcess;
    public byte m_bCheckLastGoodExit;
    public byte m_bRestartApplication;
    public byte m_bEnableCrashReport;
    public fixed char m_ConfigPath[260];
    public fixed char m_ConfigFileName[260];
}

public unsafe struct TStartParams
{
    public CFromEngineBackApi* m_pBackApi;
    public void* m_hMainWindow;
}

/// <summary>
/// The handlers that the engine calls back, one function pointer each; the engine calls
/// api->Handler(api, ...).
/// </summary>
public struct CFromEngineBackApi
{
    /// <summary>
    /// Field order here is the native slot order: 34 pointer-sized entries, 272 bytes in a 64-bit
    /// process.
    /// </summary>
    public IntPtr RecordStatusUpdate;
    public IntPtr FilePlaybackStarted;
    public IntPtr FilePlaybackFinish;
    public IntPtr AfterChannelChange;
    public IntPtr AfterChangeCurrentGraph;
    public IntPtr AfterRenderInit;
    public IntPtr UpdateMuteAndVolume;
    public IntPtr SendRemoteControlKey;
    public IntPtr ChannelChange;
    public IntPtr GetAllChannels;
    public IntPtr GetRadioAndTVChannels;
    public IntPtr GetTransponderChannels;
    public IntPtr GetCurrentChannelList;
    public IntPtr ReceiveChannelList;
    public IntPtr CIUpdateMenu;
    public IntPtr CIStatusText;
    public IntPtr CIRequestInput;
    public IntPtr PmtParserChannelUpdate;
    public IntPtr PatParserSidListReceive;
    public IntPtr PatReceiveScannedChannels;
    public IntPtr UpdateTunerState;
    public IntPtr SendM3uSubList;
    public IntPtr M3uSubListNextItem;
    public IntPtr TeletextPageUpdated;
    public IntPtr EngineRestart;
    public IntPtr EngineLostConnection;
    public IntPtr ScannerEvent;
    public IntPtr MosaicImageReceive;
    public IntPtr TimeShiftOverfill;
    public IntPtr SecondScreenChanged;
    public IntPtr EpgEventReceive;
    public IntPtr OSDHideWindow;
    public IntPtr RequestPositionerDelay;
    public IntPtr RequestLcdInfo;
}

/// <summary>
/// Empty enums nested in structs give scoped names such as EDeviceAttribute.EEnum. Their values
/// come from casts, as in CDeviceInfo.StaticCheckAttributes.
/// </summary>
public struct EApplicationState { public enum EEnum { } }
public struct EDeviceAttribute { public enum EEnum { } }
public struct EModuleAttribute { public enum EEnum { } }
public struct EModuleType { public enum EEnum { } }

// Windows types
public struct HWND__ { }
public struct HMENU__ { }
public struct HINSTANCE__ { }
public struct HICON__ { }
public struct HFONT__ { }
public struct HBITMAP__ { }
public struct _SECURITY_ATTRIBUTES { }

[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct _GUID { }

/// <summary>
/// Four ints, 16 bytes: the rect size that the TAVSettings and TOSDSettings offsets count on.
/// </summary>
public struct tagRECT
{
    public int left;
    public int top;
    public int right;
    public int bottom;
}

public unsafe struct tagWNDCLASSW
{
    public uint style;
    public void* lpfnWndProc;
    public int cbClsExtra;
    public int cbWndExtra;
    public HINSTANCE__* hInstance;
    public HICON__* hIcon;
    public HICON__* hCursor;
    public void* hbrBackground;
    public char* lpszMenuName;
    public char* lpszClassName;
}

/// <summary>
/// CPluginMenuItem.FromHMenu puts sizeof of this struct into cbSize, so the field list has to match
/// Win32 MENUITEMINFOW for that size to be the one Windows expects.
/// </summary>
public unsafe struct tagMENUITEMINFOW
{
    public uint cbSize;
    public uint fMask;
    public uint fType;
    public uint fState;
    public uint wID;
    public HMENU__* hSubMenu;
    public void* hbmpChecked;
    public void* hbmpUnchecked;
    public void* dwItemData;
    public char* dwTypeData;
    public uint cch;
    public void* hbmpItem;
}

/// <summary>
/// Five ints, eight bytes and a 32-char face name make 92 bytes, the stride between the two fonts
/// in TOSDSettings.
/// </summary>
public unsafe struct tagLOGFONTW
{
    public int lfHeight;
    public int lfWidth;
    public int lfEscapement;
    public int lfOrientation;
    public int lfWeight;
    public byte lfItalic;
    public byte lfUnderline;
    public byte lfStrikeOut;
    public byte lfCharSet;
    public byte lfOutPrecision;
    public byte lfClipPrecision;
    public byte lfQuality;
    public byte lfPitchAndFamily;
    public fixed char lfFaceName[32];
}

/// <summary>
/// dwData is pointer-sized, so in a 64-bit process four padding bytes follow cbData before lpData.
/// </summary>
public unsafe struct tagCOPYDATASTRUCT
{
    public void* dwData;
    public uint cbData;
    public void* lpData;
}

namespace ChListFormat
{
    /// <summary>
    /// 4 + 1 + 8 = 13 bytes, exactly what DeviceID.ToEngineFormat writes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 13)]
    public struct TDeviceID { }

    /// <summary>
    /// ChannelID.ToEngineFormat zeroes all 32 bytes before writing; its last int ends at 25, so
    /// bytes 25 to 31 stay zero.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    public struct TChannelIdEx { }

    [StructLayout(LayoutKind.Sequential, Size = 1926)]
    public struct TChannelInfoStruct { }

    public struct ERatio { public enum Values : sbyte { } }
    public struct ELetterBox { public enum Values : sbyte { } }
    public struct E3DFormat { public enum Values : sbyte { } }
}

namespace ProgScheduler
{
    /// <summary>
    /// m_Name's 256 chars end at 540, each 260-char path adds 520 bytes (to 1060, then 1580), and
    /// the 16 chars of m_PeriodDays end at 1624.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 6936)]
    public unsafe struct SItem
    {
        [FieldOffset(0)] public int m_ID;
        [FieldOffset(4)] public int m_Type;
        [FieldOffset(8)] public int m_Stage;
        [FieldOffset(12)] public TDateTime m_StartTime;
        [FieldOffset(20)] public TTimeSpan m_Duration;
        [FieldOffset(28)] public fixed char m_Name[256];
        [FieldOffset(540)] public fixed char m_FileName[260];
        [FieldOffset(1060)] public fixed char m_MsSchedulerID[260];
        [FieldOffset(1580)] public int m_FinishCommand;
        [FieldOffset(1584)] public int m_ChannelChangeMode;
        [FieldOffset(1588)] public int m_Period;
        [FieldOffset(1592)] public fixed char m_PeriodDays[16];
        [FieldOffset(1624)] public int m_DiseqCount;
        /// <summary>
        /// Bytes from the end of this pointer up to 6040 are not named. The tail from 6904 holds
        /// three 8-byte times and two ints, ending exactly at 6936.
        /// </summary>
        [FieldOffset(1628)] public TDiseqTreeItem* m_DiseqItems;
        [FieldOffset(6040)] public ChListFormat.TChannelIdEx m_ChannelID;
        [FieldOffset(6904)] public TDateTime m_EndPeriodDateTime;
        [FieldOffset(6912)] public TDateTime m_LastExecute;
        [FieldOffset(6920)] public int m_LastExecuteResult;
        [FieldOffset(6924)] public TDateTime m_NextExecute;
        [FieldOffset(6932)] public int m_bDisabled;
    }

    /// <summary>
    /// The channel record ends at 1930, leaving six unnamed bytes before m_Status. The status ends
    /// at 2480, and bytes up to 3960 are not named. The 260-char name from 3976 ends at the
    /// declared 4496.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 4496)]
    public unsafe struct SRecordServiceStatus
    {
        [FieldOffset(0)] public int m_SchedulerID;
        [FieldOffset(4)] public TChannel m_Channel;
        [FieldOffset(1936)] public TRecordStatus m_Status;
        [FieldOffset(3960)] public TDateTime m_StartTime;
        [FieldOffset(3968)] public TTimeSpan m_Duration;
        [FieldOffset(3976)] public fixed char m_Name[260];
    }

    [StructLayout(LayoutKind.Sequential, Size = 48)]
    public struct STimeInterval { }

    [StructLayout(LayoutKind.Sequential, Size = 4048)]
    public struct SReminderParams { }

    [StructLayout(LayoutKind.Sequential, Size = 600)]
    public struct TSetChannelParams { }

    /// <summary>
    /// Packed, so m_Mode follows the one flag byte with no padding; m_pBackApi has the type that
    /// Module1.GetSchedulerBackApi returns.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct SCreateInstanceParams
    {
        public Win.Scheduler.CBackApiHalpper* m_pBackApi;
        public fixed char m_DataPath[260];
        public byte m_bPipMode;
        public int m_Mode;
        public fixed char m_Login[64];
        public fixed char m_Password[64];
    }

    public struct IProgScheduler { }

    public struct ECommand { public enum Values { } }
    public struct EErrors { public enum Values { } }
}
