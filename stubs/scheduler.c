/* Stand-in for the recording scheduler service (IProgScheduler_...), not the service itself: an
 * instance per create holding the params it was given, destroy, leave control. StandIn_Scheduler...
 * calls fire the service's events through the helper of the last instance created. */
#include "standin.h"
#include <stdlib.h>

typedef struct Helper Helper;

/* One entry per scheduler handler, in the order of the C# Win.Scheduler.CBackApiHalpper. */
struct Helper {
    uint8_t (*DoCommand)(Helper*, int item, int cmd, const wchar* param);
    uint8_t (*DoReminder)(Helper*, int item, void* params);
    uint8_t (*SetChannel)(Helper*, int item, void* params);
    uint8_t (*UpdateList)(Helper*);
    uint8_t (*Error)(Helper*, int item, int error);
    uint8_t (*RecordEvent)(Helper*, uint8_t start, int64_t start_time, void* item);
};

#define DISEQ_ITEM_SIZE 56
#define DISEQ_MAX 10
#define SITEM_SIZE 6936

#pragma pack(push,1)
typedef struct {
    Helper* api;
    wchar data_path[260];
    uint8_t pip_mode;
    int32_t mode;
    wchar login[64];
    wchar password[64];
} SCreateInstanceParams;

typedef struct {
    uint8_t channel_id[CHANNEL_ID_SIZE];
    wchar text[2000];
    int64_t start;      /* file time */
    int64_t duration;   /* 100 ns ticks */
} SReminderParams;

typedef struct {
    uint8_t channel_id[CHANNEL_ID_SIZE];
    int32_t count;
    uint8_t items[DISEQ_MAX][DISEQ_ITEM_SIZE];
    int32_t mode;
} TSetChannelParams;
#pragma pack(pop)

typedef struct {
    SCreateInstanceParams params;
    uint8_t in_control;
} Instance;

static Instance* g_sched;
static int g_destroyed;

uint8_t IProgScheduler_CreateInstance(SCreateInstanceParams* p, Instance** out)
{
    if (!p || !p->api || !out) return 0;
    Instance* s = calloc(1, sizeof(Instance));
    standin_copy(&s->params, p, sizeof(SCreateInstanceParams));
    s->in_control = 1;
    *out = g_sched = s;
    return 1;
}

void IProgScheduler_DestroyInstance(Instance* s)
{
    if (s == g_sched) g_sched = NULL;
    free(s);
    g_destroyed++;
}

void IProgScheduler_LeaveControl(void)
{
    if (g_sched) g_sched->in_control = 0;
}

int StandIn_SchedulerDestroyed(void) { return g_destroyed; }

uint8_t StandIn_SchedulerCommand(int item, int cmd, const wchar* param)
{
    return g_sched ? g_sched->params.api->DoCommand(g_sched->params.api, item, cmd, param) : 0;
}

uint8_t StandIn_SchedulerReminder(int item, const void* channel_id, const wchar* text, int64_t start, int64_t duration)
{
    SReminderParams r;
    if (!g_sched) return 0;
    standin_zero(&r, sizeof r);
    standin_copy(r.channel_id, channel_id, CHANNEL_ID_SIZE);
    standin_wcopy(r.text, text, 2000);
    r.start = start;
    r.duration = duration;
    return g_sched->params.api->DoReminder(g_sched->params.api, item, &r);
}

/* items: count native DiSEqC tree items of 56 bytes each, at most 10. */
uint8_t StandIn_SchedulerSetChannel(int item, int mode, const void* channel_id, const void* items, int count)
{
    TSetChannelParams c;
    if (!g_sched || count > DISEQ_MAX) return 0;
    standin_zero(&c, sizeof c);
    standin_copy(c.channel_id, channel_id, CHANNEL_ID_SIZE);
    c.count = count;
    standin_copy(c.items, items, (size_t)count * DISEQ_ITEM_SIZE);
    c.mode = mode;
    return g_sched->params.api->SetChannel(g_sched->params.api, item, &c);
}

uint8_t StandIn_SchedulerUpdateList(void)
{
    return g_sched ? g_sched->params.api->UpdateList(g_sched->params.api) : 0;
}

uint8_t StandIn_SchedulerError(int item, int error)
{
    return g_sched ? g_sched->params.api->Error(g_sched->params.api, item, error) : 0;
}

/* The item is the scheduler's record (ID at 0, type at 4), otherwise empty. */
uint8_t StandIn_SchedulerRecordEvent(uint8_t start, int64_t start_time, int item_id)
{
    uint8_t it[SITEM_SIZE];
    if (!g_sched) return 0;
    standin_zero(it, sizeof it);
    *(int32_t*)it = item_id;
    *(int32_t*)(it + 4) = 2; /* EType.Record */
    return g_sched->params.api->RecordEvent(g_sched->params.api, start, start_time, it);
}
