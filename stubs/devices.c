/* Stand-in for the engine's devices (not the engine): the CAM slots with their menus, the
 * tuners with their attributes and signal state; a graph's device is that of its channel
 * (graphs.c). StandIn_... calls play the hardware's side; see standin.h. */
#include "standin.h"

#define MAX_SLOTS 4
#define MAX_ITEMS 16
#define MAX_DEVICES 8
#define STATE_SIZE 72

#pragma pack(push, 1)
typedef struct {
    int32_t is_menu;
    wchar header[256], sub_header[256], bottom_line[256];
    int32_t item_count;
    wchar** items;
} SCIMenu;

typedef struct { uint8_t pad[20]; int32_t slot, status; wchar text[256]; } SCISatus;

typedef struct { uint8_t pad[20]; int32_t slot, length; uint8_t blind, pad2[3]; } SCIInputRequest;

typedef struct {
    int32_t size, flags;
    uint8_t present, locked, pad[2];
    int32_t level_percent, level_mdb, quality;
    int64_t traffic;
    int32_t network;
    TDeviceID device;
    uint8_t pad2[15];
    uint8_t error, pad3[7];
} TDeviceTunerState;
#pragma pack(pop)
_Static_assert(sizeof(SCIMenu) == 1544 + sizeof(void*), "SCIMenu");
_Static_assert(sizeof(SCISatus) == 540 && sizeof(SCIInputRequest) == 32, "CI records");
_Static_assert(sizeof(TDeviceTunerState) == STATE_SIZE, "device records");

static struct {
    int set, open;
    SCIMenu menu;
    wchar items[MAX_ITEMS][256];
    wchar* item_ptrs[MAX_ITEMS];
} g_slots[MAX_SLOTS];

static struct {
    int used, has_state;
    TDeviceID id;
    int32_t bits, device_type, dialog_id;
    TDeviceTunerState state;
} g_devices[MAX_DEVICES];

static int same_id(const TDeviceID* a, const TDeviceID* b)
{
    return a->dll_id == b->dll_id && a->type == b->type && a->sub_id == b->sub_id;
}

/* The empty ID stands for the device of the current graph (graph 0). */
static int find_device(const TDeviceID* id, int add)
{
    static const TDeviceID empty;
    int i, spare = -1;
    if (!add && same_id(id, &empty)) {
        id = standin_graph_device(0);
        if (!id) return -1;
    }
    for (i = 0; i < MAX_DEVICES; i++) {
        if (g_devices[i].used && same_id(&g_devices[i].id, id)) return i;
        if (!g_devices[i].used && spare < 0) spare = i;
    }
    if (!add || spare < 0) return -1;
    standin_zero(&g_devices[spare], sizeof g_devices[spare]);
    g_devices[spare].used = 1;
    g_devices[spare].id = *id;
    return spare;
}

static void fire_menu(int slot)
{
    if (g_api) g_api->CIUpdateMenu(g_api, &g_slots[slot].menu);
}

/* CAM: the menu of a slot, items added one by one; opening it sends it, closing it ends it. */
uint8_t StandIn_SetCIMenu(int slot, uint8_t is_menu, const wchar* header, const wchar* sub_header, const wchar* bottom_line)
{
    SCIMenu* m;
    if (slot < 0 || slot >= MAX_SLOTS) return 0;
    m = &g_slots[slot].menu;
    g_slots[slot].set = 1;
    m->is_menu = is_menu;
    standin_wcopy(m->header, header, 256);
    standin_wcopy(m->sub_header, sub_header, 256);
    standin_wcopy(m->bottom_line, bottom_line, 256);
    m->item_count = 0;
    m->items = g_slots[slot].item_ptrs;
    return 1;
}

uint8_t StandIn_AddCIMenuItem(int slot, const wchar* text)
{
    int n;
    if (slot < 0 || slot >= MAX_SLOTS || !g_slots[slot].set) return 0;
    n = g_slots[slot].menu.item_count;
    if (n >= MAX_ITEMS) return 0;
    standin_wcopy(g_slots[slot].items[n], text, 256);
    g_slots[slot].item_ptrs[n] = g_slots[slot].items[n];
    g_slots[slot].menu.item_count = n + 1;
    return 1;
}

