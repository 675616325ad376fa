/* Stand-in, not the engine: its module messages (WM_USER, WM_COMMAND), its plugin menu read
 * through user32-like menu functions, and StandIn_... calls through which a test or the example
 * plays the hardware's or the engine's side of an event: each builds the engine's record from
 * the data it is given and calls the handler that Engine_Start registered. */
#include "standin.h"

#define WM_COMMAND 0x0111
#define WM_USER 0x0400
#define MIIM_STATE 0x1
#define MIIM_ID 0x2
#define MIIM_SUBMENU 0x4
#define MIIM_STRING 0x40
#define MIIM_FTYPE 0x100
#define MFS_CHECKED 0x8
#define MAX_CHANNELS 32

#pragma pack(push, 1)
typedef struct { TDeviceID device; TChannel ch; uint8_t r1939; int32_t count, sids[256], pids[256]; uint8_t rest[1000]; } PatSidList;
typedef struct { int32_t result; TChannelId ch; void* hbitmap; } MosaicImage;
typedef struct {
    TChannelId ch; int64_t utc, duration; char lang[4]; uint8_t tbl, sot, content;
    wchar text[256], ext[4096];
} EpgEvent;
typedef struct { wchar text[256]; int64_t utc, duration; } LcdInfo;
#pragma pack(pop)

/* Windows' MENUITEMINFOW, natural alignment. */
typedef struct Menu Menu;
typedef struct {
    uint32_t cbSize, fMask, fType, fState, wID;
    Menu* hSubMenu; void *hbmpChecked, *hbmpUnchecked, *dwItemData;
    wchar* dwTypeData; uint32_t cch; void* hbmpItem;
} MenuItemInfo;

/* The engine's plugin menu: menus[0] is the root, the others are sub-menus. */
typedef struct { wchar caption[64]; uint32_t id, state; Menu* sub; } Item;
struct Menu { int count; Item items[16]; };
static Menu g_menus[8];
static int g_menus_used = 1;

static Item* menu_find(Menu* m, uint32_t id)
{
    Item* it;
    for (int i = 0; m && i < m->count; i++) {
        if (m->items[i].id == id) return &m->items[i];
        if ((it = menu_find(m->items[i].sub, id))) return it;
    }
    return NULL;
}

/* Empties the plugin menu. */
void StandIn_MenuClear(void)
{
    standin_zero(g_menus, sizeof g_menus);
    g_menus_used = 1;
}

/* Adds an item to the root (parent 0) or to the sub-menu of item parent. Returns 0 when the
 * parent is unknown or there is no room. */
uint8_t StandIn_MenuAdd(uint32_t parent, const wchar* caption, uint32_t id, uint32_t state)
{
    Menu* m = g_menus;
    Item* p = parent ? menu_find(g_menus, parent) : NULL;
    if (parent && (!p || (!p->sub && g_menus_used == 8))) return 0;
    if (p) m = p->sub ? p->sub : (p->sub = &g_menus[g_menus_used++]);
    if (m->count == 16) return 0;
    p = &m->items[m->count++];
    p->id = id;
    p->state = state;
    standin_wcopy(p->caption, caption, 64);
    return 1;
}

/* The engine's menu, NULL while it has no items. */
Menu* Engine_GetPluginsMenu(void) { return g_menus[0].count ? g_menus : NULL; }

int GetMenuItemCount(Menu* m) { return m ? m->count : -1; }

int GetMenuItemInfoW(Menu* m, uint32_t pos, int by_position, MenuItemInfo* mi)
{
    Item* it;
    uint32_t n;
    if (!m || !by_position || pos >= (uint32_t)m->count) return 0;
    it = &m->items[pos];
    if (mi->fMask & MIIM_FTYPE) mi->fType = 0;
    if (mi->fMask & MIIM_STATE) mi->fState = it->state;
    if (mi->fMask & MIIM_ID) mi->wID = it->id;
    if (mi->fMask & MIIM_SUBMENU) mi->hSubMenu = it->sub;
    if (mi->fMask & MIIM_STRING) {
        n = (uint32_t)standin_wlen(it->caption);
        if (mi->dwTypeData && mi->cch) {
            if (n > mi->cch - 1) n = mi->cch - 1;
            standin_copy(mi->dwTypeData, it->caption, 2 * n);
            mi->dwTypeData[n] = 0;
        }
        mi->cch = n;
    }
    return 1;
}

/* Nobody picks an item here: the menu is shown when it has items. */
int TrackPopupMenu(Menu* m, uint32_t flags, int x, int y, int reserved, void* wnd, void* rect)
{
    return m && m->count ? 1 : 0;
}

/* WM_COMMAND runs the plugin command of the item it names: it toggles the item's check.
 * WM_USER is answered with the sum of its arguments. */
uint32_t Engine_SendModuleMessage(uint32_t msg, uint32_t wparam, uint32_t lparam)
{
    Item* it;
    if (msg == WM_USER) return wparam + lparam;
    if (msg != WM_COMMAND || !(it = menu_find(g_menus, wparam & 0xffff))) return 0;
    it->state ^= MFS_CHECKED;
    return 1;
}

static void channel_id(TChannelId* id, int dll_id, int sid, int tid, int nid)
{
    standin_zero(id, sizeof *id);
    id->device.dll_id = dll_id;
    id->sid = sid;
    id->tid = tid;
    id->nid = nid;
}

uint8_t StandIn_RemoteKey(const wchar* key) { return g_api ? g_api->SendRemoteControlKey(g_api, key) : 0; }

