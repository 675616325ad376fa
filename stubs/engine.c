/* Stand-in engine: start/stop state and the C-runtime functions the library calls.
 * Not the real engine; see standin.h. */
#include "standin.h"
#include <stdlib.h>

Api* g_api;
static int g_preinitialized, g_started;

/* volatile keeps gcc from turning these loops into calls to memcpy/memset. */
void standin_copy(void* dst, const void* src, size_t n)
{
    volatile uint8_t* d = dst; const uint8_t* s = src;
    while (n--) *d++ = *s++;
}

void standin_zero(void* dst, size_t n)
{
    volatile uint8_t* d = dst;
    while (n--) *d++ = 0;
}

size_t standin_wlen(const wchar* s)
{
    size_t n = 0;
    while (s[n]) n++;
    return n;
}

void standin_wcopy(wchar* dst, const wchar* src, size_t max)
{
    size_t n = src ? standin_wlen(src) : 0;
    if (n > max - 1) n = max - 1;
    standin_copy(dst, src, n * sizeof(wchar));
    dst[n] = 0;
}

/* msvcrt */
void* memset(void* p, int v, uint32_t n)
{
    volatile uint8_t* d = p;
    while (n--) *d++ = (uint8_t)v;
    return p;
}

void* memcpy(void* d, const void* s, uint32_t n) { standin_copy(d, s, n); return d; }

uint32_t wcslen(const wchar* s) { return (uint32_t)standin_wlen(s); }

/* Preinitialization params: five flag bytes, then the config path and file name. */
uint8_t Engine_Preinitialization(void* params) { (void)params; g_preinitialized = 1; return 1; }

typedef struct { Api* api; void* main_window; } TStartParams;

uint8_t Engine_Start(TStartParams* p)
{
    if (g_started || !p || !p->api) return 0;
    g_api = p->api;
    g_started = 1;
    return 1;
}

uint8_t Engine_IsStarted(void) { return (uint8_t)g_started; }

uint8_t Engine_Stop(void)
{
    if (!g_started) return 0;
    g_started = 0;
    g_api = NULL;
    return 1;
}

/* The application state last reported (EApplicationState2: 1 suspend ... 6 session closing);
 * an unknown one is refused. */
static int g_app_state;

uint8_t Engine_ChangingApplicationState(int state)
{
    if (state < 1 || state > 6) return 0;
    g_app_state = state;
    return 1;
}

int StandIn_ApplicationState(void) { return g_app_state; }

uint8_t Engine_Finalization(void)
{
    if (g_started) Engine_Stop();
    g_preinitialized = 0;
    return 1;
}
