/* Stand-in for the maker's native sampled-values library "Server" that SVHelper loads with
 * LoadLibrary (IEC 61850-9-2 sampled values):
 *  - returnSVIDlistFromPcap lists the 9-2 streams of a classic .pcap file (svID, dataset, MACs,
 *    first time, channels, highest smpCnt, ASDUs, per-channel min/max, APPID, VLAN) in an array
 *    below 2 GiB, as the C# walks it with 32-bit arithmetic;
 *  - startPlotFromPCAP / stopPlotFromPCAP replay the streams SVplotConfiguration chose, with the
 *    scale and offset of setScaleFactorAndOffset, through the initializeSVex callback, and end
 *    with "SV_PLOT_STOP" through the InitializePCAPloading callback;
 *  - convertPCAPtoCOMTRADE writes <dir>/<name>_Data.DAT (ASCII COMTRADE data of the chosen
 *    channels) and reports progress and the per-stream summary through the InitalizeStatus
 *    callback, from which the C# writes the .CFG;
 *  - startSVscanning / stopSVscanning capture live on a card with libpcap and report each stream
 *    through the RegisterSmvCallBackNew callback; startSavingSVpackets / stopsSavingSVpackets
 *    save the chosen streams' frames to <dir>/<name>.PCAP and hand their samples to the trend.
 * The other settings calls keep what they are given and answer with an empty error text. */
#define _GNU_SOURCE
#include <pcap/pcap.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <time.h>
#include <unistd.h>

#define MAXCH 24
#define MAXSTREAMS 64
#define MAXPLOT 3
#define BATCH 80

#pragma pack(push, 4)
typedef struct
{
    char svID[130], svDataset[130], dMAC[20], sMAC[20], svTime[30];
    int NoOfChannels, smplRate, numASDU;
    float max[MAXCH], min[MAXCH];
    char appId[10];
    int vlanID, priority;
} PCAPSV_Struct;
typedef struct
{
    unsigned int count;
    PCAPSV_Struct *list;
} PCAP_SVID_List;
#pragma pack(pop)

typedef void (*status_cb)(const char *);
typedef void (*data_cb)(float *, float *, float *, float *, float *, float *, float *, float *, float *, float *, float *,
                        float *, float *, float *, float *, float *, float *, float *, float *, float *, float *, float *,
                        float *, float *, float *, float *, float *, float *, float *, const char *, const char *, float *,
                        unsigned int);
typedef void (*reg_cb)(const char *svID, int datSetPres, const char *datSet, unsigned short smpCnt, char smpSynch,
                       int refrTmPres, unsigned int sec, unsigned int fraction, unsigned int quality, int smpRatePres,
                       unsigned short smpRate, void *lArray, unsigned short smpLen, const char *dstMac,
                       const char *srcMac, const char *n, int q_index, int nASDU, const char *appID, int vlanID,
                       int priority);

static status_cb feedbackCb, statusCb;
static data_cb dataCb;
static reg_cb regCb;

/* One ASDU as decoded from a frame. */
typedef struct
{
    char svID[130], datSet[130], dMAC[20], sMAC[20];
    int appId, vlan, prio, nASDU, smpCnt, smpSynch, smpRate, refrTmPres, nch;
    unsigned int sec, fraction;
    int32_t val[MAXCH];
    double ts;
} asdu_t;

/* ---- BER / frame decoding ---- */

static int ber_len(const uint8_t *p, const uint8_t *end, size_t *len)
{
    if (p >= end)
        return -1;
    if (!(p[0] & 0x80))
    {
        *len = p[0];
        return 1;
    }
    int n = p[0] & 0x7f;
    if (n < 1 || n > 3 || p + n >= end)
        return -1;
    *len = 0;
    for (int i = 1; i <= n; i++)
        *len = (*len << 8) | p[i];
    return n + 1;
}

static unsigned int be(const uint8_t *p, size_t n)
{
    unsigned int v = 0;
    for (size_t i = 0; i < n && i < 4; i++)
        v = (v << 8) | p[i];
    return v;
}

static void mac_text(char *out, const uint8_t *m)
{
    sprintf(out, "%02X-%02X-%02X-%02X-%02X-%02X", m[0], m[1], m[2], m[3], m[4], m[5]);
}

