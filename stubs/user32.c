/* Stand-in for the user32/kernel32 window functions the library calls; it is not Windows.
 * An in-process table of window classes and windows: window handles are small non-null
 * numbers handed out here, and SendMessageW calls the target window's procedure at once. */
#include "standin.h"

typedef int (*WndProc)(void* hwnd, uint32_t msg, uint32_t wParam, void* lParam);

/* tagWNDCLASSW as the library declares it (natural alignment). */
typedef struct {
    uint32_t style; WndProc lpfnWndProc; int cbClsExtra, cbWndExtra;
    void *hInstance, *hIcon, *hCursor, *hbrBackground;
    const wchar *lpszMenuName, *lpszClassName;
} WNDCLASSW;

#define MAX_CLASSES 16
#define MAX_WINDOWS 64
#define NAME_LEN 64

static struct { wchar name[NAME_LEN]; WndProc proc; } g_classes[MAX_CLASSES];
/* cls is the class index + 1; 0 marks a free slot. */
static struct { int cls; void* parent; } g_windows[MAX_WINDOWS];
static char g_module;

static int same_name(const wchar* a, const wchar* b)
{
    while (*a && *a == *b) { a++; b++; }
    return *a == *b;
}

static int find_class(const wchar* name)
{
    for (int i = 0; i < MAX_CLASSES; i++)
        if (g_classes[i].proc && same_name(g_classes[i].name, name)) return i;
    return -1;
}

/* The slot of a live window handle, or -1. */
static int window_slot(void* hwnd)
{
    intptr_t i = (intptr_t)hwnd - 1;
    return (i >= 0 && i < MAX_WINDOWS && g_windows[i].cls) ? (int)i : -1;
}

void* GetModuleHandleW(const wchar* name) { return name ? NULL : &g_module; }

uint16_t RegisterClassW(const WNDCLASSW* wc)
{
    if (!wc->lpfnWndProc || standin_wlen(wc->lpszClassName) >= NAME_LEN
        || find_class(wc->lpszClassName) >= 0) return 0;
    for (int i = 0; i < MAX_CLASSES; i++)
        if (!g_classes[i].proc) {
            standin_wcopy(g_classes[i].name, wc->lpszClassName, NAME_LEN);
            g_classes[i].proc = wc->lpfnWndProc;
            return (uint16_t)(0xC000 + i);
        }
    return 0;
}

int UnregisterClassW(const wchar* name, void* instance)
{
    int c = find_class(name);
    if (c < 0) return 0;
    for (int i = 0; i < MAX_WINDOWS; i++)
        if (g_windows[i].cls == c + 1) return 0; /* a window of the class still exists */
    g_classes[c].proc = NULL;
    return 1;
}

void* CreateWindowExW(uint32_t ex_style, const wchar* cls, const wchar* title, uint32_t style,
                      int x, int y, int w, int h, void* parent, void* menu, void* instance, void* param)
{
    int c = find_class(cls);
    if (c < 0) return NULL;
    for (int i = 0; i < MAX_WINDOWS; i++)
        if (!g_windows[i].cls) {
            g_windows[i].cls = c + 1;
            g_windows[i].parent = parent;
            return (void*)(intptr_t)(i + 1);
        }
    return NULL;
}

/* Windows under parent (NULL: top-level) after child_after, whose class is cls (NULL: any). */
void* FindWindowExW(void* parent, void* child_after, const wchar* cls, const wchar* title)
{
    int c = cls ? find_class(cls) : -1;
    if (cls && c < 0) return NULL;
    for (int i = child_after ? window_slot(child_after) + 1 : 0; i < MAX_WINDOWS; i++)
        if (g_windows[i].cls && g_windows[i].parent == parent && (!cls || g_windows[i].cls == c + 1))
            return (void*)(intptr_t)(i + 1);
    return NULL;
}

int DestroyWindow(void* hwnd)
{
    int i = window_slot(hwnd);
    if (i < 0) return 0;
    g_windows[i].cls = 0;
    return 1;
}

void* GetParent(void* hwnd)
{
    int i = window_slot(hwnd);
    return i < 0 ? NULL : g_windows[i].parent;
}

int DefWindowProcW(void* hwnd, uint32_t msg, uint32_t wParam, void* lParam) { return 0; }

int SendMessageW(void* hwnd, uint32_t msg, uint32_t wParam, void* lParam)
{
    int i = window_slot(hwnd);
    return i < 0 ? 0 : g_classes[g_windows[i].cls - 1].proc(hwnd, msg, wParam, lParam);
}
