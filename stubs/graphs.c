/* Stand-in for the engine's graphs (not the engine): each graph keeps its channel record, its
 * video window's parent and zoom, its recording and its file playback, in memory.
 * Graph 0 names the current graph; graph ids start at 1. Also the AV settings (sync record
 * mode, render capabilities). See standin.h. */
#include "standin.h"

#pragma pack(push, 1)
typedef struct { TChannel channel; int32_t mode; } TSetChannelParams;

typedef struct {
    int32_t graph;
    TChannel channel;
    uint8_t first_scan_after_sid0;
    TChannelId old_id;
} SPmtParserUpdateChannelParams;
#pragma pack(pop)

typedef struct { int32_t graph; void* parent; } TCreateVideoWindowParams;

enum { MODE_NORMAL = 0, MAX_GRAPHS = 8, RENDER_TYPES = 16 };

typedef struct {
    int id; /* 0: a free slot */
    TChannel channel;
    uint8_t has_channel, recording, file, paused;
    void* parent;
    int zoom;
} Graph;

static Graph g_graphs[MAX_GRAPHS];
static int g_current, g_last_id; /* g_current is 0 while there is no graph */
static int g_render_caps[RENDER_TYPES];
static uint8_t g_sync_record, g_multi_channel;

/* The OSD part hides a graph's windows when its file playback stops. */
extern void osd_playback_stopped(int graph);

static Graph* graph(int id)
{
    int n;
    if (id == 0) id = g_current;
    for (n = 0; id > 0 && n < MAX_GRAPHS; n++)
        if (g_graphs[n].id == id) return &g_graphs[n];
    return NULL;
}

/* A new graph; it becomes the current one when there is none. */
static Graph* open_graph(void)
{
    int n;
    for (n = 0; n < MAX_GRAPHS; n++)
        if (g_graphs[n].id == 0) {
            Graph* g = &g_graphs[n];
            standin_zero(g, sizeof *g);
            g->id = ++g_last_id;
            g->zoom = 1;
            if (!g_current) g_current = g->id;
            return g;
        }
    return NULL;
}

static Graph* current_or_open(void)
{
    Graph* g = graph(0);
    return g ? g : open_graph();
}

/* For the other parts of the stand-in; see standin.h. */
int standin_graph_id(int id)
{
    Graph* g = graph(id);
    return g ? g->id : 0;
}

const TDeviceID* standin_graph_device(int id)
{
    Graph* g = graph(id);
    return g && g->has_channel ? &g->channel.device : NULL;
}

/* Channels and graphs */
int Engine_SetChannel(TSetChannelParams* p)
{
    Graph* g = p->mode == MODE_NORMAL ? current_or_open() : open_graph();
    if (!g) return -1;
    standin_copy(&g->channel, &p->channel, CHANNEL_SIZE);
    g->has_channel = 1;
    g->file = g->paused = 0;
    if (g_api) {
        g_api->AfterChannelChange(g_api, g->id, &g->channel);
        g_api->AfterRenderInit(g_api, g->id);
    }
    return g->id;
}

TChannel* Engine_GetCurrentChannel(int id)
{
    Graph* g = graph(id);
    return g && g->has_channel ? &g->channel : NULL;
}

uint8_t VideoWindow_SelectGraph(int id)
{
    Graph* g = graph(id);
    if (!g) return 0;
    g_current = g->id;
    if (g_api) g_api->AfterChangeCurrentGraph(g_api, g->id);
    return 1;
}

uint8_t VideoWindow_CloseGraph(int id)
{
    Graph* g = graph(id);
    if (!g) return 0;
    if (g->id == g_current) g_current = 0;
    g->id = 0;
    return 1;
}

/* The play-time PMT parser reports the graph's channel as it stands (its ID is the old one). */
uint8_t Scanner_PlayTimePmtParser_UpdateCurrentChannel(int id)
{
    SPmtParserUpdateChannelParams p;
    Graph* g = graph(id);
    if (!g || !g->has_channel) return 0;
    standin_zero(&p, sizeof p);
    p.graph = g->id;
    standin_copy(&p.channel, &g->channel, CHANNEL_SIZE);
    p.old_id.device = g->channel.device;
    p.old_id.sid = g->channel.sid;
    p.old_id.tid = g->channel.tid;
    p.old_id.nid = g->channel.nid;
    if (g_api) g_api->PmtParserChannelUpdate(g_api, &p);
    return 1;
}