uint8_t Device_CI_OpenMenu(int slot)
{
    if (slot < 0 || slot >= MAX_SLOTS || !g_slots[slot].set) return 0;
    g_slots[slot].open = 1;
    fire_menu(slot);
    return 1;
}

uint8_t Device_CI_CloseMenu(int slot)
{
    if (slot < 0 || slot >= MAX_SLOTS || !g_slots[slot].open) return 0;
    g_slots[slot].open = 0;
    return 1;
}

void StandIn_CIStatusText(int slot, int status, const wchar* text)
{
    SCISatus st;
    standin_zero(&st, sizeof st);
    st.slot = slot;
    st.status = status;
    standin_wcopy(st.text, text, 256);
    if (g_api) g_api->CIStatusText(g_api, &st);
}

void StandIn_CIRequestInput(int slot, int length, uint8_t blind)
{
    SCIInputRequest rq;
    standin_zero(&rq, sizeof rq);
    rq.slot = slot;
    rq.length = length;
    rq.blind = blind;
    if (g_api) g_api->CIRequestInput(g_api, &rq);
}

/* Tuners: attributes (bits of the boolean ones, the device type and dialog ID) and signal. */
uint8_t StandIn_SetDeviceAttributes(int dll, int8_t type, int64_t sub, int bits, int device_type, int dialog_id)
{
    TDeviceID id = { dll, type, sub };
    int d = find_device(&id, 1);
    if (d < 0) return 0;
    g_devices[d].bits = bits;
    g_devices[d].device_type = device_type;
    g_devices[d].dialog_id = dialog_id;
    return 1;
}

int Device_GetAttribute(const TDeviceID* id, int attr)
{
    int d = find_device(id, 0);
    if (d < 0) return 0;
    if (attr == 100000) return g_devices[d].device_type;
    if (attr == 100001) return g_devices[d].dialog_id;
    return g_devices[d].bits & attr;
}

uint8_t StandIn_SetTunerState(int dll, int8_t type, int64_t sub, int flags, uint8_t present, uint8_t locked,
    int level_percent, int level_mdb, int quality, int64_t traffic, int network, uint8_t error)
{
    TDeviceID id = { dll, type, sub };
    int d = find_device(&id, 1);
    TDeviceTunerState* s;
    if (d < 0) return 0;
    s = &g_devices[d].state;
    standin_zero(s, sizeof *s);
    s->size = STATE_SIZE;
    s->flags = flags;
    s->present = present;
    s->locked = locked;
    s->level_percent = level_percent;
    s->level_mdb = level_mdb;
    s->quality = quality;
    s->traffic = traffic;
    s->network = network;
    s->device = id;
    s->error = error;
    g_devices[d].has_state = 1;
    return 1;
}

/* The tuner reports its state; size is the size the engine writes into the record. */
uint8_t StandIn_UpdateTunerState(int dll, int8_t type, int64_t sub, int size)
{
    TDeviceID id = { dll, type, sub };
    TDeviceTunerState st;
    int d = find_device(&id, 0);
    if (d < 0 || !g_devices[d].has_state) return 0;
    st = g_devices[d].state;
    st.size = size;
    if (g_api) g_api->UpdateTunerState(g_api, &st);
    return 1;
}

uint8_t Device_GetSignalState(TDeviceTunerState* st)
{
    int d;
    if (st->size < STATE_SIZE) return 0;
    d = find_device(&st->device, 0);
    if (d < 0 || !g_devices[d].has_state) return 0;
    standin_copy(st, &g_devices[d].state, STATE_SIZE);
    return 1;
}

/* Graphs: the device of a graph's channel; the filter manager tree of an existing graph. */
uint8_t Engine_GetDeviceOfGraph(int graph, TDeviceID* id)
{
    const TDeviceID* dev = standin_graph_device(graph);
    if (!dev) return 0;
    *id = *dev;
    return 1;
}

uint8_t Debug_ShowFilerManagerTree(int graph, void* wnd)
{
    (void)wnd;
    return (uint8_t)(standin_graph_id(graph) != 0);
}