/* Calls fn for each ASDU of a 9-2 frame; returns the number of ASDUs, 0 if it is no SV frame. */
static int decode_frame(const uint8_t *f, size_t len, double ts, void (*fn)(asdu_t *, void *), void *ctx)
{
    asdu_t a;
    size_t off = 12, l;
    int n, count = 0;
    if (len < 22)
        return 0;
    memset(&a, 0, sizeof a);
    a.ts = ts;
    mac_text(a.dMAC, f);
    mac_text(a.sMAC, f + 6);
    if (f[12] == 0x81 && f[13] == 0x00)
    {
        a.prio = f[14] >> 5;
        a.vlan = ((f[14] & 0x0f) << 8) | f[15];
        off = 16;
    }
    if (off + 10 > len || f[off] != 0x88 || f[off + 1] != 0xBA)
        return 0;
    a.appId = be(f + off + 2, 2);
    const uint8_t *p = f + off + 10, *end = f + len;
    if (p >= end || *p != 0x60 || (n = ber_len(p + 1, end, &l)) < 0)
        return 0;
    p += 1 + n;
    if (p + l < end)
        end = p + l;
    while (p < end)
    {
        uint8_t tag = *p;
        if ((n = ber_len(p + 1, end, &l)) < 0 || p + 1 + n + l > end)
            return count;
        p += 1 + n;
        if (tag == 0x80)
            a.nASDU = be(p, l);
        else if (tag == 0xA2)
        {
            const uint8_t *q = p, *qend = p + l;
            while (q < qend)
            {
                size_t al;
                int an = ber_len(q + 1, qend, &al);
                if (*q != 0x30 || an < 0 || q + 1 + an + al > qend)
                    return count;
                const uint8_t *r = q + 1 + an, *rend = r + al;
                a.svID[0] = a.datSet[0] = 0;
                a.nch = a.refrTmPres = a.smpRate = 0;
                while (r < rend)
                {
                    size_t el;
                    uint8_t et = *r;
                    int en = ber_len(r + 1, rend, &el);
                    if (en < 0 || r + 1 + en + el > rend)
                        return count;
                    r += 1 + en;
                    switch (et)
                    {
                    case 0x80:
                        snprintf(a.svID, sizeof a.svID, "%.*s", (int)el, r);
                        break;
                    case 0x81:
                        snprintf(a.datSet, sizeof a.datSet, "%.*s", (int)el, r);
                        break;
                    case 0x82:
                        a.smpCnt = be(r, el);
                        break;
                    case 0x84:
                        if (el >= 8)
                        {
                            a.refrTmPres = 1;
                            a.sec = be(r, 4);
                            a.fraction = be(r + 4, 3);
                        }
                        break;
                    case 0x85:
                        a.smpSynch = be(r, el);
                        break;
                    case 0x86:
                        a.smpRate = be(r, el);
                        break;
                    case 0x87:
                        a.nch = el / 8 > MAXCH ? MAXCH : el / 8;
                        for (int c = 0; c < a.nch; c++)
                            a.val[c] = (int32_t)be(r + 8 * c, 4);
                        break;
                    }
                    r += el;
                }
                count++;
                fn(&a, ctx);
                q = rend;
            }
        }
        p += l;
    }
    return count;
}

/* ---- classic pcap files ---- */

typedef struct
{
    FILE *f;
    int swap, nano;
    uint8_t buf[65536];
} pcapfile_t;

static uint32_t sw(pcapfile_t *pf, uint32_t v)
{
    return pf->swap ? __builtin_bswap32(v) : v;
}