uint8_t StandIn_ChannelChange(int dll_id, int sid, int tid, int nid)
{
    TChannelId id;
    channel_id(&id, dll_id, sid, tid, nid);
    return g_api ? g_api->ChannelChange(g_api, &id) : 0;
}

/* The engine asks for a channel list (0 all, 1 radio and TV, 2 transponder, 3 current list):
 * first without a buffer, for the count (into *count), then with a buffer of that many records.
 * The SIDs of the records filled go into sids (up to max); returns the second answer. */
int StandIn_RequestChannels(int list, int* count, uint16_t* sids, int max)
{
    static TChannel buf[MAX_CHANNELS];
    int (*get)(Api*, void*);
    int n;
    if (!g_api) return -1;
    get = list == 1 ? g_api->GetRadioAndTVChannels : list == 2 ? g_api->GetTransponderChannels
        : list == 3 ? g_api->GetCurrentChannelList : g_api->GetAllChannels;
    *count = get(g_api, NULL);
    if (*count > MAX_CHANNELS) return -1;
    standin_zero(buf, sizeof buf);
    n = get(g_api, buf);
    for (int i = 0; i < n && i < max && i < MAX_CHANNELS; i++) sids[i] = buf[i].sid;
    return n;
}

/* A channel list arrives (scanned: the channels a PAT scan found), one record per SID/TID. */
void StandIn_ReceiveChannelList(uint8_t scanned, int nid, const uint16_t* sids, const uint16_t* tids, int count)
{
    static TChannel buf[MAX_CHANNELS];
    if (!g_api || count > MAX_CHANNELS) return;
    standin_zero(buf, sizeof buf);
    for (int i = 0; i < count; i++) {
        buf[i].nid = (uint16_t)nid;
        buf[i].sid = sids[i];
        buf[i].tid = tids[i];
    }
    (scanned ? g_api->PatReceiveScannedChannels : g_api->ReceiveChannelList)(g_api, buf, count);
}

/* The PAT of the channel sid on device dll_id lists count SIDs with their PMT PIDs. */
void StandIn_PatSidList(int dll_id, int sid, const int* sids, const int* pids, int count)
{
    static PatSidList p;
    if (!g_api || count > 256) return;
    standin_zero(&p, sizeof p);
    p.device.dll_id = p.ch.device.dll_id = dll_id;
    p.ch.sid = (uint16_t)sid;
    p.count = count;
    standin_copy(p.sids, sids, 4 * count);
    standin_copy(p.pids, pids, 4 * count);
    g_api->PatParserSidListReceive(g_api, &p);
}

void StandIn_M3uSubList(const wchar* list) { if (g_api) g_api->SendM3uSubList(g_api, list); }
void StandIn_M3uNextItem(const wchar* item) { if (g_api) g_api->M3uSubListNextItem(g_api, item); }
void StandIn_TeletextPage(int page, int subpage, int count) { if (g_api) g_api->TeletextPageUpdated(g_api, page, subpage, count); }
void StandIn_EngineRestart(void) { if (g_api) g_api->EngineRestart(g_api); }
void StandIn_LostConnection(void) { if (g_api) g_api->EngineLostConnection(g_api); }
void StandIn_TimeShiftOverfill(int graph) { if (g_api) g_api->TimeShiftOverfill(g_api, graph); }
void StandIn_PositionerDelay(int64_t ticks) { if (g_api) g_api->RequestPositionerDelay(g_api, ticks); }

/* A mosaic image of the channel sid; hbitmap is the image handle (NULL for none). */
void StandIn_MosaicImage(int result, int sid, void* hbitmap)
{
    MosaicImage m;
    if (!g_api) return;
    m.result = result;
    channel_id(&m.ch, 0, sid, 0, 0);
    m.hbitmap = hbitmap;
    g_api->MosaicImageReceive(g_api, &m);
}

/* The second screen of a graph moves to left, top, right, bottom. */
void StandIn_SecondScreen(int graph, int left, int top, int right, int bottom)
{
    int32_t rect[4] = { left, top, right, bottom };
    if (g_api) g_api->SecondScreenChanged(g_api, graph, rect);
}

/* One EPG event of a channel: UTC file time, duration in 100 ns ticks, a 3-letter language. */
void StandIn_Epg(int sid, int tid, int nid, int64_t utc, int64_t duration, const char* lang, uint8_t tbl,
                 uint8_t sot, uint8_t content, const wchar* text, const wchar* ext, uint8_t from_eit, uint8_t is_clip)
{
    static EpgEvent e;
    if (!g_api) return;
    standin_zero(&e, sizeof e);
    channel_id(&e.ch, 0, sid, tid, nid);
    e.utc = utc;
    e.duration = duration;
    for (int i = 0; i < 3 && lang[i]; i++) e.lang[i] = lang[i];
    e.tbl = tbl;
    e.sot = sot;
    e.content = content;
    standin_wcopy(e.text, text, 256);
    standin_wcopy(e.ext, ext, 4096);
    g_api->EpgEventReceive(g_api, &e, from_eit, is_clip);
}

/* The engine asks for the LCD fields of a graph; what the application filled is copied out
 * (text up to 256 characters). Returns the application's answer. */
uint8_t StandIn_RequestLcd(int graph, wchar* text, int64_t* utc, int64_t* duration)
{
    LcdInfo l;
    uint8_t r;
    if (!g_api) return 0;
    standin_zero(&l, sizeof l);
    r = g_api->RequestLcdInfo(g_api, graph, &l);
    standin_copy(text, l.text, sizeof l.text);
    *utc = l.utc;
    *duration = l.duration;
    return r;
}
