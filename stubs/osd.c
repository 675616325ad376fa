/* Stand-in for the engine's OSD (not the engine; see standin.h): windows per graph (filed under
 * its real id, graphs.c) up to a fixed count, their visibility, the size of the last bitmap drawn
 * on each and the first pixel of its last row, and the OSD settings block kept as given. A
 * window's handle is the address of its slot. A bitmap is read as the engine's fixed format:
 * 32-bit ARGB pixels, rows of exactly width pixels, top row first. */
#include "standin.h"

#define OSD_MAX_PER_GRAPH 4
#define OSD_SLOTS 32
#define OSD_SETTINGS_SIZE 252

typedef struct { int used, graph, visible, width, height; uint32_t last_row_pixel; } OsdWindow;

static OsdWindow g_windows[OSD_SLOTS];
static uint8_t g_settings[OSD_SETTINGS_SIZE];

static OsdWindow* osd_find(void* wnd)
{
    for (int i = 0; i < OSD_SLOTS; i++)
        if (wnd == &g_windows[i] && g_windows[i].used) return &g_windows[i];
    return NULL;
}

int OSD_GetMaxWindowCount(int graph) { (void)graph; return OSD_MAX_PER_GRAPH; }

/* The creation parameters (rectangle, dialog flag, name, transparency) are not kept. */
void* OSD_AddWindow(int graph, void* params)
{
    OsdWindow* free_slot = NULL;
    int count = 0;
    (void)params;
    graph = standin_graph_id(graph);
    if (!graph) return NULL;
    for (int i = 0; i < OSD_SLOTS; i++) {
        if (g_windows[i].used && g_windows[i].graph == graph) count++;
        else if (!g_windows[i].used && !free_slot) free_slot = &g_windows[i];
    }
    if (count >= OSD_GetMaxWindowCount(graph) || !free_slot) return NULL;
    standin_zero(free_slot, sizeof *free_slot);
    free_slot->used = 1;
    free_slot->graph = graph;
    return free_slot;
}

uint8_t OSD_DeleteWindow(void* wnd)
{
    OsdWindow* w = osd_find(wnd);
    if (!w) return 0;
    w->used = 0;
    return 1;
}

uint8_t OSD_SetWindowVisible(void* wnd, uint8_t visible)
{
    OsdWindow* w = osd_find(wnd);
    if (!w) return 0;
    w->visible = visible != 0;
    return 1;
}

uint8_t OSD_SetBitmap(void* wnd, int width, int height, const uint8_t* bits)
{
    OsdWindow* w = osd_find(wnd);
    if (!w) return 0;
    w->width = width;
    w->height = height;
    w->last_row_pixel = ((const uint32_t*)bits)[(size_t)(height - 1) * width];
    return 1;
}

/* The first pixel of the last row of the bitmap last drawn on a window, as ARGB; 0 for no window. */
uint32_t StandIn_OsdLastRowPixel(void* wnd)
{
    OsdWindow* w = osd_find(wnd);
    return w ? w->last_row_pixel : 0;
}

uint8_t OSD_GetSettings(void* settings, uint8_t flag)
{
    (void)flag;
    standin_copy(settings, g_settings, OSD_SETTINGS_SIZE);
    return 1;
}

uint8_t OSD_SetSettings(const void* settings)
{
    standin_copy(g_settings, settings, OSD_SETTINGS_SIZE);
    return 1;
}

/* Playback of a graph stopped: its visible OSD windows are hidden, each reported to the library. */
void osd_playback_stopped(int graph)
{
    for (int i = 0; i < OSD_SLOTS; i++) {
        OsdWindow* w = &g_windows[i];
        if (!w->used || w->graph != graph || !w->visible) continue;
        w->visible = 0;
        if (g_api) g_api->OSDHideWindow(g_api, graph, w);
    }
}
