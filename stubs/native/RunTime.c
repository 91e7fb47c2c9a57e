/* Stand-in for the IEDs that the maker's MMS client driver RunTime talks to over TCP 102. Plain:
 * nothing is sent on the network. The IEDs are those of pClient.so (see pClient.c), loaded from
 * this library's folder. While the driver runs (StartClientDriver until stopClientDriver) it tells
 * the program when an IED is connected or disconnected, hands the value of each leaf the program
 * mapped through the value callback when it changes (and every 10 s, as a poll). It delivers no
 * reports: the program enables a report control block through pClient (xEnableReport), and an
 * IED sends that block's reports to the client that enabled it (pClient.c). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define NAMELEN 130
#define VALLEN 256
#define MAXMAP 1024
#define MAXSRV 256

#pragma pack(push, 4)
typedef struct { int cmd, srvrInd, domInd; void *appPtr; void *dllPtr; char domName[130], varName[130]; int varInd; } APP_STRUCT;
typedef struct { char RptID[130]; char OptFlds[16]; int SqNum; int ms, day; char DatSetNa[129]; int BufOvfl, SubSeqNum, MoreSegmentsFollow;
                 char EntryID[128]; int ConfRev; char Reason[32]; } REPORT_HEADER;
#pragma pack(pop)
typedef struct { void *app; char val[VALLEN]; } OUTV;

typedef int (*ValueCb)(void **, int, int, short, float, const char *, const char *, void **, const char *, void **, const char *, int, int);
typedef int (*HeaderCb)(REPORT_HEADER *, int, int);
typedef int (*EndCb)(int);
typedef int (*ConnCb)(const char *, int);

static ValueCb valueCb; static HeaderCb headerCb; static EndCb endCb; static ConnCb connCb, discCb;
static void (*set_appdata)(const char *); static long (*map)(int, const char *, const char *, void *);
static void (*unmap_all)(void); static int (*connected)(int, char *, int); static int (*write_leaf)(long, const char *);
static void (*touch)(long); static int (*take_changed)(OUTV *, int);

static struct { int srv, domInd; char dom[NAMELEN]; } doms[MAXMAP]; static int ndoms;
static int srvUsed[MAXSRV], srvUp[MAXSRV];
/* Each GetCallBacks starts a new session; a driver loop of an earlier one ends (the program may
 * abort the thread that ran it). */
static volatile int session, running, stopping;
static OUTV out[MAXMAP];

static int bind_ied(void)
{
    Dl_info self;
    char path[1200];
    void *h;
    if (take_changed) return 0;
    if (!dladdr((void *)bind_ied, &self) || !self.dli_fname) return -1;
    snprintf(path, sizeof path, "%s", self.dli_fname);
    strcpy(strrchr(path, '/') ? strrchr(path, '/') + 1 : path, "pClient.so");
    if (!(h = dlopen(path, RTLD_NOW | RTLD_LOCAL))) return -1;
    set_appdata = dlsym(h, "ied_set_appdata"); map = dlsym(h, "ied_map"); unmap_all = dlsym(h, "ied_unmap_all");
    connected = dlsym(h, "ied_connected"); write_leaf = dlsym(h, "ied_write"); touch = dlsym(h, "ied_touch");
    take_changed = dlsym(h, "ied_take_changed");
    return take_changed ? 0 : -1;
}

int GetCallBacks(ValueCb v, HeaderCb hdr, EndCb end, void *write, const char *appData, ConnCb conn, ConnCb disc)
{
    session++;
    valueCb = v; headerCb = hdr; endCb = end; connCb = conn; discCb = disc;
    ndoms = 0;
    memset(srvUsed, 0, sizeof srvUsed);
    memset(srvUp, 0, sizeof srvUp);
    if (bind_ied()) return -1;
    unmap_all();
    set_appdata(appData);
    return 0;
}

int InitializeClientDriver(int argc, const char *args) { return bind_ied(); }

int mapAppDLL(APP_STRUCT *a)
{
    if (bind_ied() || a->srvrInd < 0 || a->srvrInd >= MAXSRV) return -1;
    a->dllPtr = (void *)map(a->srvrInd, a->domName, a->varName, a->appPtr);
    srvUsed[a->srvrInd] = 1;
    for (int i = 0; i < ndoms; i++)
        if (doms[i].srv == a->srvrInd && doms[i].domInd == a->domInd) return 0;
    if (ndoms < MAXMAP) {
        doms[ndoms].srv = a->srvrInd; doms[ndoms].domInd = a->domInd;
        snprintf(doms[ndoms++].dom, NAMELEN, "%s", a->domName);
    }
    return 0;
}

int mapReportControlBlock(const char *ref, int type, int srv, int domInd, int id)
{
    for (int i = 0; i < ndoms; i++)
        if (doms[i].srv == srv && doms[i].domInd == domInd)
            return 0;
    return -1;
}

static void stamp(char *t, size_t len)
{
    struct timespec ts; struct tm tm;
    clock_gettime(CLOCK_REALTIME, &ts);
    localtime_r(&ts.tv_sec, &tm);
    snprintf(t, len, "%02d-%02d-%02d %02d:%02d:%02d.%03ld", tm.tm_mday, tm.tm_mon + 1, tm.tm_year % 100,
             tm.tm_hour, tm.tm_min, tm.tm_sec, ts.tv_nsec / 1000000);
}

static void send_values(int n, int rcbId)
{
    char t[32];
    void *none = NULL;
    stamp(t, sizeof t);
    for (int i = 0; i < n && !stopping; i++) {
        void *app = out[i].app;
        valueCb(&app, 5, 0, 0, 0.0f, out[i].val, "", &none, "", &none, t, 0, rcbId);
    }
}

static void connections(int end)
{
    char name[NAMELEN];
    for (int s = 0; s < MAXSRV; s++) {
        if (!srvUsed[s]) continue;
        int up = !end && connected(s, name, sizeof name);
        if (end) connected(s, name, sizeof name);
        if (up != srvUp[s]) {
            srvUp[s] = up;
            (up ? connCb : discCb)(name, s);
        }
    }
}

int StartClientDriver(void)
{
    int tick = 0, mine = session;
    if (bind_ied()) return -1;
    running = mine;
    stopping = 0;
    while (!stopping && mine == session) {
        connections(0);
        if (++tick % 100 == 0) touch(0);
        send_values(take_changed(out, MAXMAP), -1);
        usleep(100000);
    }
    if (mine == session) connections(1);
    if (running == mine) running = 0;
    return 0;
}

int stopClientDriver(void)
{
    stopping = 1;
    for (int i = 0; i < 50 && running; i++) usleep(100000);
    return 0;
}

int WriteOperation(int mode, void *leaf, int type, int dig, int ana, float f, const char *str, const char *strLong, char *cause)
{
    char v[VALLEN];
    if (cause) cause[0] = '\0';
    if (bind_ied()) return -1;
    switch (type) {
    case 1: snprintf(v, sizeof v, "%s", dig ? "true" : "false"); break;
    case 2: snprintf(v, sizeof v, "%d", ana); break;
    case 3: snprintf(v, sizeof v, "%s", strLong ? strLong : ""); break;
    case 4: snprintf(v, sizeof v, "%g", f); break;
    default: snprintf(v, sizeof v, "%s", str ? str : ""); break;
    }
    return write_leaf((long)leaf, v);
}

int ReadOperation(void *leaf)
{
    if (bind_ied()) return -1;
    touch((long)leaf);
    return 0;
}
