/* Stand-in for the native TV/tuner engine and the few Windows and C-runtime functions that the
 * library calls. It is not the engine: it keeps plain in-memory state, and StandIn_... functions
 * let a test or the example play the hardware's side. Single-threaded: events are fired on the
 * calling thread. C# char is 16-bit, so strings here are uint16_t. */
#ifndef STANDIN_H
#define STANDIN_H
#include <stdint.h>
#include <stddef.h>

typedef uint16_t wchar;
#define CHANNEL_SIZE 1926
#define DEVICE_ID_SIZE 13
#define CHANNEL_ID_SIZE 32

#pragma pack(push, 1)
/* The engine's device ID, channel ID and channel record, as the library lays them out. */
typedef struct { int32_t dll_id; int8_t type; int64_t sub_id; } TDeviceID;
typedef struct { TDeviceID device; int32_t sid, tid, nid; uint8_t rest[CHANNEL_ID_SIZE - 25]; } TChannelId;
typedef struct {
    uint16_t size, nid, reserved, tid, sid;
    TDeviceID device;
    uint8_t rest[CHANNEL_SIZE - 23];
} TChannel;
#pragma pack(pop)
_Static_assert(sizeof(TDeviceID) == DEVICE_ID_SIZE && sizeof(TChannelId) == CHANNEL_ID_SIZE && sizeof(TChannel) == CHANNEL_SIZE, "records");

struct CFromEngineBackApi;
typedef struct CFromEngineBackApi Api;

/* One entry per handler of the library, in the order of the C# CFromEngineBackApi. */
struct CFromEngineBackApi {
    void (*RecordStatusUpdate)(Api*, int id, uint8_t recording);
    void (*FilePlaybackStarted)(Api*, int id, const wchar* fname);
    void (*FilePlaybackFinish)(Api*, int id);
    void (*AfterChannelChange)(Api*, int id, void* channel);
    void (*AfterChangeCurrentGraph)(Api*, int id);
    void (*AfterRenderInit)(Api*, int id);
    void (*UpdateMuteAndVolume)(Api*, int volume, uint8_t mute);
    uint8_t (*SendRemoteControlKey)(Api*, const wchar* key);
    uint8_t (*ChannelChange)(Api*, void* channel_id);
    int (*GetAllChannels)(Api*, void* result_list);
    int (*GetRadioAndTVChannels)(Api*, void* result_list);
    int (*GetTransponderChannels)(Api*, void* result_list);
    int (*GetCurrentChannelList)(Api*, void* result_list);
    void (*ReceiveChannelList)(Api*, void* list, int count);
    void (*CIUpdateMenu)(Api*, void* menu);
    void (*CIStatusText)(Api*, void* status);
    void (*CIRequestInput)(Api*, void* request);
    void (*PmtParserChannelUpdate)(Api*, void* params);
    void (*PatParserSidListReceive)(Api*, void* params);
    void (*PatReceiveScannedChannels)(Api*, void* channels, int count);
    void (*UpdateTunerState)(Api*, void* state);
    void (*SendM3uSubList)(Api*, const wchar* list);
    void (*M3uSubListNextItem)(Api*, const wchar* item);
    void (*TeletextPageUpdated)(Api*, int page, int subpage, int count);
    void (*EngineRestart)(Api*);
    void (*EngineLostConnection)(Api*);
    void (*ScannerEvent)(Api*, void* from, uint8_t after_lock);
    void (*MosaicImageReceive)(Api*, void* image);
    void (*TimeShiftOverfill)(Api*, int id);
    void (*SecondScreenChanged)(Api*, int id, void* rect);
    void (*EpgEventReceive)(Api*, void* ev, uint8_t from_eit, uint8_t is_clip);
    void (*OSDHideWindow)(Api*, int id, void* wnd);
    void (*RequestPositionerDelay)(Api*, int64_t delay);
    uint8_t (*RequestLcdInfo)(Api*, int id, void* lcd);
};

/* The back API handed over by Engine_Start; NULL before start and after stop. */
extern Api* g_api;

/* Small helpers shared by the stand-in's files. */
void standin_copy(void* dst, const void* src, size_t n);
void standin_zero(void* dst, size_t n);
size_t standin_wlen(const wchar* s);
/* Copies src (NULL: empty) into dst of max characters, cut to fit, with its terminating zero. */
void standin_wcopy(wchar* dst, const wchar* src, size_t max);

/* The graphs (graphs.c); graph 0 names the current graph. The real id of a graph, 0 when there
 * is none; the device ID (DEVICE_ID_SIZE bytes) of a graph's channel, NULL without one. */
int standin_graph_id(int id);
const TDeviceID* standin_graph_device(int id);

#endif
