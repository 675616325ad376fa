/*
 * Connects managed code to a native media engine and to Win32 and C runtime functions. It works in
 * three layers that share one binary layout: P/Invoke declarations; helpers that prepare engine
 * records in unmanaged memory by writing raw values at fixed byte offsets; and callbacks the
 * engine calls, which turn those records into managed wrappers such as CGraph, Channel and
 * ChannelID. Callbacks raise static events on Engine, CI, Teletext, COSD, EPGStreamManager or
 * Win.Scheduler.List. Some go through Engine.m_pSyncControl's Invoke or BeginInvoke, and others
 * call the handler directly on the thread that entered the callback. TTimeSpan and TDateTime are
 * each handled as one 64-bit value, and each channel record is 1926 bytes. Every Init helper
 * returns the pointer it was given, so a record can be prepared inside the expression that passes
 * it on.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using MinoBex;
using Win;
using BaseTypes;

internal partial class Module1
{
    // Native imports proxy 
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Sleep", SetLastError = true)]
    public static extern void Sleep(uint p0);
    /// <summary>
    /// The msvcrt.dll imports are declared Cdecl and the kernel32, user32, gdi32 and engine imports
    /// StdCall; each must match the convention of its native export. In the bounds-checked _s
    /// functions the size argument counts destination elements, here wide characters, and must
    /// leave room for the terminator. Every import sets SetLastError, so Marshal.GetLastWin32Error
    /// returns the error of the most recent call.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "wcscpy_s", SetLastError = true)]
    public static extern unsafe int wcscpy_s(char* p0, uint p1, char* p2);
    /// <summary>
    /// Writes the low byte of p1 into p2 bytes starting at p0 and returns p0. InitChannel uses it
    /// to zero an entire 1926-byte channel record before writing its non-zero defaults.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "memset", SetLastError = true)]
    public static extern unsafe void* memset(void* p0, int p1, uint p2);
    /// <summary>
    /// Every engine import that returns bool marshals it as a single byte (U1), so only one byte of
    /// the native result decides true or false. Bool arguments are marshalled the same way where
    /// they carry the U1 attribute.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_SetBaseDialogStruct", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Engine_SetBaseDialogStruct(MinoBex.Dialogs.SBase* p0);
    /// <summary>
    /// Returns the attribute as a plain int. The device is passed as a pointer to a
    /// ChListFormat.TDeviceID, the same record type Engine_GetDeviceOfGraph fills and the Scanner_
    /// device calls take.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_GetAttribute", SetLastError = true)]
    public static extern unsafe int Device_GetAttribute(ChListFormat.TDeviceID* p0, EDeviceAttribute.EEnum p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_GetBaseDialogStruct", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Engine_GetBaseDialogStruct(MinoBex.Dialogs.SBase* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "OutputDebugStringW", SetLastError = true)]
    public static extern unsafe void OutputDebugStringW(char* p0);
    /// <summary>
    /// p1 is the capacity of p0 in characters and p3 the most characters to copy. On success the
    /// destination always ends with a terminator, and a source that does not fit makes the call
    /// fail instead of overrunning p0.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "wcsncpy_s", SetLastError = true)]
    public static extern unsafe int wcsncpy_s(char* p0, uint p1, char* p2, uint p3);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "DestroyWindow", SetLastError = true)]
    public static extern unsafe int DestroyWindow(HWND__* p0);
    /// <summary>
    /// Closes kernel handles such as those CreateEventW and CreateFileMappingW return. A nonzero
    /// result means success.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "CloseHandle", SetLastError = true)]
    public static extern unsafe int CloseHandle(void* p0);
    /// <summary>
    /// With the return-command flag in p1 the result is the identifier of the chosen item, or 0
    /// when the menu is dismissed. Without that flag the result is only a success value. The HMENU
    /// that Engine_GetPluginsMenu returns has the type p0 expects.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "TrackPopupMenu", SetLastError = true)]
    public static extern unsafe int TrackPopupMenu(HMENU__* p0, uint p1, int p2, int p3, int p4, HWND__* p5, tagRECT* p6);
    /// <summary>
    /// Reverses RegisterClassW. It fails while any window of that class still exists, so the
    /// command window must be destroyed with DestroyWindow first.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "UnregisterClassW", SetLastError = true)]
    public static extern unsafe int UnregisterClassW(char* p0, HINSTANCE__* p1);
    /// <summary>
    /// p1 selects a manual-reset event and p2 its initial signalled state. A null p3 creates an
    /// unnamed event. WaitForSingleObject waits on the handle, and CloseHandle releases it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "CreateEventW", SetLastError = true)]
    public static extern unsafe void* CreateEventW(_SECURITY_ATTRIBUTES* p0, int p1, int p2, char* p3);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "GetParent", SetLastError = true)]
    public static extern unsafe HWND__* GetParent(HWND__* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "LoadCursorW", SetLastError = true)]
    public static extern unsafe HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "GetMenuItemInfoW", SetLastError = true)]
    public static extern unsafe int GetMenuItemInfoW(HMENU__* p0, uint p1, int p2, tagMENUITEMINFOW* p3);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "GetClassInfoW", SetLastError = true)]
    public static extern unsafe int GetClassInfoW(HINSTANCE__* p0, char* p1, tagWNDCLASSW* p2);
    /// <summary>
    /// p2 is the buffer length in characters. When the path does not fit, the result equals p2 and
    /// the text is truncated, so a result equal to p2 means the buffer was too small.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "GetModuleFileNameW", SetLastError = true)]
    public static extern unsafe uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);
    /// <summary>
    /// Bound as NativeWcsStr so that the managed wrapper wcsstr below can use the C name. It
    /// returns a pointer into p0 at the first occurrence of p1, or null when there is none.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "wcsstr", SetLastError = true)]
    public static extern unsafe char* NativeWcsStr(char* p0, char* p1);
    /// <summary>
    /// Returns the 32-bit window value stored at index p1. EnumNonPopupWindowProc reads index -16
    /// through this import.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "GetWindowLongW", SetLastError = true)]
    public static extern unsafe int GetWindowLongW(HWND__* p0, int p1);
    /// <summary>
    /// Lowercases p0 in place. p1 is the buffer size in characters and must include the terminator,
    /// otherwise the call fails.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "_wcslwr_s", SetLastError = true)]
    public static extern unsafe int _wcslwr_s(char* p0, uint p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Playback_IsFile", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Playback_IsFile();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_CI_OpenMenu", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Device_CI_OpenMenu(int p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_Diseq_DoCommand", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Device_Diseq_DoCommand(SDiseqCommand* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Debug_GetInputTrafficInfo", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Debug_GetInputTrafficInfo(int p0, SInputTrafficInfo* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_Diseq_GetUsalsSettings", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Device_Diseq_GetUsalsSettings(SUsalsSettings* p0);
    /// <summary>
    /// Takes a TSetChannelParams record. InitSetChannelParams prepares one by writing channel
    /// defaults over its first 1926 bytes.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_SetChannel", SetLastError = true)]
    public static extern unsafe int Engine_SetChannel(TSetChannelParams* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_About", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Engine_About(TAboutEngine* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Teletext_SetSettings", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Teletext_SetSettings(int p0, STeletextSettings* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Playback_Play", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Playback_Play(char* p0);
    /// <summary>
    /// Fills a TDeviceTunerState. TunerStateFromEngine decodes such a record and returns null when
    /// its leading size int is below 72.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_GetSignalState", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Device_GetSignalState(TDeviceTunerState* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_CI_GetCaName", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Device_CI_GetCaName(ushort p0, char* p1, int p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Mosaic_RequestImages", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Mosaic_RequestImages(SMosaicRequestParams* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_CI_CloseMenu", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Device_CI_CloseMenu(int p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_GetMediaProperties", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool AV_GetMediaProperties([MarshalAs(UnmanagedType.U1)] bool p0, TMediaProperties2* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_GetMisInfo", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Device_GetMisInfo(TMisInfo* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_AudioProcessor_Equalizer_GetBands", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool AV_AudioProcessor_Equalizer_GetBands(SEqualizerParameters* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Module_GetAttribute", SetLastError = true)]
    public static extern unsafe int Module_GetAttribute(TModuleInfo.ID* p0, EModuleAttribute.EEnum p1);
    /// <summary>
    /// InitOptions zeroes the TTimeSpan at byte offset 5 of a TOptions2 before the record is passed
    /// here or to Engine_SetOptions.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_GetOptions", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Engine_GetOptions(TOptions2* p0);
    /// <summary>
    /// Takes the TTimeSpan by value as a 64-bit count of 100 ns ticks. TimeSpanFromMilliseconds
    /// with 1500 produces 15000000 for a 1.5 s value.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Playback_Nav_ChangePosition", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Playback_Nav_ChangePosition(TTimeSpan p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_Stop", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Engine_Stop();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_GetDetectList", SetLastError = true)]
    public static extern unsafe int Device_GetDetectList(TDeviceInfo* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Module_GetList", SetLastError = true)]
    public static extern unsafe int Module_GetList(EModuleType.EEnum p0, TModuleInfo* p1, [MarshalAs(UnmanagedType.U1)] bool p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_BlindScannerStep", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Device_BlindScannerStep(TBlindScannerStepParams* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_ShowDialog", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Device_ShowDialog(TShowDevDialogParams* p0);
    /// <summary>
    /// TBuffersStatus contains nested TOpenChannel records. InitOpenChannel clears the TDateTime at
    /// offset 12 of one of them.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_GetBufferInfo", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool AV_GetBufferInfo(TBuffersStatus* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Module_SetList", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Module_SetList(EModuleType.EEnum p0, TModuleInfo* p1, int p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_SetSyncRecordMode", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool AV_SetSyncRecordMode([MarshalAs(UnmanagedType.U1)] bool p0);
    /// <summary>
    /// Takes the record that InitPatParserSidListParams prepares. PatParserSidListReceive decodes
    /// the same record type when the engine calls back.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Scanner_PlayTimePatParser_ScanNewChannels", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Scanner_PlayTimePatParser_ScanNewChannels(SPatParserSidListParams* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Playback_Pause", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Playback_Pause();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_EnumGraphs", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool VideoWindow_EnumGraphs(TEnumGraphDesctiptions* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_SetVolume", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool AV_SetVolume(int p0, [MarshalAs(UnmanagedType.U1)] bool p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_GetFilterList", SetLastError = true)]
    public static extern unsafe int AV_GetFilterList(TStringItem* p0, int p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_ShowFilterPropertyDlg", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool AV_ShowFilterPropertyDlg(void* p0, HWND__* p1);
    /// <summary>
    /// TAVSettings is prepared by InitAVSettings, which clears the spans at offsets 3153 and 3169.
    /// The same record type goes to AV_GetSettings.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_SetSettings", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool AV_SetSettings(TAVSettings* p0, [MarshalAs(UnmanagedType.U1)] bool p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_SetList", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Device_SetList(TDeviceInfo* p0, int p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_SendModuleMessage", SetLastError = true)]
    public static extern uint Engine_SendModuleMessage(uint p0, uint p1, uint p2);
    /// <summary>
    /// InitUsalsSettings clears the TTimeSpan at offset 24 of the SUsalsSettings record used here
    /// and by the Get counterpart.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_Diseq_SetUsalsSettings", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Device_Diseq_SetUsalsSettings(SUsalsSettings* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_IsStarted", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Engine_IsStarted();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_AudioProcessor_Equalizer_SetBands", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool AV_AudioProcessor_Equalizer_SetBands(SEqualizerParameters* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_AudioProcessor_SetSettings", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool AV_AudioProcessor_SetSettings(SAudioProcessorSettings* p0);
    /// <summary>
    /// Takes a TSetTransponderParams. InitSetTransponderParams prepares its transponder part, two
    /// spans and its channel.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_SetTransponder", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Engine_SetTransponder(TSetTransponderParams* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_CI_Answer", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Device_CI_Answer(SCIAnswer* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_AudioProcessor_GetSettings", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool AV_AudioProcessor_GetSettings(SAudioProcessorSettings* p0);
    /// <summary>
    /// InitTimeShiftStatus clears the five consecutive TDateTime values at offsets 0 to 32 of the
    /// record this call fills.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Playback_Nav_GetTimeShiftStatus", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Playback_Nav_GetTimeShiftStatus(TTimeShiftStatus* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Playback_Last", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Playback_Last();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_GetSettings", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool AV_GetSettings(TAVSettings* p0, [MarshalAs(UnmanagedType.U1)] bool p1);
    /// <summary>
    /// InitRemoteControlSettings clears the spans at offsets 608 and 616 of the
    /// SRemoteControlSettings record.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "RemoteControl_GetSettings", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool RemoteControl_GetSettings(SRemoteControlSettings* p0, [MarshalAs(UnmanagedType.U1)] bool p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_SetOptions", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Engine_SetOptions(TOptions2* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Debug_ShowFilerManagerTree", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Debug_ShowFilerManagerTree(int p0, HWND__* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_Preinitialization", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Engine_Preinitialization(TPreinitializationParams* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Playback_Stop", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Playback_Stop();
    /// <summary>
    /// Both results come back through pointers. A C# bool occupies one byte, so p1 must point to a
    /// single byte.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_GetVolume", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool AV_GetVolume(int* p0, bool* p1);
    /// <summary>
    /// Returns a native menu handle that fits GetMenuItemCount, GetMenuItemInfoW and TrackPopupMenu
    /// below.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_GetPluginsMenu", SetLastError = true)]
    public static extern unsafe HMENU__* Engine_GetPluginsMenu();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Module_ShowDialog", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Module_ShowDialog(TShowDialogParams* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_SetPictureColorParams2", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool AV_SetPictureColorParams2(TPictureColorParams* p0);
    /// <summary>
    /// The returned TChannel* can be wrapped with new Channel((void*)p), as AfterChannelChange
    /// wraps the pointer it receives. Test it for null first, as that handler does.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_GetCurrentChannel", SetLastError = true)]
    public static extern unsafe TChannel* Engine_GetCurrentChannel(int p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_ChangingApplicationState", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Engine_ChangingApplicationState(EApplicationState.EEnum p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_Finalization", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Engine_Finalization();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_AudioProcessor_Spectrum_Get", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool AV_AudioProcessor_Spectrum_Get(SSpectrumParameters* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_Start", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Engine_Start(TStartParams* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "RemoteControl_SetSettings", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool RemoteControl_SetSettings(SRemoteControlSettings* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_EnumDsFilters", SetLastError = true)]
    public static extern unsafe int AV_EnumDsFilters(TEnumDsFilter* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Playback_GetPlaybackFileName", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Playback_GetPlaybackFileName(char* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Debug_GetLastErrorText", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Debug_GetLastErrorText(char* p0, int p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Teletext_GetData", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Teletext_GetData(int p0, STeletextPage* p1);
    /// <summary>
    /// Returns an int count together with filling the TDeviceInfo array. Device_SetList takes the
    /// same array type with an explicit count.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_GetList", SetLastError = true)]
    public static extern unsafe int Device_GetList(TDeviceInfo* p0, [MarshalAs(UnmanagedType.U1)] bool p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_SetChannelSubStream", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool AV_SetChannelSubStream(sbyte p0, TChannel* p1, int p2);
    /// <summary>
    /// The capability set comes back directly as the enum value, with no out-parameter.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_GetRenderSupportedCaps", SetLastError = true)]
    public static extern AV.EVideoRenderCaps AV_GetRenderSupportedCaps(TAVSettings.ERenderType p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Device_RFScan", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Device_RFScan(TRFScan* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Playback_First", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Playback_First();
    /// <summary>
    /// With p5 set to 0 nothing is written, and the result is the byte count needed. A p3 of -1
    /// treats p2 as null-terminated and counts the terminator in the result.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "WideCharToMultiByte", SetLastError = true)]
    public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "GetModuleHandleW", SetLastError = true)]
    public static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "GetMenuItemCount", SetLastError = true)]
    public static extern unsafe int GetMenuItemCount(HMENU__* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "FindWindowExW", SetLastError = true)]
    public static extern unsafe HWND__* FindWindowExW(HWND__* p0, HWND__* p1, char* p2, char* p3);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "WaitForSingleObject", SetLastError = true)]
    public static extern unsafe uint WaitForSingleObject(void* p0, uint p1);
    /// <summary>
    /// The class named by p1 must be registered first through RegisterClassW. CommandWindowProc has
    /// the window-procedure shape (hwnd, uint, uint, void*) that DefWindowProcW also uses.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "CreateWindowExW", SetLastError = true)]
    public static extern unsafe HWND__* CreateWindowExW(uint p0, char* p1, char* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "RegisterClassW", SetLastError = true)]
    public static extern unsafe ushort RegisterClassW(tagWNDCLASSW* p0);
    /// <summary>
    /// Blocks until the target window's procedure returns and passes back its int result.
    /// SendMessage below wraps it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "SendMessageW", SetLastError = true)]
    public static extern unsafe int SendMessageW(HWND__* p0, uint p1, uint p2, void* p3);
    /// <summary>
    /// CommandWindowProc hands every message it does not handle itself to this function so that
    /// default window behaviour still applies.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "DefWindowProcW", SetLastError = true)]
    public static extern unsafe int DefWindowProcW(HWND__* p0, uint p1, uint p2, void* p3);
    /// <summary>
    /// Copies p3 bytes into a destination of capacity p1 and handles overlapping regions. When p3
    /// exceeds p1 it fails rather than write past the destination.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "memmove_s", SetLastError = true)]
    public static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);
    /// <summary>
    /// The regions must not overlap for memcpy. memmove_s is the import for overlapping copies.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "memcpy", SetLastError = true)]
    public static extern unsafe void* memcpy(void* p0, void* p1, uint p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "malloc", SetLastError = true)]
    public static extern unsafe void* @new(uint p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "wcscpy", SetLastError = true)]
    public static extern unsafe char* wcscpy(char* p0, char* p1);
    /// <summary>
    /// p1 is the total capacity of p0 in characters, counting the text already in it. The appended
    /// text must fit together with one terminator.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "wcscat_s", SetLastError = true)]
    public static extern unsafe int wcscat_s(char* p0, uint p1, char* p2);
    /// <summary>
    /// The handle this returns is released with CloseHandle. A view obtained from it through
    /// MapViewOfFile is released separately with UnmapViewOfFile.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "CreateFileMappingW", SetLastError = true)]
    public static extern unsafe void* CreateFileMappingW(void* p0, _SECURITY_ATTRIBUTES* p1, uint p2, uint p3, uint p4, char* p5);
    /// <summary>
    /// The font this returns is a GDI object released with DeleteObject.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("gdi32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "CreateFontIndirectW", SetLastError = true)]
    public static extern unsafe HFONT__* CreateFontIndirectW(tagLOGFONTW* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "free", SetLastError = true)]
    public static extern unsafe void delete(void* p0);
    /// <summary>
    /// p3 is the radix, from 2 to 36, and p2 the buffer size in characters. The buffer must hold
    /// the digits, any minus sign and the terminator.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "_itow_s", SetLastError = true)]
    public static extern unsafe int _itow_s(int p0, char* p1, uint p2, int p3);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("gdi32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "DeleteObject", SetLastError = true)]
    public static extern unsafe int DeleteObject(void* p0);
    /// <summary>
    /// Writes left, top, right and bottom in that order, the same layout SecondScreenChanged reads
    /// as four ints.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "SetRect", SetLastError = true)]
    public static extern unsafe int SetRect(tagRECT* p0, int p1, int p2, int p3, int p4);
    /// <summary>
    /// Counts the characters before the terminator, not bytes. A byte size is twice this value plus
    /// two for the terminator.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "wcslen", SetLastError = true)]
    public static extern unsafe uint wcslen(char* p0);
    /// <summary>
    /// InitOSDSettings clears the spans at offsets 4 and 244 of the TOSDSettings record that this
    /// call and OSD_SetSettings take.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "OSD_GetSettings", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool OSD_GetSettings(TOSDSettings* p0, [MarshalAs(UnmanagedType.U1)] bool p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_SetVideoZoom", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VideoWindow_SetVideoZoom(int p0, int p1);
    /// <summary>
    /// OSD_AddWindow returns an untyped window pointer. OSD_SetWindowVisible, OSD_SetBitmap and
    /// this function take one, and OSDHideWindow hands such a pointer to managed code as a long.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "OSD_DeleteWindow", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool OSD_DeleteWindow(void* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Scanner_DestroyEnvironment", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Scanner_DestroyEnvironment(void* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_SetLetterBox", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VideoWindow_SetLetterBox(int p0, ChListFormat.ELetterBox.Values p1);
    /// <summary>
    /// Fills the same TDeviceID record type that Device_GetAttribute and the Scanner_ device calls
    /// take.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Engine_GetDeviceOfGraph", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Engine_GetDeviceOfGraph(int p0, ChListFormat.TDeviceID* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_MoveWindow", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool VideoWindow_MoveWindow(int p0, tagRECT* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "OSD_SetWindowVisible", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool OSD_SetWindowVisible(void* p0, [MarshalAs(UnmanagedType.U1)] bool p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_Set3DFormat", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VideoWindow_Set3DFormat(int p0, ChListFormat.E3DFormat.Values p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Record_IsRecording", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Record_IsRecording(int p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Scanner_StopProccessesBeforScanner", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Scanner_StopProccessesBeforScanner(ChListFormat.TDeviceID* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Record_Stop", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Record_Stop(int p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_GetVideoZoom", SetLastError = true)]
    public static extern int VideoWindow_GetVideoZoom(int p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "OSD_SetBitmap", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool OSD_SetBitmap(void* p0, int p1, int p2, byte* p3);
    /// <summary>
    /// Returns an untyped pointer. Scanner_ScanTrasponder, Scanner_Terminated and
    /// Scanner_DestroyEnvironment each take a pointer of that type as their first argument.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Scanner_CreateEnvironment", SetLastError = true)]
    public static extern unsafe void* Scanner_CreateEnvironment(TCreateScannerEnvironmentParams* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Record_Start", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Record_Start(int p0, char* p1);
    /// <summary>
    /// The TTransponderInfo4 argument is the record InitTransponderInfo prepares.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Scanner_ScanTrasponder", SetLastError = true)]
    public static extern unsafe int Scanner_ScanTrasponder(void* p0, TTransponderInfo4* p1, [MarshalAs(UnmanagedType.U1)] bool p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_CreateScreenShot", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool VideoWindow_CreateScreenShot(int p0, char* p1, int p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Playback_IsPaused", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Playback_IsPaused(int p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_SelectGraph", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VideoWindow_SelectGraph(int p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Record_GetCurrentDirectory", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Record_GetCurrentDirectory(char* p0, int p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_Create", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool VideoWindow_Create(TCreateVideoWindowParams* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_MultiChannelRendering", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VideoWindow_MultiChannelRendering([MarshalAs(UnmanagedType.U1)] bool p0);
    /// <summary>
    /// InitRecordSettings clears the spans at offsets 6009 and 6018 of TRecordSettings, which this
    /// call and Record_SetSettings take.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Record_GetSettings", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Record_GetSettings(TRecordSettings* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Record_SetCurrentDirectory", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Record_SetCurrentDirectory(char* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_Get3DFormat", SetLastError = true)]
    public static extern ChListFormat.E3DFormat.Values VideoWindow_Get3DFormat(int p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "OSD_SetSettings", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool OSD_SetSettings(TOSDSettings* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "OSD_GetMaxWindowCount", SetLastError = true)]
    public static extern int OSD_GetMaxWindowCount(int p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "OSD_AddWindow", SetLastError = true)]
    public static extern unsafe void* OSD_AddWindow(int p0, TCreateOSDWindowParams* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Scanner_PlayTimePmtParser_UpdateCurrentChannel", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool Scanner_PlayTimePmtParser_UpdateCurrentChannel(int p0);
    /// <summary>
    /// Takes the TDateTime by value. ConvertToEngineDateTimt produces one, with DateTime.MinValue
    /// stored as 0.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_GetIcon", SetLastError = true)]
    public static extern unsafe HBITMAP__* VideoWindow_GetIcon(int p0, TDateTime p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_GetLetterBox", SetLastError = true)]
    public static extern ChListFormat.ELetterBox.Values VideoWindow_GetLetterBox(int p0);
    /// <summary>
    /// InitRecordStatus clears the TTimeSpan at offset 0 of the TRecordStatus record filled here.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Record_GetStatus", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Record_GetStatus(int p0, TRecordStatus* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Record_SetSettings", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Record_SetSettings(TRecordSettings* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AV_GetChannelStatus", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool AV_GetChannelStatus(int p0, TMediaChannelStatus* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_CloseGraph", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VideoWindow_CloseGraph(int p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Scanner_RequestChannelList", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Scanner_RequestChannelList(ChListFormat.TDeviceID* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_SetVideoRatio", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VideoWindow_SetVideoRatio(int p0, ChListFormat.ERatio.Values p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "VideoWindow_GetVideoRatio", SetLastError = true)]
    public static extern ChListFormat.ERatio.Values VideoWindow_GetVideoRatio(int p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "Scanner_Terminated", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Scanner_Terminated(void* p0);
    /// <summary>
    /// p1 is the size of the buffer p2 in bytes. GetObject below forwards to this import unchanged.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("gdi32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "GetObjectW", SetLastError = true)]
    public static extern unsafe int GetObjectW(void* p0, int p1, void* p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "UnmapViewOfFile", SetLastError = true)]
    public static extern unsafe int UnmapViewOfFile(void* p0);
    /// <summary>
    /// The view must later be released with UnmapViewOfFile. Its handle argument comes from
    /// CreateFileMappingW.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "MapViewOfFile", SetLastError = true)]
    public static extern unsafe void* MapViewOfFile(void* p0, uint p1, uint p2, uint p3, uint p4);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "GetModuleVersion", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool GetModuleVersion(char* p0, int* p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "IProgScheduler_LeaveControl", SetLastError = true)]
    public static extern void IProgScheduler_LeaveControl();
    /// <summary>
    /// Its SRecordServiceStatus argument is the record InitRecordServiceStatus prepares. The
    /// TTimeSpan is passed by value in 100 ns ticks.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "IProgScheduler_TryTakeControl", SetLastError = true)]
    public static extern unsafe int IProgScheduler_TryTakeControl([MarshalAs(UnmanagedType.U1)] bool p0, ProgScheduler.SRecordServiceStatus* p1, int p2, TTimeSpan p3);
    /// <summary>
    /// Writes the new instance through the double pointer p1. The static m_pScheduler has the same
    /// pointer type, and IProgScheduler_DestroyInstance takes one.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "IProgScheduler_CreateInstance", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool IProgScheduler_CreateInstance(ProgScheduler.SCreateInstanceParams* p0, ProgScheduler.IProgScheduler** p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MeldaTraEngine.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "IProgScheduler_DestroyInstance", SetLastError = true)]
    public static extern unsafe void IProgScheduler_DestroyInstance(ProgScheduler.IProgScheduler* p0);

    // Native functions
    internal unsafe static char* wcsstr(char* _Str, char* _SubStr)
    {
        // The result points into _Str itself, not into a copy, so it stays valid only as long as
        // _Str does.
        return NativeWcsStr(_Str, _SubStr);
    }

    /// <summary>
    /// The result is whatever the target window procedure returns, for example the 1 or 0 that
    /// CommandWindowProc gives for message 74.
    /// </summary>
    internal unsafe static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, void* lParam)
    {
        return SendMessageW(hWnd, Msg, wParam, lParam);
    }

    /// <summary>
    /// TTimeSpan is treated as one 64-bit tick count at offset 0, and v is written over it. Every
    /// TimeSpan helper in this class reads and writes it the same way, so the struct's first 8
    /// bytes must be that count.
    /// </summary>
    internal unsafe static TTimeSpan* InitTimeSpan(TTimeSpan* timeSpan, long v)
    {
        *((long*)timeSpan) = v;
        return timeSpan;
    }

    /// <summary>
    /// The record Init helpers call this overload to give each span embedded in a record a defined
    /// value of 0.
    /// </summary>
    internal unsafe static TTimeSpan* InitTimeSpan(TTimeSpan* timeSpan)
    {
        *((long*)timeSpan) = 0L;
        return timeSpan;
    }

    /// <summary>
    /// No scaling is applied, so rt is stored as the tick count it already is: 10000000 stays
    /// 10000000.
    /// </summary>
    internal unsafe static TTimeSpan* TimeSpanFromRefTime(TTimeSpan* timeSpan, long rt)
    {
        InitTimeSpan(timeSpan, rt);
        return timeSpan;
    }

    /// <summary>
    /// Scales by 10000 ticks per millisecond, so 250 ms becomes 2500000. Above long.MaxValue /
    /// 10000, about 9.2e14 ms, the product wraps in the default unchecked context.
    /// </summary>
    internal unsafe static TTimeSpan* TimeSpanFromMilliseconds(TTimeSpan* timeSpan, long ms)
    {
        InitTimeSpan(timeSpan, ms * 10000L);
        return timeSpan;
    }

    /// <summary>
    /// Converts microseconds to 100 ns ticks, so 250 µs is stored as 2500.
    /// </summary>
    internal unsafe static TTimeSpan* TimeSpanFromMicroseconds(TTimeSpan* timeSpan, long us)
    {
        InitTimeSpan(timeSpan, us * 10L);
        return timeSpan;
    }

    /// <summary>
    /// Divides the ticks by 10000 and truncates toward zero: 15999 ticks gives 1 and -15999 gives
    /// -1. The int cast wraps for spans above int.MaxValue ms, about 24.8 days.
    /// </summary>
    internal unsafe static int TimeSpanGetMilliseconds(TTimeSpan* timeSpan)
    {
        return (int)((*((long*)timeSpan)) / 10000L);
    }

    /// <summary>
    /// Compares the raw tick counts and returns true when they are equal.
    /// </summary>
    internal unsafe static bool TimeSpanLessOrEqual(TTimeSpan* timeSpan, TTimeSpan* other)
    {
        return *((long*)timeSpan) <= *((long*)other);
    }

    /// <summary>
    /// Both operands are read before sum is written, so sum may be the same pointer as either
    /// input. For 3000 and 500 ticks, sum holds 3500. The addition wraps on overflow in an
    /// unchecked context.
    /// </summary>
    internal unsafe static TTimeSpan* TimeSpanAdd(TTimeSpan* timeSpan, TTimeSpan* sum, TTimeSpan* other)
    {
        InitTimeSpan(sum, (*((long*)timeSpan)) + (*((long*)other)));
        return sum;
    }

    /// <summary>
    /// TDateTime is also handled as a single 64-bit value. ConvertToEngineDateTimt stores UTC file
    /// times in it, and 0 marks the empty time.
    /// </summary>
    internal unsafe static TDateTime* InitDateTime(TDateTime* dateTime, long v)
    {
        *((long*)dateTime) = v;
        return dateTime;
    }

    /// <summary>
    /// Zero is the value that DateTimeIsEmpty and GetLocalTimeFromEngineFormat treat as no time.
    /// </summary>
    internal unsafe static TDateTime* InitDateTime(TDateTime* dateTime)
    {
        *((long*)dateTime) = 0L;
        return dateTime;
    }

    /// <summary>
    /// Performs the same store as InitDateTime with a value. ConvertToEngineDateTimt uses this name
    /// for the conversion.
    /// </summary>
    internal unsafe static TDateTime* DateTimeFromValue(TDateTime* dateTime, long v)
    {
        InitDateTime(dateTime, v);
        return dateTime;
    }

    internal unsafe static long DateTimeGetValue(TDateTime* dateTime)
    {
        return *((long*)dateTime);
    }

    /// <summary>
    /// True only for the exact value 0; any other value, including a negative one, counts as set.
    /// </summary>
    internal unsafe static bool DateTimeIsEmpty(TDateTime* dateTime)
    {
        return *((long*)dateTime) == 0L;
    }

    /// <summary>
    /// Copies the 64-bit value. dateTime and other may point to the same record.
    /// </summary>
    internal unsafe static TDateTime* DateTimeAssign(TDateTime* dateTime, TDateTime* other)
    {
        *((long*)dateTime) = *((long*)other);
        return dateTime;
    }

    /// <summary>
    /// Prepares one 1926-byte TChannel, the same size every channel array in this class uses as its
    /// stride.
    /// </summary>
    internal unsafe static TChannel* InitChannel(TChannel* channel)
    {
        // The whole record is zeroed first, so only the stores below are non-zero. The first short
        // then holds the record size, 1926. Fixed defaults follow: 100 at bytes 845 and 846, 255
        // at byte 851, an int of -1 at 837 spanning bytes 837 to 840, and -1 at byte 831.
        memset(channel, 0, 1926);
        *((short*)channel) = 1926;
        *((sbyte*)channel + 845) = 100;
        *((sbyte*)channel + 846) = 100;
        *((sbyte*)channel + 851) = unchecked((sbyte)255);
        *(int*)((byte*)channel + 837) = -1;
        *((sbyte*)channel + 831) = -1;
        return channel;
    }

    /// <summary>
    /// Unlike InitChannel, this helper does not clear the whole record. It writes only the listed
    /// fields, all 0 except the int at offset 278, which gets -1, so every other byte keeps its
    /// previous content. The long at offset 5 and the int at 269 are unaligned, so the layout is
    /// packed.
    /// </summary>
    internal unsafe static TTransponderInfo4* InitTransponderInfo(TTransponderInfo4* info)
    {
        *(int*)((byte*)info + 269) = 0;
        *(int*)((byte*)info + 273) = 0;
        *((sbyte*)info + 277) = 0;
        *(int*)((byte*)info + 278) = -1;
        *(short*)((byte*)info + 13) = 0;
        *(long*)((byte*)info + 5) = 0L;
        *((int*)info) = 0;
        *((sbyte*)info + 4) = 0;
        *(int*)((byte*)info + 282) = 0;
        *((sbyte*)info + 286) = 0;
        *(int*)((byte*)info + 1310) = 0;
        *(int*)((byte*)info + 1314) = 0;
        *((sbyte*)info + 1318) = 0;
        return info;
    }

    internal unsafe static TDateTime* ConvertToEngineDateTimt(TDateTime* engineTime, DateTime dt)
    {
        // DateTime.MinValue maps to 0, the empty engine time. Any other value becomes a UTC file
        // time in 100 ns ticks since 1601: a Local value is converted to UTC first, an Unspecified
        // one is taken as UTC, and a date before 1601 UTC throws ArgumentOutOfRangeException.
        long num = (dt == DateTime.MinValue ? 0L : dt.ToFileTimeUtc());
        DateTimeFromValue(engineTime, num);
        return engineTime;
    }

    internal unsafe static TOptions2* InitOptions(TOptions2* options)
    {
        InitTimeSpan((TTimeSpan*)((byte*)options + 5));
        return options;
    }

    internal unsafe static SPatParserSidListParams* InitPatParserSidListParams(SPatParserSidListParams* parameters)
    {
        // The channel sits at offset 13, after the device ID that PatParserSidListReceive reads
        // from offset 0. Only the channel is initialized here.
        InitChannel((TChannel*)((byte*)parameters + 13));
        return parameters;
    }

    internal unsafe static SUsalsSettings* InitUsalsSettings(SUsalsSettings* settings)
    {
        InitTimeSpan((TTimeSpan*)((byte*)settings + 24));
        return settings;
    }

    internal unsafe static SRemoteControlSettings* InitRemoteControlSettings(SRemoteControlSettings* settings)
    {
        // The two spans are 8 bytes apart, at 608 and 616, so they lie next to each other in the
        // record.
        InitTimeSpan((TTimeSpan*)((byte*)settings + 608));
        InitTimeSpan((TTimeSpan*)((byte*)settings + 616));
        return settings;
    }

    internal unsafe static TAVSettings* InitAVSettings(TAVSettings* settings)
    {
        // The spans at 3153 and 3169 are 16 bytes apart and neither is 8-byte aligned, so the
        // record is packed.
        InitTimeSpan((TTimeSpan*)((byte*)settings + 3153));
        InitTimeSpan((TTimeSpan*)((byte*)settings + 3169));
        return settings;
    }

    internal unsafe static TBuffersStatus.TTransponder.TOpenChannel* InitOpenChannel(TBuffersStatus.TTransponder.TOpenChannel* openChannel)
    {
        InitDateTime((TDateTime*)((byte*)openChannel + 12));
        return openChannel;
    }

    internal unsafe static TTimeShiftStatus* InitTimeShiftStatus(TTimeShiftStatus* status)
    {
        // Clears five consecutive 8-byte TDateTime values at offsets 0, 8, 16, 24 and 32, so every
        // time in the status reads as empty until the engine fills it.
        InitDateTime((TDateTime*)status);
        InitDateTime((TDateTime*)((byte*)status + 8));
        InitDateTime((TDateTime*)((byte*)status + 16));
        InitDateTime((TDateTime*)((byte*)status + 24));
        InitDateTime((TDateTime*)((byte*)status + 32));
        return status;
    }

    internal unsafe static void RecordStatusUpdate(CFromEngineBackApi* backApi, int id, bool is_recoding)
    {
        // Runs only when OnRecordStatusUpdate has a handler. The argument array holds a new CGraph
        // for the id, then the recording flag, and is passed with SyncController_BeginInvoke.
        object[] val = null;
        if (Engine.OnRecordStatusUpdate != null)
        {
            val = new object[2];
            val[0] = new CGraph(id);
            val[1] = is_recoding;
            Engine.m_pSyncControl.SyncController_BeginInvoke(Engine.OnRecordStatusUpdate, val);
        }
    }

    internal unsafe static void FilePlaybackStarted(CFromEngineBackApi* backApi, int id, char* fname)
    {
        // Reuses the OnAfterChannelChange event with the four-slot shape that AfterChannelChange
        // builds. Slot 1 holds no channel, slot 2 holds the file name, and slot 3 holds true where
        // AfterChannelChange passes false. new string copies the native characters, so the handler
        // keeps no reference to the engine's buffer.
        object[] val = null;
        if (Engine.OnAfterChannelChange != null)
        {
            val = new object[4];
            val[0] = new CGraph(id);
            val[1] = null;
            val[2] = new string(fname);
            val[3] = true;
            Engine.m_pSyncControl.SyncController_Invoke(Engine.OnAfterChannelChange, val);
        }
    }

    internal unsafe static void FilePlaybackFinish(CFromEngineBackApi* backApi, int id)
    {
        // Raised through SyncController_Invoke with a single CGraph built from the engine's graph
        // id.
        object[] val = null;
        if (Engine.OnFilePlaybackFinish != null)
        {
            val = new object[1];
            val[0] = new CGraph(id);
            Engine.m_pSyncControl.SyncController_Invoke(Engine.OnFilePlaybackFinish, val);
        }
    }

    internal unsafe static void AfterChannelChange(CFromEngineBackApi* backApi, int id, TChannel* channel)
    {
        // Fills the same four slots as FilePlaybackStarted, but with the channel in slot 1, no
        // file name and false in slot 3.
        object[] val = null;
        if (Engine.OnAfterChannelChange != null)
        {
            val = new object[4];
            val[0] = new CGraph(id);
            // A null channel pointer is passed on as null instead of being wrapped. Otherwise a
            // Channel is built over the engine's record.
            val[1] = ((channel == null) ? null : new Channel((void*)channel));
            val[2] = null;
            val[3] = false;
            Engine.m_pSyncControl.SyncController_Invoke(Engine.OnAfterChannelChange, val);
        }
    }

    internal unsafe static void AfterChangeCurrentGraph(CFromEngineBackApi* backApi, int id)
    {
        // Passes a single CGraph for the id through SyncController_Invoke; AfterRenderInit below
        // follows the same pattern.
        object[] val = null;
        if (Engine.OnAfterChangeCurrentGraph != null)
        {
            val = new object[1];
            val[0] = new CGraph(id);
            Engine.m_pSyncControl.SyncController_Invoke(Engine.OnAfterChangeCurrentGraph, val);
        }
    }

    internal unsafe static void AfterRenderInit(CFromEngineBackApi* backApi, int id)
    {
        object[] val = null;
        if (Engine.OnAfterRenderInit != null)
        {
            val = new object[1];
            val[0] = new CGraph(id);
            Engine.m_pSyncControl.SyncController_Invoke(Engine.OnAfterRenderInit, val);
        }
    }

    internal unsafe static void UpdateMuteAndVolume(CFromEngineBackApi* backApi, int volume, bool mute)
    {
        object[] val = null;
        if (Engine.OnUpdateMuteAndVolume != null)
        {
            val = new object[2];
            val[0] = null;
            val[1] = null;
            Engine.m_pSyncControl.SyncController_BeginInvoke(Engine.OnUpdateMuteAndVolume, val);
        }
    }

    internal unsafe static bool SendRemoteControlKey(CFromEngineBackApi* backApi, char* key)
    {
        // GetActionListInfo is called once for the null test and again for the send. The result is
        // false when it yields null, otherwise whatever SendRemoteControlKey reports for the key
        // copied from the native string.
        bool result;
        if (Engine.GetActionListInfo() != null)
            result = Engine.GetActionListInfo().SendRemoteControlKey(new string(key));
        else
            result = false;
        return result;
    }

    internal unsafe static bool ChannelChange(CFromEngineBackApi* backApi, ChListFormat.TChannelIdEx* id)
    {
        // The handler is called directly on the thread that entered this callback, not through
        // m_pSyncControl, and its bool goes back to the engine. Without a handler the answer is
        // false.
        bool flag;
        if (Engine.OnChannelChange != null)
        {
            ChannelID channelID = new ChannelID((void*)id);
            flag = Engine.OnChannelChange(channelID);
        }
        else
            flag = false;
        return flag;
    }

    internal unsafe static int FillChannelList(CFromEngineBackApi* backApi, ArrayList list, TChannel* result_list)
    {
        int v;
        // Works in two modes. With a null result_list it returns list.Count, so a first call can
        // learn the count. With a buffer it writes each Channel through ToEngineFormat, which
        // needs room for Count × 1926 bytes. A null list gives 0 in both modes. For 3 channels
        // both calls return 3 and the buffer needs 5778 bytes. Any element that is not a Channel
        // throws InvalidCastException.
        int result = 0;
        if (list == null)
            result = 0;
        else if (result_list == null)
            result = list.Count;
        else
        {
            for (v = 0; v < list.Count; v++)
            {
                ((Channel)list[v]).ToEngineFormat((void*)result_list);
                // Moves to the next record, so item v starts at byte v × 1926 of the buffer.
                result_list = (TChannel*)((byte*)result_list + 1926);
            }
            result = list.Count;
        }
        return result;
    }

    internal unsafe static int GetAllChannels(CFromEngineBackApi* backApi, TChannel* result_list)
    {
        // The four list getters differ only in the ESubListType passed to OnGetChannelList. Each
        // returns 0 without a handler and leaves a null list from the handler to FillChannelList,
        // which returns 0 for it.
        int num;
        if (Engine.OnGetChannelList == null)
            num = 0;
        else
            num = FillChannelList(backApi, Engine.OnGetChannelList(ESubListType.All), result_list);
        return num;
    }

    internal unsafe static int GetRadioAndTVChannels(CFromEngineBackApi* backApi, TChannel* result_list)
    {
        int num;
        if (Engine.OnGetChannelList == null)
            num = 0;
        else
            num = FillChannelList(backApi, Engine.OnGetChannelList(ESubListType.RadioAndTV), result_list);
        return num;
    }

    internal unsafe static int GetTransponderChannels(CFromEngineBackApi* backApi, TChannel* result_list)
    {
        int num;
        if (Engine.OnGetChannelList == null)
            num = 0;
        else
            num = FillChannelList(backApi, Engine.OnGetChannelList(ESubListType.Transponder), result_list);
        return num;
    }

    internal unsafe static int GetCurrentChannelList(CFromEngineBackApi* backApi, TChannel* result_list)
    {
        if (Engine.OnGetChannelList == null)
            return 0;
        // Uses the same FillChannelList rules as the three getters above, with CurrentChannelList
        // as the sublist.
        return FillChannelList(backApi, Engine.OnGetChannelList(ESubListType.CurrentChannelList), result_list);
    }

    internal unsafe static void ReceiveChannelList(CFromEngineBackApi* backApi, TChannel* ch_list, int count)
    {
        Channel channel = null;
        List<Channel> list = null;
        list = new List<Channel>();
        // Walks count records of 1926 bytes each. The list is built even when no handler is
        // attached, and a count of 0 or less gives an empty list.
        for (int i = 0; i < count; i++)
        {
            byte* item = (byte*)ch_list + i * 1926;
            channel = new Channel((void*)item);
            // Passes the ushort at offset 8 and then the one at offset 6 to SetFromChannel.
            // PatReceiveScannedChannels reads the same two fields in the same order.
            channel.m_ID.SetFromChannel(channel, *(ushort*)(item + 8), *(ushort*)(item + 6));
            list.Add(channel);
        }
        if (Engine.OnReceiveChannelList != null)
            Engine.OnReceiveChannelList(list);
    }

    internal unsafe static void CIUpdateMenu(CFromEngineBackApi* backApi, SCIMenu* menu)
    {
        // The CIMenu wrapper is built over the engine's record and handed to the handler directly,
        // without m_pSyncControl.
        if (CI.OnUpdateMenu != null)
            CI.OnUpdateMenu(new CIMenu(menu));
    }

    internal unsafe static void CIStatusText(CFromEngineBackApi* backApi, SCISatus* st)
    {
        if (CI.OnStatusText != null)
        {
            ECamSlotStatus status = ECamSlotStatus.Unknow;
            // The int at offset 24 selects the slot status: 0 gives Empty, 1 Inserted and 2 OK,
            // while 3 and any other value leave Unknow.
            switch (*(int*)((byte*)st + 24))
            {
            case 0:
            {
                status = ECamSlotStatus.Empty;
                break;
            }
            case 1:
            {
                status = ECamSlotStatus.Inserted;
                break;
            }
            case 2:
            {
                status = ECamSlotStatus.OK;
                break;
            }
            case 3:
            {
                status = ECamSlotStatus.Unknow;
                break;
            }
            }
            // Passes the int at offset 20, the mapped status and the wide text that starts at
            // offset 28, read up to its terminator.
            CI.OnStatusText(*(int*)((byte*)st + 20), status, new string((char*)((byte*)st + 28)));
        }
    }

    internal unsafe static void CIRequestInput(CFromEngineBackApi* backApi, SCIInputRequest* st)
    {
        // Passes the int at offset 20, a flag from the byte at 28 that is true for any non-zero
        // value, and the int at 24, in that order.
        if (CI.OnRequestInput != null)
            CI.OnRequestInput(*(int*)((byte*)st + 20), *((byte*)st + 28) != 0, *(int*)((byte*)st + 24));
    }

    internal unsafe static void PmtParserChannelUpdate(CFromEngineBackApi* backApi, SPmtParserUpdateChannelParams* parameters)
    {
        if (Engine.OnPlayTimePmtParserChannelUpdate != null)
        {
            // The record holds the graph id at offset 0 and a 1926-byte channel from 4 to 1929, so
            // the flag byte is at 1930 and the channel ID starts at 1931.
            ChannelID channelID = new ChannelID((void*)((byte*)parameters + 1931));
            Engine.OnPlayTimePmtParserChannelUpdate(new CGraph(*(int*)parameters), new Channel((void*)((byte*)parameters + 4)), *((byte*)parameters + 1930) != 0, channelID);
        }
    }

    internal unsafe static void PatParserSidListReceive(CFromEngineBackApi* backApi, SPatParserSidListParams* parameters)
    {
        if (Engine.OnPatParserSidListReceive != null)
        {
            Dictionary<int, int> dictionary = new Dictionary<int, int>();
            // The count at offset 1940 drives two parallel int arrays: keys from 1944 and values
            // from 2968, 4 bytes per entry. The arrays start 1024 bytes apart, room for 256 keys.
            // A repeated key makes Dictionary.Add throw ArgumentException.
            for (int i = 0; i < *(int*)((byte*)parameters + 1940); i++)
                dictionary.Add(*(int*)((byte*)parameters + 1944 + i * 4), *(int*)((byte*)parameters + 2968 + i * 4));
            // The device ID is read from offset 0 and the channel from offset 13. The channel ends
            // at byte 1938, just before the count at 1940.
            DeviceID deviceID = new DeviceID((void*)parameters);
            Engine.OnPatParserSidListReceive(deviceID, new Channel((void*)((byte*)parameters + 13)), dictionary);
        }
    }

    internal unsafe static void PatReceiveScannedChannels(CFromEngineBackApi* backApi, TChannel* channels, int count)
    {
        Channel channel = null;
        List<Channel> list = null;
        // Unlike ReceiveChannelList, the list is built only when a handler is attached. Records
        // are read with the same 1926-byte stride.
        if (Engine.OnPatReceiveScannedChannels != null)
        {
            list = new List<Channel>();
            for (int i = 0; i < count; i++)
            {
                byte* item = (byte*)channels + i * 1926;
                channel = new Channel((void*)item);
                channel.m_ID.SetFromChannel(channel, *(ushort*)(item + 8), *(ushort*)(item + 6));
                list.Add(channel);
            }
            Engine.OnPatReceiveScannedChannels(list);
        }
    }

    internal unsafe static void UpdateTunerState(CFromEngineBackApi* backApi, TDeviceTunerState* sr_state)
    {
        // Nothing is raised when TunerStateFromEngine rejects the record or no handler is
        // attached. The device ID comes from offset 36 of the same record.
        CSignalInfo cSignalInfo = TunerStateFromEngine(sr_state);
        if (cSignalInfo != null && Engine.OnUpdateTunerState != null)
        {
            DeviceID deviceID = new DeviceID((void*)((byte*)sr_state + 36));
            Engine.OnUpdateTunerState(deviceID, cSignalInfo);
        }
    }

    /// <summary>
    /// Decodes a tuner state record; null when the record is too small.
    /// </summary>
    internal unsafe static CSignalInfo TunerStateFromEngine(TDeviceTunerState* sr_state)
    {
        CSignalInfo cSignalInfo = null;
        // The leading int is compared as unsigned against 72, and no field is read unless it
        // passes.
        if ((uint)(*(int*)sr_state) >= 72)
        {
            cSignalInfo = new CSignalInfo();
            // Locked comes from byte 9 and present from byte 8, each true for any non-zero value.
            cSignalInfo.m_bSignalLocked = *((byte*)sr_state + 9) != 0;
            cSignalInfo.m_bSignalPresent = *((byte*)sr_state + 8) != 0;
            cSignalInfo.m_Quality = *(int*)((byte*)sr_state + 20);
            cSignalInfo.m_LevelPercent = *(int*)((byte*)sr_state + 12);
            cSignalInfo.m_LevelMDecibel = *(int*)((byte*)sr_state + 16);
            // Bit value 16 of the flags int at offset 4 marks the millidecibel level as valid. For
            // flags 0x13, 0x13 & 16 = 16, so the level counts as present.
            cSignalInfo.m_bLevelMDecibelPresent = (*(int*)((byte*)sr_state + 4) & 16) != 0;
            // The int at offset 32 is cast straight to the enum, so a value outside its members
            // passes through unchanged.
            cSignalInfo.m_NetworkStatus = (CSignalInfo.ENetworkConnectionStatus)(*(int*)((byte*)sr_state + 32));
            cSignalInfo.m_TrafficCounter = *(long*)((byte*)sr_state + 24);
            // Dropped traffic is set to 0 in every decoded record.
            cSignalInfo.m_DroppedTraffic = 0L;
            cSignalInfo.m_bErrorMessagePresent = *((byte*)sr_state + 64) != 0;
        }
        return cSignalInfo;
    }

    internal unsafe static void SendM3uSubList(CFromEngineBackApi* backApi, char* list)
    {
        // The native wide string is copied into a managed string, and the handler is called
        // directly. M3uSubListNextItem below works the same way.
        if (Engine.OnSendM3uSubList != null)
            Engine.OnSendM3uSubList(new string(list));
    }

    internal unsafe static void M3uSubListNextItem(CFromEngineBackApi* backApi, char* list)
    {
        if (Engine.OnM3uSubListNextItem != null)
            Engine.OnM3uSubListNextItem(new string(list));
    }

    internal unsafe static void TeletextPageUpdated(CFromEngineBackApi* backApi, int page, int subpage, int count)
    {
        // The three ints pass through unchanged, and the handler runs directly on the calling
        // thread.
        if (Teletext.OnPageUpdated != null)
            Teletext.OnPageUpdated(page, subpage, count);
    }

    internal unsafe static void EngineRestart(CFromEngineBackApi* backApi)
    {
        // This event and the lost-connection event below also require m_pSyncControl to exist, so
        // a callback that arrives before it is set raises nothing. Both pass an empty argument
        // array.
        if (Engine.OnEngineRestart != null && Engine.m_pSyncControl != null)
            Engine.m_pSyncControl.SyncController_Invoke(Engine.OnEngineRestart, new object[0]);
    }

    internal unsafe static void EngineLostConnection(CFromEngineBackApi* backApi)
    {
        if (Engine.OnEngineLostConnection != null && Engine.m_pSyncControl != null)
            Engine.m_pSyncControl.SyncController_Invoke(Engine.OnEngineLostConnection, new object[0]);
    }

    internal unsafe static void ScannerEvent(CFromEngineBackApi* backApi, void* from, bool after_lock)
    {
        object[] val = null;
        // Only the after_lock flag reaches the handler; the from pointer is not passed on.
        if (Engine.OnScannerEvent != null && Engine.m_pSyncControl != null)
        {
            val = new object[1];
            val[0] = after_lock;
            Engine.m_pSyncControl.SyncController_Invoke(Engine.OnScannerEvent, val);
        }
    }

    internal unsafe static void MosaicImageReceive(CFromEngineBackApi* backApi, SMosaicImage* mr)
    {
        if (Engine.OnMosaicImageReceive != null)
        {
            // The bitmap handle is read pointer-sized. A zero handle gives a null bitmap, and
            // the result code at offset 0 is still passed on.
            IntPtr hbitmap = *(IntPtr*)((byte*)mr + 36);
            // Image.FromHbitmap creates a new Bitmap from the handle and does not take ownership
            // of it, so the handle is not released here.
            Bitmap bitmap = ((hbitmap == IntPtr.Zero) ? null : Image.FromHbitmap(hbitmap));
            // The channel ID starts at offset 4, after the result int. The result code is cast to
            // Mosaic.EResult and passed on even when no bitmap is present.
            ChannelID channelID = new ChannelID((void*)((byte*)mr + 4));
            Engine.OnMosaicImageReceive((Mosaic.EResult)(*(int*)mr), channelID, bitmap);
        }
    }

    internal unsafe static void TimeShiftOverfill(CFromEngineBackApi* backApi, int id)
    {
        object[] val = null;
        // Like the other queued events, it also needs m_pSyncControl and passes a single CGraph.
        if (Engine.OnTimeShiftOverfill != null && Engine.m_pSyncControl != null)
        {
            val = new object[1];
            val[0] = new CGraph(id);
            Engine.m_pSyncControl.SyncController_BeginInvoke(Engine.OnTimeShiftOverfill, val);
        }
    }

    internal unsafe static void SecondScreenChanged(CFromEngineBackApi* backApi, int id, tagRECT* rect)
    {
        object[] val = null;
        if (Engine.OnSecondScreenChanged != null && Engine.m_pSyncControl != null)
        {
            val = new object[2];
            val[0] = new CGraph(id);
            val[1] = Rectangle.Empty;
            // A rectangle is passed only when the pointer is non-null and both width and height
            // are positive, reading the tagRECT as left, top, right, bottom. Left 0, top 0, right
            // 1920 and bottom 1080 give a 1920 by 1080 rectangle at the origin, while right equal
            // to left leaves Rectangle.Empty.
            if (rect != null && ((int*)rect)[2] > *(int*)rect && ((int*)rect)[3] > ((int*)rect)[1])
            {
                Rectangle rectangle = Rectangle.FromLTRB(((int*)rect)[0], ((int*)rect)[1], ((int*)rect)[2], ((int*)rect)[3]);
                val[1] = rectangle;
            }
            Engine.m_pSyncControl.SyncController_BeginInvoke(Engine.OnSecondScreenChanged, val);
        }
    }

    /// <summary>
    /// The window pointer is passed on as the long id that COSD.CreateWindow returned.
    /// </summary>
    internal unsafe static void OSDHideWindow(CFromEngineBackApi* backApi, int id, void* wnd)
    {
        object[] val = null;
        if (COSD.OnHideWindow != null && Engine.m_pSyncControl != null)
        {
            val = new object[2];
            val[0] = new CGraph(id);
            // Casting the pointer to long keeps its full width, so nothing is truncated in a
            // 64-bit process.
            val[1] = (long)wnd;
            Engine.m_pSyncControl.SyncController_BeginInvoke(COSD.OnHideWindow, val);
        }
    }

    /// <summary>
    /// Every event received is counted, with or without a callback. The TID and NID are those of
    /// the event's channel ID.
    /// </summary>
    internal unsafe static void EpgEventReceive(CFromEngineBackApi* backApi, SEpgEvent* ev, bool from_eit, bool is_clip)
    {
        EPGStreamManager.NewEpgEventParams id;
        EPGStreamManager.TotalReceivedCounter++;
        if (EPGStreamManager.OnEpgRecordUpdate != null)
        {
            id = new EPGStreamManager.NewEpgEventParams();
            // The ChannelID is built over the address of the event's own m_ChannelID field. TID
            // and NID are then copied from that wrapper, not read from the record again.
            id.ChannelID = new ChannelID((void*)&ev->m_ChannelID);
            id.TID = id.ChannelID.m_TID;
            id.NID_SourceID = id.ChannelID.m_NID;
            id.FromEIT = from_eit;
            id.IsClip = is_clip;
            EPGStreamManager.OnEpgRecordUpdate(id, EPGStreamManager.EpgFromEngine(ev));
        }
    }

    /// <summary>
    /// The delay comes as a TTimeSpan value: 100 ns ticks.
    /// </summary>
    internal unsafe static void RequestPositionerDelay(CFromEngineBackApi* backApi, long delay)
    {
        object[] val = null;
        if (Engine.OnRequestPositionerDelay != null && Engine.m_pSyncControl != null)
        {
            val = new object[1];
            // FromTicks keeps the 100 ns unit, so a delay of 5000000 becomes half a second.
            val[0] = System.TimeSpan.FromTicks(delay);
            Engine.m_pSyncControl.SyncController_Invoke(Engine.OnRequestPositionerDelay, val);
        }
    }

    /// <summary>
    /// The fields the application filled go back to the engine in its record, whatever the
    /// answer. Returns false when no handler is attached.
    /// </summary>
    internal unsafe static bool RequestLcdInfo(CFromEngineBackApi* backApi, int id, SLcdInfo* lcd)
    {
        bool result = false;
        LcdSomeFields fields = null;
        if (Engine.OnRequstLcdInfo != null)
        {
            fields = new LcdSomeFields();
            result = Engine.OnRequstLcdInfo(new CGraph(id), fields);
            SafeNativeMethods.ECopy(lcd->m_Text, fields.m_Text);
            // A DateTime.MinValue time is stored as 0, the empty engine time. Any other time
            // becomes a UTC file time under the ConvertToEngineDateTimt rules.
            ConvertToEngineDateTimt(&lcd->m_UtcTime, fields.m_UtcTime);
            // The duration ticks are copied unchanged, because both System.TimeSpan and TTimeSpan
            // count 100 ns.
            InitTimeSpan(&lcd->m_Duration, fields.m_Duration.Ticks);
        }
        return result;
    }

    internal unsafe static TSetChannelParams* InitSetChannelParams(TSetChannelParams* parameters)
    {
        // The channel starts at offset 0, so the first 1926 bytes of the params record form a
        // complete TChannel.
        InitChannel((TChannel*)parameters);
        return parameters;
    }

    internal unsafe static TSetTransponderParams* InitSetTransponderParams(TSetTransponderParams* parameters)
    {
        // Initializes the transponder part from offset 0, whose last field set is the byte at
        // 1318. It then clears spans at 1376 and 1384 and writes a channel at 1392, which ends at
        // byte 3317.
        InitTransponderInfo((TTransponderInfo4*)parameters);
        InitTimeSpan((TTimeSpan*)((byte*)parameters + 1376));
        InitTimeSpan((TTimeSpan*)((byte*)parameters + 1384));
        InitChannel((TChannel*)((byte*)parameters + 1392));
        return parameters;
    }

    internal unsafe static int EnumNonPopupWindowProc(HWND__* hwnd, int lParam)
    {
        // Reads the window value at index -16 and returns 1 when its top bit, 0x80000000, is clear
        // and 0 when it is set. lParam is not used.
        return (((GetWindowLongW(hwnd, -16) & 0x80000000U) == 0) ? 1 : 0);
    }

    internal unsafe static int CommandWindowProc(HWND__* hwnd, uint uMsg, uint wParam, void* lParam)
    {
        int result = 0;
        string text = null;
        // For message 12, lParam is read as a null-terminated wide string, passed to
        // ParseCommandLine with true, and the procedure returns 1.
        if (uMsg == 12)
        {
            char* param = (char*)lParam;
            CMeldaTraCommandWindow.ParseCommandLine(new string(param), true);
            result = 1;
        }
        else if (uMsg == 74)
        {
            // For message 74, lParam is read as a COPYDATASTRUCT whose data is taken as a
            // null-terminated wide string. The reply is 1 only when that text equals this
            // executable's path after ToLower on both sides, so a path that differs only in letter
            // case still gives 1. Every other message goes to DefWindowProcW.
            tagCOPYDATASTRUCT* ptr = (tagCOPYDATASTRUCT*)lParam;
            text = new string((char*)ptr->lpData);
            int num = ((System.Windows.Forms.Application.ExecutablePath.ToLower() != text.ToLower()) ? 0 : 1);
            result = num;
        }
        else
            result = DefWindowProcW(hwnd, uMsg, wParam, lParam);
        return result;
    }

    internal unsafe static int GetObject(void* h, int c, void* pv)
    {
        // Forwards to GetObjectW unchanged, so the byte-size rules of that import apply.
        return GetObjectW(h, c, pv);
    }

    internal unsafe static TRecordStatus* InitRecordStatus(TRecordStatus* status)
    {
        // The span sits at offset 0, so the first 8 bytes of the record are the tick count.
        InitTimeSpan((TTimeSpan*)status);
        return status;
    }

    internal unsafe static TRecordSettings* InitRecordSettings(TRecordSettings* settings)
    {
        // The spans at 6009 and 6018 leave one byte between them, so the record layout is packed.
        InitTimeSpan((TTimeSpan*)((byte*)settings + 6009));
        InitTimeSpan((TTimeSpan*)((byte*)settings + 6018));
        return settings;
    }

    internal unsafe static TOSDSettings* InitOSDSettings(TOSDSettings* settings)
    {
        // Clears the spans at offsets 4 and 244, 240 bytes apart.
        InitTimeSpan((TTimeSpan*)((byte*)settings + 4));
        InitTimeSpan((TTimeSpan*)((byte*)settings + 244));
        return settings;
    }

    internal unsafe static ChListFormat.TChannelIdEx* InitChannelIdEx(ChListFormat.TChannelIdEx* id)
    {
        // Writes nothing and returns id as given. InitSchedulerItem and InitTimeInterval call it
        // for their channel ID parts.
        return id;
    }

    /// <summary>
    /// The scheduler instance; List.Done releases it.
    /// </summary>
    internal static unsafe ProgScheduler.IProgScheduler* m_pScheduler = null;

    /// <summary>
    /// 0 is the empty time and gives DateTime.MinValue; other values are file times, returned
    /// in local time.
    /// </summary>
    internal unsafe static DateTime GetLocalTimeFromEngineFormat(TDateTime dateTime)
    {
        long v = DateTimeGetValue(&dateTime);
        // FromFileTime converts the file time to local time, so 0 is handled separately: otherwise
        // it would give the file-time epoch shifted into local time. A negative value makes
        // FromFileTime throw ArgumentOutOfRangeException.
        return v == 0 ? DateTime.MinValue : DateTime.FromFileTime(v);
    }

    internal unsafe static long TimeSpanGetValue(TTimeSpan* timeSpan)
    {
        return *((long*)timeSpan);
    }

    internal unsafe static bool SchedulerDoCommand(Win.Scheduler.CBackApiHalpper* helper, int ItemID, ProgScheduler.ECommand.Values cmd, char* param)
    {
        object[] val = null;
        bool result = false;
        // Returns true as soon as SyncController_BeginInvoke returns, and false without a handler.
        // The command value is cast straight to Win.Scheduler.ECommand, so both enums must use the
        // same numbers.
        if (Win.Scheduler.List.OnDoCommand != null)
        {
            val = new object[3];
            val[0] = ItemID;
            val[1] = (Win.Scheduler.ECommand)cmd;
            val[2] = new string(param);
            Engine.m_pSyncControl.SyncController_BeginInvoke(Win.Scheduler.List.OnDoCommand, val);
            result = true;
        }
        else
            result = false;
        return result;
    }

    internal unsafe static bool SchedulerDoReminder(Win.Scheduler.CBackApiHalpper* helper, int ItemID, ProgScheduler.SReminderParams* parameters)
    {
        object[] val = null;
        bool result = false;
        Win.Scheduler.SReminderParams sReminderParams = null;
        // Reads the channel ID at offset 0, the wide text from offset 32, the start time at 4032
        // and the duration at 4040.
        if (Win.Scheduler.List.OnDoRemainder != null)
        {
            // Any exception while decoding the record or queueing the handler becomes a false
            // result instead of reaching the native caller.
            try
            {
                sReminderParams = new Win.Scheduler.SReminderParams();
                sReminderParams.m_ChannelID = new ChannelID((void*)parameters);
                sReminderParams.m_Text = new string((char*)((byte*)parameters + 32));
                // Goes through GetLocalTimeFromEngineFormat, so 0 gives DateTime.MinValue and any
                // other value a local-time DateTime.
                sReminderParams.m_UtcStartTime = GetLocalTimeFromEngineFormat(*(TDateTime*)((byte*)parameters + 4032));
                // The duration ticks become a System.TimeSpan without scaling.
                sReminderParams.m_Duration = System.TimeSpan.FromTicks(TimeSpanGetValue((TTimeSpan*)((byte*)parameters + 4040)));
                val = new object[2];
                val[0] = ItemID;
                val[1] = sReminderParams;
                Engine.m_pSyncControl.SyncController_BeginInvoke(Win.Scheduler.List.OnDoRemainder, val);
                result = true;
            }
            catch
            {
                result = false;
            }
        }
        else
            result = false;
        return result;
    }

    internal unsafe static bool SchedulerSetChannel(Win.Scheduler.CBackApiHalpper* helper, int ItemID, ProgScheduler.TSetChannelParams* parameters)
    {
        object[] val = null;
        List<CDiseqTreeItem> list = null;
        bool result = false;
        if (Win.Scheduler.List.OnSetChannel != null)
        {
            list = new List<CDiseqTreeItem>();
            // The int at offset 32 counts tree items stored from offset 36, 56 bytes each, so item
            // 2 starts at 36 + 2 × 56 = 148. Ten items end exactly at 596, where the mode int is
            // read.
            for (int i = 0; i < *(int*)((byte*)parameters + 32); i++)
                list.Add(new CDiseqTreeItem((TDiseqTreeItem*)((byte*)parameters + 36 + i * 56)));
            val = new object[4];
            val[0] = ItemID;
            // The mode int is cast straight to ESetChannelMode. The channel ID is then read from
            // offset 0 of the same record.
            val[1] = (Win.Scheduler.ESetChannelMode)(*(int*)((byte*)parameters + 596));
            ChannelID channelID = new ChannelID((void*)parameters);
            val[2] = channelID;
            val[3] = list;
            Engine.m_pSyncControl.SyncController_BeginInvoke(Win.Scheduler.List.OnSetChannel, val);
            result = true;
        }
        else
            result = false;
        return result;
    }

    internal unsafe static bool SchedulerUpdateList(Win.Scheduler.CBackApiHalpper* helper)
    {
        object[] val = null;
        // Returns true whether or not a handler exists. The handler receives a two-slot array of
        // nulls.
        if (Win.Scheduler.List.OnUpdateSchedulerList != null)
        {
            val = new object[2];
            val[0] = null;
            val[1] = null;
            Engine.m_pSyncControl.SyncController_BeginInvoke(Win.Scheduler.List.OnUpdateSchedulerList, val);
        }
        return true;
    }

    internal unsafe static bool SchedulerError(Win.Scheduler.CBackApiHalpper* helper, int ItemID, ProgScheduler.EErrors.Values er)
    {
        object[] val = null;
        // The engine error value is cast straight to Win.Scheduler.EError and queued as the only
        // argument. The result is true in every case.
        if (Win.Scheduler.List.OnError != null)
        {
            val = new object[1];
            val[0] = (Win.Scheduler.EError)er;
            Engine.m_pSyncControl.SyncController_BeginInvoke(Win.Scheduler.List.OnError, val);
        }
        return true;
    }

    internal unsafe static bool SchedulerRecordEvent(Win.Scheduler.CBackApiHalpper* helper, bool start, TDateTime start_Utctime, ProgScheduler.SItem* Item)
    {
        return true;
    }

    internal unsafe static ProgScheduler.SItem* InitSchedulerItem(ProgScheduler.SItem* item)
    {
        // Clears a date at 12, a span at 20 and dates at 6904, 6912 and 6924. The channel ID at
        // 6040 goes through InitChannelIdEx.
        InitDateTime((TDateTime*)((byte*)item + 12));
        InitTimeSpan((TTimeSpan*)((byte*)item + 20));
        InitChannelIdEx((ChListFormat.TChannelIdEx*)((byte*)item + 6040));
        InitDateTime((TDateTime*)((byte*)item + 6904));
        InitDateTime((TDateTime*)((byte*)item + 6912));
        InitDateTime((TDateTime*)((byte*)item + 6924));
        return item;
    }

    internal unsafe static ProgScheduler.STimeInterval* InitTimeInterval(ProgScheduler.STimeInterval* interval)
    {
        // The channel ID sits at offset 0, with two dates at 32 and 40 after it.
        InitChannelIdEx((ChListFormat.TChannelIdEx*)interval);
        InitDateTime((TDateTime*)((byte*)interval + 32));
        InitDateTime((TDateTime*)((byte*)interval + 40));
        return interval;
    }

    internal unsafe static ProgScheduler.SRecordServiceStatus* InitRecordServiceStatus(ProgScheduler.SRecordServiceStatus* status)
    {
        // The channel occupies bytes 4 to 1929, the record status starts at 1936, and a date at
        // 3960 and a span at 3968 follow.
        InitChannel((TChannel*)((byte*)status + 4));
        InitRecordStatus((TRecordStatus*)((byte*)status + 1936));
        InitDateTime((TDateTime*)((byte*)status + 3960));
        InitTimeSpan((TTimeSpan*)((byte*)status + 3968));
        return status;
    }
}
