/*
 * Builds two native callback tables: CFromEngineBackApi for the engine and
 * Win.Scheduler.CBackApiHalpper for the scheduler. It wraps each Module1 handler method in a
 * delegate of the matching signature and stores that delegate's function pointer in the table.
 * Each table is allocated once in unmanaged memory and cached in a static pointer, and later calls
 * return the same pointer. Every delegate passes through KeepHandler, so one shared list holds all
 * of them. Every engine signature starts with the table pointer, because the engine calls each
 * slot with the table as its first argument.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MinoBex;

internal partial class Module1
{
    // Signatures of the handlers that the engine calls through CFromEngineBackApi.
    internal unsafe delegate void DGraphEvent(CFromEngineBackApi* backApi, int id);
    /// <summary>
    /// MarshalAs U1 makes the bool a single byte at the native boundary instead of the default
    /// four-byte Win32 BOOL; the same holds for every bool argument and return below.
    /// </summary>
    internal unsafe delegate void DGraphFlagEvent(CFromEngineBackApi* backApi, int id, [MarshalAs(UnmanagedType.U1)] bool flag);
    /// <summary>
    /// Text arrives as a raw char pointer, so nothing copies or converts it, and since C# char is
    /// UTF-16 the engine's text is read two bytes per character.
    /// </summary>
    internal unsafe delegate void DGraphTextEvent(CFromEngineBackApi* backApi, int id, char* text);
    internal unsafe delegate void DGraphChannelEvent(CFromEngineBackApi* backApi, int id, TChannel* channel);
    internal unsafe delegate void DVolumeEvent(CFromEngineBackApi* backApi, int volume, [MarshalAs(UnmanagedType.U1)] bool mute);
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe delegate bool DKeyEvent(CFromEngineBackApi* backApi, char* key);
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe delegate bool DChannelChangeEvent(CFromEngineBackApi* backApi, ChListFormat.TChannelIdEx* id);
    /// <summary>
    /// One signature serves all four channel-list requests: GetAllChannels, GetRadioAndTVChannels,
    /// GetTransponderChannels and GetCurrentChannelList.
    /// </summary>
    internal unsafe delegate int DGetChannelsEvent(CFromEngineBackApi* backApi, TChannel* result_list);
    /// <summary>
    /// Shared by ReceiveChannelList and PatReceiveScannedChannels: a TChannel pointer together with
    /// a count.
    /// </summary>
    internal unsafe delegate void DChannelListEvent(CFromEngineBackApi* backApi, TChannel* list, int count);
    internal unsafe delegate void DCIMenuEvent(CFromEngineBackApi* backApi, SCIMenu* menu);
    internal unsafe delegate void DCIStatusEvent(CFromEngineBackApi* backApi, SCISatus* st);
    internal unsafe delegate void DCIInputEvent(CFromEngineBackApi* backApi, SCIInputRequest* st);
    internal unsafe delegate void DPmtEvent(CFromEngineBackApi* backApi, SPmtParserUpdateChannelParams* parameters);
    internal unsafe delegate void DPatEvent(CFromEngineBackApi* backApi, SPatParserSidListParams* parameters);
    internal unsafe delegate void DTunerStateEvent(CFromEngineBackApi* backApi, TDeviceTunerState* state);
    internal unsafe delegate void DTextEvent(CFromEngineBackApi* backApi, char* text);
    internal unsafe delegate void DTeletextEvent(CFromEngineBackApi* backApi, int page, int subpage, int count);
    /// <summary>
    /// Shared by EngineRestart and EngineLostConnection, which carry nothing but the table pointer.
    /// </summary>
    internal unsafe delegate void DEvent(CFromEngineBackApi* backApi);
    internal unsafe delegate void DScannerEvent(CFromEngineBackApi* backApi, void* from, [MarshalAs(UnmanagedType.U1)] bool after_lock);
    internal unsafe delegate void DMosaicEvent(CFromEngineBackApi* backApi, SMosaicImage* mr);
    internal unsafe delegate void DRectEvent(CFromEngineBackApi* backApi, int id, tagRECT* rect);
    internal unsafe delegate void DOSDWindowEvent(CFromEngineBackApi* backApi, int id, void* wnd);

    // Signatures of the scheduler's handlers, called through Win.Scheduler.CBackApiHalpper.
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe delegate bool DSchedulerCommand(Win.Scheduler.CBackApiHalpper* helper, int ItemID, ProgScheduler.ECommand.Values cmd, char* param);
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe delegate bool DSchedulerReminder(Win.Scheduler.CBackApiHalpper* helper, int ItemID, ProgScheduler.SReminderParams* parameters);
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe delegate bool DSchedulerSetChannel(Win.Scheduler.CBackApiHalpper* helper, int ItemID, ProgScheduler.TSetChannelParams* parameters);
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe delegate bool DSchedulerEvent(Win.Scheduler.CBackApiHalpper* helper);
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe delegate bool DSchedulerError(Win.Scheduler.CBackApiHalpper* helper, int ItemID, ProgScheduler.EErrors.Values er);
    /// <summary>
    /// The TDateTime goes by value as its 8-byte struct, next to a pointer to the whole 6936-byte
    /// SItem.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe delegate bool DSchedulerRecordEvent(Win.Scheduler.CBackApiHalpper* helper, [MarshalAs(UnmanagedType.U1)] bool start, TDateTime start_Utctime, ProgScheduler.SItem* Item);
    /// <summary>
    /// This and the next two signatures take the engine table, not the scheduler helper, even
    /// though they are declared after the scheduler signatures.
    /// </summary>
    internal unsafe delegate void DEpgEvent(CFromEngineBackApi* backApi, SEpgEvent* ev, [MarshalAs(UnmanagedType.U1)] bool from_eit, [MarshalAs(UnmanagedType.U1)] bool is_clip);
    /// <summary>
    /// C# long is always 64 bits, so the native delay argument is a 64-bit integer.
    /// </summary>
    internal unsafe delegate void DDelayEvent(CFromEngineBackApi* backApi, long delay);
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe delegate bool DLcdEvent(CFromEngineBackApi* backApi, int id, SLcdInfo* lcd);

    // The delegates stay referenced here for as long as the engine may call them.
    static List<Delegate> m_BackApiDelegates = new List<Delegate>();
    /// <summary>
    /// Both pointers stay null until the first call to GetBackApi or GetSchedulerBackApi; a
    /// non-null value means the table has been built.
    /// </summary>
    static unsafe CFromEngineBackApi* m_pBackApi = null;
    static unsafe Win.Scheduler.CBackApiHalpper* m_pSchedulerBackApi = null;

    /// <summary>
    /// The delegate is added to the list before its pointer is taken, because
    /// GetFunctionPointerForDelegate does not keep the delegate alive, and an unreferenced delegate
    /// could be collected while native code still holds its pointer.
    /// </summary>
    static IntPtr KeepHandler(Delegate d)
    {
        m_BackApiDelegates.Add(d);
        return Marshal.GetFunctionPointerForDelegate(d);
    }

    /// <summary>
    /// The back API handed to the engine at start: one entry per handler, built once.
    /// </summary>
    internal static unsafe CFromEngineBackApi* GetBackApi()
    {
        // A second call returns the cached table, so each handler's delegate is created and kept
        // only once.
        if (m_pBackApi != null)
            return m_pBackApi;
        // AllocHGlobal does not zero memory, so each of the 34 slots is assigned below. The block
        // lies outside the garbage-collected heap, so its address never moves while the engine
        // holds it.
        CFromEngineBackApi* api = (CFromEngineBackApi*)Marshal.AllocHGlobal(sizeof(CFromEngineBackApi));
        api->RecordStatusUpdate = KeepHandler(new DGraphFlagEvent(RecordStatusUpdate));
        api->FilePlaybackStarted = KeepHandler(new DGraphTextEvent(FilePlaybackStarted));
        api->FilePlaybackFinish = KeepHandler(new DGraphEvent(FilePlaybackFinish));
        api->AfterChannelChange = KeepHandler(new DGraphChannelEvent(AfterChannelChange));
        api->AfterChangeCurrentGraph = KeepHandler(new DGraphEvent(AfterChangeCurrentGraph));
        api->AfterRenderInit = KeepHandler(new DGraphEvent(AfterRenderInit));
        api->UpdateMuteAndVolume = KeepHandler(new DVolumeEvent(UpdateMuteAndVolume));
        api->SendRemoteControlKey = KeepHandler(new DKeyEvent(SendRemoteControlKey));
        api->ChannelChange = KeepHandler(new DChannelChangeEvent(ChannelChange));
        api->GetAllChannels = KeepHandler(new DGetChannelsEvent(GetAllChannels));
        api->GetRadioAndTVChannels = KeepHandler(new DGetChannelsEvent(GetRadioAndTVChannels));
        api->GetTransponderChannels = KeepHandler(new DGetChannelsEvent(GetTransponderChannels));
        api->GetCurrentChannelList = KeepHandler(new DGetChannelsEvent(GetCurrentChannelList));
        api->ReceiveChannelList = KeepHandler(new DChannelListEvent(ReceiveChannelList));
        api->CIUpdateMenu = KeepHandler(new DCIMenuEvent(CIUpdateMenu));
        api->CIStatusText = KeepHandler(new DCIStatusEvent(CIStatusText));
        api->CIRequestInput = KeepHandler(new DCIInputEvent(CIRequestInput));
        api->PmtParserChannelUpdate = KeepHandler(new DPmtEvent(PmtParserChannelUpdate));
        api->PatParserSidListReceive = KeepHandler(new DPatEvent(PatParserSidListReceive));
        api->PatReceiveScannedChannels = KeepHandler(new DChannelListEvent(PatReceiveScannedChannels));
        api->UpdateTunerState = KeepHandler(new DTunerStateEvent(UpdateTunerState));
        api->SendM3uSubList = KeepHandler(new DTextEvent(SendM3uSubList));
        api->M3uSubListNextItem = KeepHandler(new DTextEvent(M3uSubListNextItem));
        api->TeletextPageUpdated = KeepHandler(new DTeletextEvent(TeletextPageUpdated));
        api->EngineRestart = KeepHandler(new DEvent(EngineRestart));
        api->EngineLostConnection = KeepHandler(new DEvent(EngineLostConnection));
        api->ScannerEvent = KeepHandler(new DScannerEvent(ScannerEvent));
        api->MosaicImageReceive = KeepHandler(new DMosaicEvent(MosaicImageReceive));
        api->TimeShiftOverfill = KeepHandler(new DGraphEvent(TimeShiftOverfill));
        api->SecondScreenChanged = KeepHandler(new DRectEvent(SecondScreenChanged));
        // Slots are set by name, so this order does not have to follow the field order of
        // CFromEngineBackApi; OSDHideWindow and EpgEventReceive are swapped relative to it.
        api->OSDHideWindow = KeepHandler(new DOSDWindowEvent(OSDHideWindow));
        api->EpgEventReceive = KeepHandler(new DEpgEvent(EpgEventReceive));
        api->RequestPositionerDelay = KeepHandler(new DDelayEvent(RequestPositionerDelay));
        api->RequestLcdInfo = KeepHandler(new DLcdEvent(RequestLcdInfo));
        // The cache is set only after every slot holds a handler pointer.
        m_pBackApi = api;
        return api;
    }

    /// <summary>
    /// The helper handed to the scheduler at its start: one entry per Scheduler handler, built once.
    /// </summary>
    internal static unsafe Win.Scheduler.CBackApiHalpper* GetSchedulerBackApi()
    {
        // This follows the same build-once pattern as GetBackApi, with its own cached pointer.
        if (m_pSchedulerBackApi != null)
            return m_pSchedulerBackApi;
        // Six slots are assigned here, and their delegates join the same m_BackApiDelegates list
        // as the engine's.
        Win.Scheduler.CBackApiHalpper* helper = (Win.Scheduler.CBackApiHalpper*)Marshal.AllocHGlobal(sizeof(Win.Scheduler.CBackApiHalpper));
        helper->DoCommand = KeepHandler(new DSchedulerCommand(SchedulerDoCommand));
        helper->DoReminder = KeepHandler(new DSchedulerReminder(SchedulerDoReminder));
        helper->SetChannel = KeepHandler(new DSchedulerSetChannel(SchedulerSetChannel));
        helper->UpdateList = KeepHandler(new DSchedulerEvent(SchedulerUpdateList));
        helper->Error = KeepHandler(new DSchedulerError(SchedulerError));
        helper->RecordEvent = KeepHandler(new DSchedulerRecordEvent(SchedulerRecordEvent));
        m_pSchedulerBackApi = helper;
        return helper;
    }
}
