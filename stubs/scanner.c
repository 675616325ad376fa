/* Stand-in for the engine's channel scanner and for the kernel32 file mapping that holds its
 * channels buffer. Not the engine: StandIn_ScannerTransponder says which channel and
 * delivery-system records a transponder carries (the tuner's side), and a scan of that
 * transponder copies them into the buffer. Its use of calloc/free links libc, through which
 * Mono also finds msvcrt's malloc/free (Module1.@new/delete). */
#include "standin.h"
#include <stdlib.h>

#define DS_SIZE 800

#pragma pack(push, 1)
typedef struct {
    uint8_t exclusive_mode, single_service_mode, async_mode;
    uint8_t* buffer;
    int32_t size;
} TCreateScannerEnvironmentParams;

typedef struct {
    uint8_t device_and_name[269];
    int32_t frequency;
} TTransponderInfo4;
#pragma pack(pop)

typedef struct { TCreateScannerEnvironmentParams p; uint8_t terminated; } Env;

static struct { int32_t frequency; uint8_t* channels; int nch; uint8_t* ds; int nds; } g_tp[8];
static int g_ntp;

/* The transponder at frequency carries nch channel records and nds delivery-system records. */
void StandIn_ScannerTransponder(int32_t frequency, const void* channels, int nch, const void* ds, int nds)
{
    int i = 0;
    while (i < g_ntp && g_tp[i].frequency != frequency) i++;
    if (i == g_ntp) {
        if (g_ntp == 8) return;
        g_ntp++;
    } else {
        free(g_tp[i].channels);
        free(g_tp[i].ds);
    }
    g_tp[i].frequency = frequency;
    g_tp[i].channels = malloc((size_t)nch * CHANNEL_SIZE);
    standin_copy(g_tp[i].channels, channels, (size_t)nch * CHANNEL_SIZE);
    g_tp[i].nch = nch;
    g_tp[i].ds = malloc((size_t)nds * DS_SIZE);
    standin_copy(g_tp[i].ds, ds, (size_t)nds * DS_SIZE);
    g_tp[i].nds = nds;
}

void* Scanner_CreateEnvironment(TCreateScannerEnvironmentParams* p)
{
    Env* env = calloc(1, sizeof(Env));
    env->p = *p;
    return env;
}

/* Buffer: total size at 0, channel count at 4, delivery-system count at 8, channel records from
 * 12, delivery-system records packed at the end. A transponder the tuner does not lock (unknown,
 * or the environment terminated) leaves a channel count of -1. */
int32_t Scanner_ScanTrasponder(Env* env, TTransponderInfo4* ti, uint8_t append)
{
    uint8_t* b = env->p.buffer;
    int32_t* h = (int32_t*)b;
    int i = 0;
    while (i < g_ntp && g_tp[i].frequency != ti->frequency) i++;
    h[0] = env->p.size;
    if (env->terminated || i == g_ntp) {
        h[1] = -1;
        h[2] = 0;
    } else {
        if (!append || h[1] < 0) h[1] = h[2] = 0;
        standin_copy(b + 12 + (size_t)h[1] * CHANNEL_SIZE, g_tp[i].channels, (size_t)g_tp[i].nch * CHANNEL_SIZE);
        h[1] += g_tp[i].nch;
        /* The earlier records move down to make room for the new ones after them. */
        standin_copy(b + h[0] - (size_t)(h[2] + g_tp[i].nds) * DS_SIZE, b + h[0] - (size_t)h[2] * DS_SIZE, (size_t)h[2] * DS_SIZE);
        h[2] += g_tp[i].nds;
        standin_copy(b + h[0] - (size_t)g_tp[i].nds * DS_SIZE, g_tp[i].ds, (size_t)g_tp[i].nds * DS_SIZE);
    }
    if (g_api) g_api->ScannerEvent(g_api, env, h[1] >= 0);
    return h[1];
}

uint8_t Scanner_Terminated(Env* env) { env->terminated = 1; return 1; }

uint8_t Scanner_DestroyEnvironment(Env* env) { free(env); return 1; }

/* kernel32: a mapping is a handle to zeroed memory; its views share that memory. */
static struct { uint8_t* data; int refs; } g_maps[4];
static int g_open; /* handles and views given out minus release calls */

void* CreateFileMappingW(void* file, void* sa, uint32_t protect, uint32_t size_high, uint32_t size_low, const wchar* name)
{
    int i = 0;
    while (i < 4 && g_maps[i].refs) i++;
    if (i == 4) return NULL;
    g_maps[i].data = calloc(1, size_low);
    g_maps[i].refs = 1;
    g_open++;
    return &g_maps[i];
}

void* MapViewOfFile(void* mapping, uint32_t access, uint32_t offset_high, uint32_t offset_low, uint32_t size)
{
    int i = 0;
    while (i < 4 && (void*)&g_maps[i] != mapping) i++;
    if (i == 4 || !g_maps[i].refs) return NULL;
    g_maps[i].refs++;
    g_open++;
    return g_maps[i].data;
}

static int32_t release(int i)
{
    g_open--;
    if (i == 4 || !g_maps[i].refs) return 0;
    if (--g_maps[i].refs == 0) {
        free(g_maps[i].data);
        g_maps[i].data = NULL;
    }
    return 1;
}

int32_t UnmapViewOfFile(void* view)
{
    int i = 0;
    while (i < 4 && (!g_maps[i].refs || g_maps[i].data != view)) i++;
    return release(i);
}

int32_t CloseHandle(void* handle)
{
    int i = 0;
    while (i < 4 && (void*)&g_maps[i] != handle) i++;
    return release(i);
}

/* How many mapping handles and views are still open: a release too many makes it drop below. */
int StandIn_OpenMappings(void) { return g_open; }