static char *unix_path(const char *s)
{
    char *p = strdup(s ? s : "");
    for (char *c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

static int pcap_open_file(pcapfile_t *pf, const char *path, char *err, unsigned int errSize)
{
    uint32_t h[6];
    char *p = unix_path(path);
    pf->f = fopen(p, "rb");
    free(p);
    if (!pf->f)
    {
        snprintf(err, errSize, "Unable to open PCAP file");
        return -1;
    }
    if (fread(h, 4, 6, pf->f) != 6 || (h[0] != 0xa1b2c3d4 && h[0] != 0xd4c3b2a1 && h[0] != 0xa1b23c4d && h[0] != 0x4d3cb2a1))
    {
        fclose(pf->f);
        snprintf(err, errSize, "Not a valid PCAP file");
        return -1;
    }
    pf->swap = h[0] == 0xd4c3b2a1 || h[0] == 0x4d3cb2a1;
    pf->nano = h[0] == 0xa1b23c4d || h[0] == 0x4d3cb2a1;
    return 0;
}

/* Next record: its length, or -1 at the end. */
static int pcap_next_rec(pcapfile_t *pf, double *ts)
{
    uint32_t r[4];
    if (fread(r, 4, 4, pf->f) != 4)
        return -1;
    uint32_t incl = sw(pf, r[2]);
    if (incl > sizeof pf->buf || fread(pf->buf, 1, incl, pf->f) != incl)
        return -1;
    *ts = sw(pf, r[0]) + sw(pf, r[1]) / (pf->nano ? 1e9 : 1e6);
    return (int)incl;
}

/* ---- stream table of a listing ---- */

typedef struct
{
    PCAPSV_Struct *s;
    int n;
} listing_t;

static void list_asdu(asdu_t *a, void *ctx)
{
    listing_t *l = ctx;
    PCAPSV_Struct *s = NULL;
    for (int i = 0; i < l->n && !s; i++)
        if (!strcmp(l->s[i].svID, a->svID) && !strcmp(l->s[i].sMAC, a->sMAC))
            s = &l->s[i];
    if (!s)
    {
        if (l->n == MAXSTREAMS)
            return;
        s = &l->s[l->n++];
        memset(s, 0, sizeof *s);
        strcpy(s->svID, a->svID);
        strcpy(s->svDataset, a->datSet);
        strcpy(s->dMAC, a->dMAC);
        strcpy(s->sMAC, a->sMAC);
        time_t t = (time_t)a->ts;
        struct tm tm;
        localtime_r(&t, &tm);
        snprintf(s->svTime, sizeof s->svTime, "%02d:%02d:%02d.%06d", tm.tm_hour, tm.tm_min, tm.tm_sec,
                 (int)((a->ts - (double)t) * 1e6));
        s->NoOfChannels = a->nch;
        s->numASDU = a->nASDU;
        snprintf(s->appId, sizeof s->appId, "0x%04X", a->appId);
        s->vlanID = a->vlan;
        s->priority = a->prio;
        for (int c = 0; c < a->nch; c++)
            s->min[c] = s->max[c] = a->val[c];
    }
    if (a->smpCnt > s->smplRate)
        s->smplRate = a->smpCnt;
    for (int c = 0; c < a->nch && c < s->NoOfChannels; c++)
    {
        if (a->val[c] < s->min[c])
            s->min[c] = a->val[c];
        if (a->val[c] > s->max[c])
            s->max[c] = a->val[c];
    }
}

static void *arena;
static size_t arenaLen;

/* Memory below 2 GiB: the C# walks the list with 32-bit pointer arithmetic. */
static void *low_alloc(size_t len)
{
    if (arena)
        munmap(arena, arenaLen);
    arena = NULL;
    len = (len + 0xffff) & ~(size_t)0xffff;
    for (int k = 0; k < 64 && !arena; k++)
    {
        void *want = (void *)(uintptr_t)(0x30000000u + k * 0x1000000u);
        void *p = mmap(want, len, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
        if (p == MAP_FAILED)
            continue;
        if (p != want || (uintptr_t)p + len > 0x7fffffffu)
        {
            munmap(p, len);
            continue;
        }
        arena = p;
        arenaLen = len;
    }
    return arena;
}

void returnSVIDlistFromPcap(const char *path, PCAP_SVID_List *out, char *err, unsigned int errSize)
{
    pcapfile_t *pf = malloc(sizeof *pf);
    listing_t l = {calloc(MAXSTREAMS, sizeof(PCAPSV_Struct)), 0};
    double ts;
    int len;
    err[0] = 0;
    out->count = 0;
    if (pcap_open_file(pf, path, err, errSize) == 0)
    {
        while ((len = pcap_next_rec(pf, &ts)) >= 0)
            decode_frame(pf->buf, len, ts, list_asdu, &l);
        fclose(pf->f);
        if (l.n == 0)
            snprintf(err, errSize, "No SV stream found in the PCAP file");
    }
    /* An empty list, rather than none, when nothing was found: the caller then lists nothing. */
    if ((out->list = low_alloc((l.n ? l.n : 1) * sizeof(PCAPSV_Struct))) != NULL)
    {
        memcpy(out->list, l.s, l.n * sizeof(PCAPSV_Struct));
        out->count = l.n;
    }
    free(l.s);
    free(pf);
}

void freeSVIDlist(void) {}
void setSVfilter(void *a, int na, void *b, int nb, void *c, int nc) {}

/* ---- registrations and settings ---- */

void InitializePCAPloading(status_cb cb) { feedbackCb = cb; }
void InitalizeStatus(status_cb cb) { statusCb = cb; }
void initializeSVex(data_cb cb) { dataCb = cb; }
void RegisterSmvCallBackNew(reg_cb cb) { regCb = cb; }

/* The streams chosen for plotting and COMTRADE. */
static struct
{
    char svID[130], mac[20], mask[MAXCH + 1];
    int rate;
    float scale[MAXCH], offset[MAXCH];
} plot[MAXPLOT];
static int nPlot;
static pthread_mutex_t plotLock = PTHREAD_MUTEX_INITIALIZER;

void SVplotConfiguration(char **svID, char **ch, char **mac, char **rate, char **type, int n, int delay, char *err,
                         int errLen, int buffLimit)
{
    pthread_mutex_lock(&plotLock);
    nPlot = n > MAXPLOT ? MAXPLOT : (n < 0 ? 0 : n);
    for (int i = 0; i < nPlot; i++)
    {
        snprintf(plot[i].svID, sizeof plot[i].svID, "%s", svID[i]);
        snprintf(plot[i].mac, sizeof plot[i].mac, "%s", mac[i]);
        snprintf(plot[i].mask, sizeof plot[i].mask, "%s", ch[i]);
        plot[i].rate = atoi(rate[i]);
        for (int c = 0; c < MAXCH; c++)
            plot[i].scale[c] = 1, plot[i].offset[c] = 0;
    }
    pthread_mutex_unlock(&plotLock);
    err[0] = 0;
}

void setScaleFactorAndOffset(char **scale, char **offset, int n, int timeDuration, int testDuration)
{
    for (int i = 0; i < n && i < MAXPLOT; i++)
        for (int c = 0; c < MAXCH; c++)
        {
            plot[i].scale[c] = atof(scale[i * MAXCH + c]);
            plot[i].offset[c] = atof(offset[i * MAXCH + c]);
        }
}

void setSvTriggerCondition(int pre, int post, int *sel, double *val, int *cond, int n) {}
void setGooseTriggerCondition(int pre, int post, void *gcRef, void *dsRef, void *mac, int *pos, int *cond, int *type,
                              void *val, int n) {}
void alignCOMTRADEusingSampleCount(int align, int *delays) {}

static int plot_index(const asdu_t *a)
{
    for (int i = 0; i < nPlot; i++)
        if (!strcmp(plot[i].svID, a->svID) && !strcasecmp(plot[i].mac, a->sMAC))
            return i;
    return -1;
}

/* ---- samples to the trend ---- */

typedef struct
{
    float w[MAXCH][BATCH], refr[BATCH], sec[BATCH], frac[BATCH], status[BATCH], cnt[BATCH], time[BATCH];
    int n;
    long total;
} batch_t;

static void flush(batch_t *batches, int i)
{
    batch_t *b = &batches[i];
    float *w[MAXCH];
    for (int c = 0; c < MAXCH; c++)
        w[c] = b->w[c];
    if (b->n && dataCb)
        dataCb(w[0], w[1], w[2], w[3], w[4], w[5], w[6], w[7], w[8], w[9], w[10], w[11], w[12], w[13], w[14], w[15],
               w[16], w[17], w[18], w[19], w[20], w[21], w[22], w[23], b->refr, b->sec, b->frac, b->status, b->cnt,
               plot[i].svID, plot[i].mac, b->time, b->n);
    b->n = 0;
}

static void plot_asdu(asdu_t *a, void *ctx)
{
    int i = plot_index(a);
    if (i < 0)
        return;
    batch_t *b = (batch_t *)ctx + i;
    for (int c = 0; c < MAXCH; c++)
        b->w[c][b->n] = c < a->nch ? a->val[c] * plot[i].scale[c] + plot[i].offset[c] : 0;
    b->refr[b->n] = a->refrTmPres;
    b->sec[b->n] = a->sec;
    b->frac[b->n] = a->fraction;
    b->status[b->n] = 0;
    b->cnt[b->n] = a->smpCnt;
    b->time[b->n] = b->total * 1000.0 / (plot[i].rate > 0 ? plot[i].rate : 4000);
    b->total++;
    if (++b->n == BATCH)
        flush(ctx, i);
}

/* Each start begins a new replay; an older one still running ends at its next frame. */
static volatile int replayGen;

typedef struct
{
    pcapfile_t pf;
    batch_t batches[MAXPLOT];
    int gen;
} replay_t;

static void *replay(void *arg)
{
    replay_t *r = arg;
    pcapfile_t *pf = &r->pf;
    double ts, first = -1;
    struct timespec t0, now;
    int len;
    clock_gettime(CLOCK_MONOTONIC, &t0);
    while (r->gen == replayGen && (len = pcap_next_rec(pf, &ts)) >= 0)
    {
        if (first < 0)
            first = ts;
        /* Frames are handed on at the pace they were captured. */
        clock_gettime(CLOCK_MONOTONIC, &now);
        double late = (ts - first) - ((now.tv_sec - t0.tv_sec) + (now.tv_nsec - t0.tv_nsec) / 1e9);
        if (late > 0.001)
            usleep(late > 1 ? 1000000 : (useconds_t)(late * 1e6));
        decode_frame(pf->buf, len, ts, plot_asdu, r->batches);
    }
    for (int i = 0; i < nPlot; i++)
        flush(r->batches, i);
    fclose(pf->f);
    free(r);
    if (feedbackCb)
        feedbackCb("SV_PLOT_STOP");
    return NULL;
}

void startPlotFromPCAP(const char *path, char *err, unsigned int errSize)
{
    replay_t *r = calloc(1, sizeof *r);
    pthread_t t;
    err[0] = 0;
    r->gen = ++replayGen;
    if (pcap_open_file(&r->pf, path, err, errSize) != 0)
    {
        free(r);
        return;
    }
    if (pthread_create(&t, NULL, replay, r) != 0)
    {
        fclose(r->pf.f);
        free(r);
        snprintf(err, errSize, "Unable to start the replay");
        return;
    }
    pthread_detach(t);
}

/* Does not wait: the replay thread's last callbacks may need the caller's thread. */
void stopPlotFromPCAP(void) { replayGen++; }

/* ---- COMTRADE from a capture ---- */

typedef struct
{
    int32_t *v[MAXPLOT];
    long n[MAXPLOT], cap[MAXPLOT];
    int nch[MAXPLOT];
    int32_t min[MAXPLOT][MAXCH], max[MAXPLOT][MAXCH];
    double first;
} comtrade_t;

static void comtrade_asdu(asdu_t *a, void *ctx)
{
    comtrade_t *ct = ctx;
    int i = plot_index(a);
    if (i < 0)
        return;
    if (ct->first < 0)
        ct->first = a->ts;
    if (ct->n[i] == ct->cap[i])
    {
        ct->cap[i] = ct->cap[i] ? ct->cap[i] * 2 : 4096;
        ct->v[i] = realloc(ct->v[i], ct->cap[i] * MAXCH * sizeof(int32_t));
    }
    if (ct->n[i] == 0)
    {
        ct->nch[i] = a->nch;
        for (int c = 0; c < MAXCH; c++)
            ct->min[i][c] = ct->max[i][c] = c < a->nch ? a->val[c] : 0;
    }
    for (int c = 0; c < MAXCH; c++)
    {
        int32_t v = c < a->nch ? a->val[c] : 0;
        ct->v[i][ct->n[i] * MAXCH + c] = v;
        if (v < ct->min[i][c])
            ct->min[i][c] = v;
        if (v > ct->max[i][c])
            ct->max[i][c] = v;
    }
    ct->n[i]++;
}

typedef struct
{
    pcapfile_t pf;
    char *file;
} convert_t;

/* The conversion runs on its own thread: the caller takes back the record name only after
 * convertPCAPtoCOMTRADE returns, and its handling of the last status needs that name. */
static void *convert(void *arg)
{
    convert_t *job = arg;
    comtrade_t ct;
    double ts;
    int len;
    long rows = 0;
    memset(&ct, 0, sizeof ct);
    ct.first = -1;
    while ((len = pcap_next_rec(&job->pf, &ts)) >= 0)
        decode_frame(job->pf.buf, len, ts, comtrade_asdu, &ct);
    fclose(job->pf.f);
    for (int i = 0; i < nPlot; i++)
        if (ct.n[i] > rows)
            rows = ct.n[i];
    FILE *out = rows ? fopen(job->file, "w") : NULL;
    free(job->file);
    free(job);
    if (!out)
    {
        for (int i = 0; i < MAXPLOT; i++)
            free(ct.v[i]);
        if (statusCb)
            statusCb("Total:0|DAT:-1");
        return NULL;
    }
    /* One row per sample: number, time in microseconds, then the chosen channels stream by stream. */
    int rate = nPlot && plot[0].rate > 0 ? plot[0].rate : 4000;
    for (long r = 0; r < rows; r++)
    {
        fprintf(out, "%ld,%lld", r + 1, (long long)(r * 1000000LL / rate));
        for (int i = 0; i < nPlot; i++)
            for (int c = 0; c < MAXCH && plot[i].mask[c]; c++)
                if (plot[i].mask[c] == '1')
                    fprintf(out, ",%d", r < ct.n[i] ? ct.v[i][r * MAXCH + c] : 0);
        fputc('\n', out);
    }
    fclose(out);
    char msg[64];
    snprintf(msg, sizeof msg, "Total:%ld|DAT:%ld", rows, rows * 2);
    if (statusCb)
        statusCb(msg);
    /* "Total:n|DAT:0|HH:mm:ss.ffffff|svID,MAC,min,max,...|JITTER": SVHelper takes the digits
     * after the point as microseconds, and the .CFG's start time needs them so. */
    size_t cap = 256 + nPlot * (300 + MAXCH * 24);
    char *sum = malloc(cap);
    time_t t = (time_t)(ct.first < 0 ? 0 : ct.first);
    struct tm tm;
    localtime_r(&t, &tm);
    int o = snprintf(sum, cap, "Total:%ld|DAT:0|%02d:%02d:%02d.%06d", rows, tm.tm_hour, tm.tm_min, tm.tm_sec,
                     (int)((ct.first - (double)t) * 1000000));
    for (int i = 0; i < nPlot; i++)
    {
        o += snprintf(sum + o, cap - o, "|%s,%s", plot[i].svID, plot[i].mac);
        for (int c = 0; c < ct.nch[i]; c++)
            o += snprintf(sum + o, cap - o, ",%d,%d", ct.min[i][c], ct.max[i][c]);
    }
    snprintf(sum + o, cap - o, "|JITTER");
    for (int i = 0; i < MAXPLOT; i++)
        free(ct.v[i]);
    /* Leaves the caller time to take the record name back. */
    usleep(200000);
    if (statusCb)
        statusCb(sum);
    free(sum);
    return NULL;
}

void convertPCAPtoCOMTRADE(const char *path, const char *name, const char *dir, char *err, unsigned int errSize)
{
    convert_t *job = malloc(sizeof *job);
    pthread_t t;
    err[0] = 0;
    if (pcap_open_file(&job->pf, path, err, errSize) != 0)
    {
        free(job);
        return;
    }
    char *d = unix_path(dir);
    size_t dl = strlen(d);
    job->file = malloc(dl + strlen(name) + 16);
    sprintf(job->file, "%s%s%s_Data.DAT", d, dl && d[dl - 1] == '/' ? "" : "/", name);
    free(d);
    if (pthread_create(&t, NULL, convert, job) != 0)
    {
        fclose(job->pf.f);
        free(job->file);
        free(job);
        snprintf(err, errSize, "Unable to start the COMTRADE conversion");
        return;
    }
    pthread_detach(t);
}

/* ---- live capture ---- */

static pcap_t *live;
static pthread_t liveThread;
static volatile int liveRun;
static pcap_dumper_t *dump;
static batch_t liveBatches[MAXPLOT];
static pthread_mutex_t dumpLock = PTHREAD_MUTEX_INITIALIZER;
static struct
{
    char svID[130], sMAC[20];
    double first;
    int maxCnt, lastCnt, reported;
} seen[MAXSTREAMS];
static int nSeen;

static void live_asdu(asdu_t *a, void *ctx)
{
    int q = 0;
    while (q < nSeen && (strcmp(seen[q].svID, a->svID) || strcmp(seen[q].sMAC, a->sMAC)))
        q++;
    if (q == nSeen && nSeen < MAXSTREAMS)
    {
        strcpy(seen[q].svID, a->svID);
        strcpy(seen[q].sMAC, a->sMAC);
        seen[q].first = a->ts;
        seen[q].maxCnt = seen[q].lastCnt = a->smpCnt;
        seen[q].reported = 0;
        nSeen++;
    }
    /* A stream is reported once, when its smpCnt has wrapped or a second has passed, so that its
     * rate (the highest smpCnt) is known. */
    if (q < MAXSTREAMS && !seen[q].reported)
    {
        if (a->smpCnt > seen[q].maxCnt)
            seen[q].maxCnt = a->smpCnt;
        if ((a->smpCnt < seen[q].lastCnt || a->ts - seen[q].first >= 1) && regCb)
        {
            char app[10];
            seen[q].reported = 1;
            snprintf(app, sizeof app, "0x%04X", a->appId);
            regCb(a->svID, a->datSet[0] != 0, a->datSet, a->smpCnt, (char)a->smpSynch, a->refrTmPres, a->sec,
                  a->fraction, 0, a->smpRate != 0, seen[q].maxCnt, NULL, a->nch * 8, a->dMAC, a->sMAC, "", q,
                  a->nASDU, app, a->vlan, a->prio);
        }
        seen[q].lastCnt = a->smpCnt;
    }
    if (ctx)
        plot_asdu(a, liveBatches);
}

static void *live_loop(void *arg)
{
    struct pcap_pkthdr *h;
    const u_char *data;
    while (liveRun)
    {
        int r = pcap_next_ex(live, &h, &data);
        if (r < 0)
            break;
        if (r == 0)
        {
            /* The card is read without blocking, so that a stop is seen within 50 ms. */
            struct pollfd p = {pcap_get_selectable_fd(live), POLLIN, 0};
            poll(&p, 1, 50);
            continue;
        }
        pthread_mutex_lock(&dumpLock);
        int saving = dump != NULL;
        if (decode_frame(data, h->caplen, h->ts.tv_sec + h->ts.tv_usec / 1e6, live_asdu, saving ? (void *)1 : NULL) &&
            saving)
            pcap_dump((u_char *)dump, h, data);
        pthread_mutex_unlock(&dumpLock);
    }
    return NULL;
}

void stopSVscanning(void);

void startSVscanning(const char *nic, char *err, unsigned int errSize, int subscribeOutMAC)
{
    char ebuf[PCAP_ERRBUF_SIZE];
    err[0] = 0;
    stopSVscanning();
    live = pcap_open_live(nic, 65535, 1, 100, ebuf);
    if (!live)
    {
        snprintf(err, errSize, "%s", ebuf);
        return;
    }
    pcap_setnonblock(live, 1, ebuf);
    nSeen = 0;
    liveRun = 1;
    if (pthread_create(&liveThread, NULL, live_loop, NULL) != 0)
    {
        liveRun = 0;
        pcap_close(live);
        live = NULL;
        snprintf(err, errSize, "Unable to start SV scanning");
    }
}

void stopsSavingSVpackets(void)
{
    pthread_mutex_lock(&dumpLock);
    if (dump)
        pcap_dump_close(dump);
    dump = NULL;
    for (int i = 0; i < nPlot; i++)
        flush(liveBatches, i);
    pthread_mutex_unlock(&dumpLock);
}

void stopSVscanning(void)
{
    if (!live)
        return;
    liveRun = 0;
    pthread_join(liveThread, NULL);
    stopsSavingSVpackets();
    pcap_close(live);
    live = NULL;
}

void startSavingSVpackets(const char *name, const char *dir, unsigned int fileSize, char *err, unsigned int errSize)
{
    err[0] = 0;
    if (!live)
    {
        snprintf(err, errSize, "SV scanning is not running");
        return;
    }
    char *d = unix_path(dir), *file = malloc(strlen(d) + strlen(name) + 16);
    size_t dl = strlen(d);
    sprintf(file, "%s%s%s.PCAP", d, dl && d[dl - 1] == '/' ? "" : "/", name);
    pthread_mutex_lock(&dumpLock);
    memset(liveBatches, 0, sizeof liveBatches);
    dump = pcap_dump_open(live, file);
    if (!dump)
        snprintf(err, errSize, "%s", pcap_geterr(live));
    pthread_mutex_unlock(&dumpLock);
    free(d);
    free(file);
}

void startReadingSVfile(void) {}
int stopReadingSVfile(void) { return 0; }