/* Video window */
uint8_t VideoWindow_Create(TCreateVideoWindowParams* p)
{
    Graph* g = p->graph == 0 ? current_or_open() : graph(p->graph);
    if (!g) return 0;
    g->parent = p->parent;
    return 1;
}

uint8_t VideoWindow_MultiChannelRendering(uint8_t all_windows)
{
    g_multi_channel = all_windows;
    return 1;
}

uint8_t VideoWindow_SetVideoZoom(int id, int zoom)
{
    Graph* g = graph(id);
    if (!g) return 0;
    g->zoom = zoom;
    return 1;
}

int VideoWindow_GetVideoZoom(int id) { Graph* g = graph(id); return g ? g->zoom : 0; }

uint8_t VideoWindow_SetVideoRatio(int id, int8_t v) { (void)v; return graph(id) != NULL; }

uint8_t VideoWindow_SetLetterBox(int id, int8_t v) { (void)v; return graph(id) != NULL; }

uint8_t VideoWindow_Set3DFormat(int id, int8_t v) { (void)v; return graph(id) != NULL; }

/* Recording; -1 asks about every graph. */
uint8_t Record_Start(int id, const wchar* file_name)
{
    Graph* g = graph(id);
    (void)file_name;
    if (!g || g->recording) return 0;
    g->recording = 1;
    if (g_api) g_api->RecordStatusUpdate(g_api, g->id, 1);
    return 1;
}

uint8_t Record_Stop(int id)
{
    Graph* g = graph(id);
    if (!g || !g->recording) return 0;
    g->recording = 0;
    if (g_api) g_api->RecordStatusUpdate(g_api, g->id, 0);
    return 1;
}

uint8_t Record_IsRecording(int id)
{
    int n;
    Graph* g = graph(id);
    if (id != -1) return g && g->recording;
    for (n = 0; n < MAX_GRAPHS; n++)
        if (g_graphs[n].id && g_graphs[n].recording) return 1;
    return 0;
}

/* File playback in the current graph; a file takes the place of the graph's channel. */
uint8_t Playback_Play(const wchar* file_name)
{
    Graph* g = current_or_open();
    if (!g) return 0;
    g->file = 1;
    g->has_channel = g->paused = 0;
    if (g_api) g_api->FilePlaybackStarted(g_api, g->id, file_name);
    return 1;
}

uint8_t Playback_IsFile(void) { Graph* g = graph(0); return g && g->file; }

/* Pause toggles: a second call resumes. */
uint8_t Playback_Pause(void)
{
    Graph* g = graph(0);
    if (!g || !g->file) return 0;
    g->paused = !g->paused;
    return 1;
}

uint8_t Playback_IsPaused(int id) { Graph* g = graph(id); return g && g->paused; }

uint8_t Playback_Stop(void)
{
    Graph* g = graph(0);
    if (!g || !g->file) return 0;
    g->file = g->paused = 0;
    if (g_api) g_api->FilePlaybackFinish(g_api, g->id);
    osd_playback_stopped(g->id);
    return 1;
}

uint8_t Playback_First(void) { return Playback_IsFile(); }
uint8_t Playback_Last(void) { return Playback_IsFile(); }

/* AV */
uint8_t AV_SetVolume(int volume, uint8_t mute)
{
    if (g_api) g_api->UpdateMuteAndVolume(g_api, volume, mute);
    return 1;
}

/* Index -1 with no channel refreshes the current channel's sub-stream list: it needs one. */
uint8_t AV_SetChannelSubStream(int8_t index, TChannel* channel, int reserved)
{
    Graph* g = graph(0);
    (void)index; (void)channel; (void)reserved;
    return g && g->has_channel;
}

uint8_t AV_SetSyncRecordMode(uint8_t sync)
{
    g_sync_record = sync;
    return 1;
}

int AV_GetRenderSupportedCaps(int render_type)
{
    return render_type >= 0 && render_type < RENDER_TYPES ? g_render_caps[render_type] : 0;
}

/* The hardware's side: what a video renderer of this machine supports. */
void StandIn_SetRenderCaps(int render_type, int caps)
{
    if (render_type >= 0 && render_type < RENDER_TYPES) g_render_caps[render_type] = caps;
}
