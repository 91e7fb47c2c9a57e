/* Stand-in for the IEDs that the maker's MMS client library pClient (and RunTime, see RunTime.c)
 * talks to over TCP 102. Plain: nothing is sent on the network. Each IED the program adds
 * (xAddIed) accepts a connection; its data leaves are those of the program's own leaf file
 * AppData/IEC61850/<IED>-<index>-Tree.xml, each holding the last value the program wrote,
 * selected or operated (at first the zero value of its type). The datasets and report control
 * blocks come from the IED in the SCL file that leaf file was written from (its SCL attribute); an enabled
 * report control block sends a report when a value of its dataset changes, to this client only,
 * which enabled it. The ied_* exports give RunTime.so the same IEDs. */
#include <dirent.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <libxml/parser.h>
#include <libxml/tree.h>

#define NAMELEN 130
#define VALLEN 256
#define MAXIED 256

typedef struct { int srv; char dom[NAMELEN]; char name[NAMELEN]; char type[32]; char val[VALLEN]; void *app; int changed; } LEAFV;
typedef struct { char dom[NAMELEN]; char name[NAMELEN]; int n; char (*mdom)[NAMELEN]; char (*mem)[NAMELEN]; } DSV;
typedef struct { char dom[NAMELEN]; char name[NAMELEN]; char rptid[NAMELEN]; char ds[NAMELEN]; int confrev;
                 int srv, enabled, sq, pending; char ref[NAMELEN]; } RCBV;
typedef struct { char ip[64]; char name[NAMELEN]; int added, connected; char scl[VALLEN]; int sclRead; } IEDV;
typedef struct { void *app; char val[VALLEN]; } OUTV;

typedef void (*RptCb)(int, const char *, const char *, const char *, const char *, const char *, const char *,
                      const char *, const char *, const char *, const char *, const char *);
typedef void (*DiscCb)(int, const char *);

static pthread_mutex_t mtx = PTHREAD_MUTEX_INITIALIZER;
static LEAFV *lv; static int nlv, caplv;
static DSV *ds; static int nds;
static RCBV *rcb; static int nrcb;
static IEDV ied[MAXIED];
static char appdata[1024];
static RptCb rptCb;
static DiscCb discCb;

static void cpy(char *d, const char *s, size_t n) { snprintf(d, n, "%s", s ? s : ""); }

static const char *zero(const char *type)
{
    if (!strcmp(type, "RT_BOOL")) return "false";
    if ((strstr(type, "STRING") && strcmp(type, "RT_BIT_STRING")) || strstr(type, "TIME")) return "";
    return "0";
}

static int primitive(const LEAFV *l) { return strcmp(l->type, "RT_STR_START") && strcmp(l->type, "RT_ARR_START"); }

static LEAFV *find(int srv, const char *dom, const char *name, int add)
{
    for (int i = 0; i < nlv; i++)
        if (lv[i].srv == srv && !strcmp(lv[i].dom, dom) && !strcmp(lv[i].name, name))
            return &lv[i];
    if (!add) return NULL;
    if (nlv == caplv) { caplv = caplv ? caplv * 2 : 256; lv = realloc(lv, caplv * sizeof *lv); }
    LEAFV *l = &lv[nlv++];
    memset(l, 0, sizeof *l);
    l->srv = srv; cpy(l->dom, dom, NAMELEN); cpy(l->name, name, NAMELEN);
    return l;
}

static char *attr(xmlNode *n, const char *a)
{
    static char buf[8][VALLEN]; static int k;
    xmlChar *v = xmlGetProp(n, (const xmlChar *)a);
    k = (k + 1) % 8;
    cpy(buf[k], v ? (char *)v : "", VALLEN);
    xmlFree(v);
    return buf[k];
}

static void dataDir(char *out, size_t len)
{
    if (appdata[0]) { snprintf(out, len, "%s/IEC61850", appdata); return; }
    const char *x = getenv("XDG_DATA_HOME"), *h = getenv("HOME");
    if (x && *x) snprintf(out, len, "%s/61850 TesT v3.1.5/IEC61850", x);
    else snprintf(out, len, "%s/.local/share/61850 TesT v3.1.5/IEC61850", h ? h : "");
}

static void treeWalk(int srv, xmlNode *n)
{
    for (; n; n = n->next) {
        if (n->type != XML_ELEMENT_NODE) continue;
        if (xmlHasProp(n, (const xmlChar *)"Leaf") && xmlHasProp(n, (const xmlChar *)"LD")) {
            char dom[NAMELEN];
            snprintf(dom, sizeof dom, "%s%s", attr(n, "IED"), attr(n, "LD"));
            LEAFV *l = find(srv, dom, attr(n, "Leaf"), 1);
            int fresh = !l->type[0];
            cpy(l->type, attr(n, "IEC61850type"), sizeof l->type);
            if (fresh && !l->val[0]) cpy(l->val, zero(l->type), VALLEN);
        }
        treeWalk(srv, n->children);
    }
}

/* The leaves of IED srv from <IED>-<srv>-Tree.xml. */
static void loadTree(int srv)
{
    char dir[1100], suffix[32], path[1400];
    struct dirent *e;
    DIR *d;
    dataDir(dir, sizeof dir);
    snprintf(suffix, sizeof suffix, "-%d-Tree.xml", srv);
    if (!(d = opendir(dir))) return;
    while ((e = readdir(d))) {
        size_t ln = strlen(e->d_name), ls = strlen(suffix);
        if (ln <= ls || strcasecmp(e->d_name + ln - ls, suffix)) continue;
        snprintf(path, sizeof path, "%s/%s", dir, e->d_name);
        xmlDoc *doc = xmlReadFile(path, NULL, XML_PARSE_NONET | XML_PARSE_NOBLANKS);
        if (!doc) continue;
        xmlNode *root = xmlDocGetRootElement(doc);
        cpy(ied[srv].name, attr(root, "Name"), NAMELEN);
        cpy(ied[srv].scl, attr(root, "SCL"), VALLEN);
        treeWalk(srv, root);
        xmlFreeDoc(doc);
    }
    closedir(d);
}

static void dollar(char *s) { for (; *s; s++) if (*s == '.') *s = '$'; }

static void sclWalk(xmlNode *n, const char *iedName, const char *inst)
{
    for (; n; n = n->next) {
        if (n->type != XML_ELEMENT_NODE) continue;
        const char *el = (const char *)n->name;
        if (!strcmp(el, "IED")) { char i[NAMELEN]; cpy(i, attr(n, "name"), NAMELEN); sclWalk(n->children, i, inst); continue; }
        if (!strcmp(el, "LDevice")) { char i[NAMELEN]; cpy(i, attr(n, "inst"), NAMELEN); sclWalk(n->children, iedName, i); continue; }
        if (!strcmp(el, "DataSet")) {
            DSV *s;
            ds = realloc(ds, (nds + 1) * sizeof *ds);
            s = &ds[nds++];
            memset(s, 0, sizeof *s);
            snprintf(s->dom, NAMELEN, "%s%s", iedName, inst);
            snprintf(s->name, NAMELEN, "LLN0$%s", attr(n, "name"));
            for (xmlNode *f = n->children; f; f = f->next) {
                if (f->type != XML_ELEMENT_NODE || strcmp((const char *)f->name, "FCDA")) continue;
                s->mdom = realloc(s->mdom, (s->n + 1) * NAMELEN);
                s->mem = realloc(s->mem, (s->n + 1) * NAMELEN);
                snprintf(s->mdom[s->n], NAMELEN, "%s%s", iedName, attr(f, "ldInst"));
                snprintf(s->mem[s->n], NAMELEN, "%s%s%s$%s$%s%s%s", attr(f, "prefix"), attr(f, "lnClass"), attr(f, "lnInst"),
                         attr(f, "fc"), attr(f, "doName"), *attr(f, "daName") ? "$" : "", attr(f, "daName"));
                dollar(s->mem[s->n]);
                s->n++;
            }
            continue;
        }
        if (!strcmp(el, "ReportControl")) {
            RCBV *r;
            rcb = realloc(rcb, (nrcb + 1) * sizeof *rcb);
            r = &rcb[nrcb++];
            memset(r, 0, sizeof *r);
            snprintf(r->dom, NAMELEN, "%s%s", iedName, inst);
            cpy(r->name, attr(n, "name"), NAMELEN);
            cpy(r->rptid, attr(n, "rptID"), NAMELEN);
            snprintf(r->ds, NAMELEN, "LLN0$%s", attr(n, "datSet"));
            r->confrev = atoi(attr(n, "confRev"));
            continue;
        }
        sclWalk(n->children, iedName, inst);
    }
}

/* The datasets and report control blocks of IED srv, from the SCL file its leaf file was written from. */
static void loadScl(int srv)
{
    xmlDoc *doc;
    if (ied[srv].sclRead || !ied[srv].scl[0] || !(doc = xmlReadFile(ied[srv].scl, NULL, XML_PARSE_NONET)))
        return;
    ied[srv].sclRead = 1;
    for (xmlNode *n = xmlDocGetRootElement(doc)->children; n; n = n->next)
        if (n->type == XML_ELEMENT_NODE && !strcmp((const char *)n->name, "IED") && !strcmp(attr(n, "name"), ied[srv].name))
            sclWalk(n->children, ied[srv].name, "");
    xmlFreeDoc(doc);
}

/* The value of a leaf, or the values of the primitive leaves under it joined by '|'; with
 * structs, the leaf itself and each structure under it (in the order of the leaf file) give an
 * empty value too, one value per leaf as the program lists them. */
static void readValue(int srv, const char *dom, const char *name, char *out, size_t len, int structs)
{
    LEAFV *l = find(srv, dom, name, 0);
    size_t n = strlen(name), used = 0;
    int k = 0;
    out[0] = '\0';
    if (l && (primitive(l) || !l->type[0])) { cpy(out, l->val, len); return; }
    for (int i = 0; i < nlv; i++)
        if (lv[i].srv == srv && !strcmp(lv[i].dom, dom) && !strncmp(lv[i].name, name, n) && (lv[i].name[n] == '$' || (structs && !lv[i].name[n]))
            && lv[i].type[0] && (structs || primitive(&lv[i])))
            used += snprintf(out + used, used < len ? len - used : 0, "%s%s", k++ ? "|" : "", primitive(&lv[i]) ? lv[i].val : "");
    if (used >= len) out[len - 1] = '\0';
}

static int related(const char *a, const char *b)
{
    size_t la = strlen(a), lb = strlen(b);
    return !strcmp(a, b) || (la < lb && !strncmp(a, b, la) && b[la] == '$') || (lb < la && !strncmp(a, b, lb) && a[lb] == '$');
}

static DSV *findDs(const char *dom, const char *name)
{
    for (int i = 0; i < nds; i++)
        if (!strcmp(ds[i].dom, dom) && !strcmp(ds[i].name, name))
            return &ds[i];
    return NULL;
}

static void stamp(char *out, size_t len)
{
    struct timespec ts; struct tm tm;
    clock_gettime(CLOCK_REALTIME, &ts);
    localtime_r(&ts.tv_sec, &tm);
    snprintf(out, len, "%02d-%02d-%02d %02d:%02d:%02d.%03ld", tm.tm_mday, tm.tm_mon + 1, tm.tm_year % 100,
             tm.tm_hour, tm.tm_min, tm.tm_sec, ts.tv_nsec / 1000000);
}

/* Stores a value (called with mtx held) and returns how many reports it starts. */
static int setValue(int srv, const char *dom, const char *name, const char *val)
{
    LEAFV *l = find(srv, dom, name, 1);
    int reports = 0;
    cpy(l->val, val, VALLEN);
    l->changed = 1;
    for (int i = 0; i < nrcb; i++) {
        DSV *s = findDs(rcb[i].dom, rcb[i].ds);
        if (!rcb[i].enabled || rcb[i].srv != srv || !s) continue;
        for (int m = 0; m < s->n; m++)
            if (!strcmp(s->mdom[m], dom) && related(s->mem[m], name)) { rcb[i].sq++; rcb[i].pending = 1; reports++; break; }
    }
    return reports;
}

/* Sends the reports setValue started through the program's report callback. */
static void sendReports(int srv)
{
    for (int i = 0; i < nrcb; i++) {
        char *buf, sq[16], cr[16], dsref[2 * NAMELEN + 1], entry[32], t[32], v[1025];
        size_t used = 0, cap = 4096;
        pthread_mutex_lock(&mtx);
        DSV *s = findDs(rcb[i].dom, rcb[i].ds);
        if (!rcb[i].enabled || rcb[i].srv != srv || !rcb[i].pending || !s) { pthread_mutex_unlock(&mtx); continue; }
        rcb[i].pending = 0;
        buf = malloc(cap);
        buf[0] = '\0';
        for (int m = 0; m < s->n; m++) {
            readValue(srv, s->mdom[m], s->mem[m], v, sizeof v, 0);
            if (used + strlen(v) + NAMELEN + 16 >= cap) buf = realloc(buf, cap *= 2);
            used += sprintf(buf + used, "%s%d,%s,%s", m ? "\n" : "", m, s->mem[m], v);
        }
        snprintf(sq, sizeof sq, "%d", rcb[i].sq);
        snprintf(cr, sizeof cr, "%d", rcb[i].confrev);
        snprintf(dsref, sizeof dsref, "%s/%s", rcb[i].dom, rcb[i].ds);
        snprintf(entry, sizeof entry, "%016x", rcb[i].sq);
        stamp(t, sizeof t);
        RCBV r = rcb[i];
        pthread_mutex_unlock(&mtx);
        if (rptCb)
            rptCb(srv, r.dom, r.ref, r.rptid, buf, sq, t, "0", cr, dsref, entry, "0100000");
        free(buf);
    }
}

/* A new client: no IED added, no value written, no model read. */
void xDllInit(void)
{
    pthread_mutex_lock(&mtx);
    for (int i = 0; i < nds; i++) { free(ds[i].mdom); free(ds[i].mem); }
    free(lv); free(ds); free(rcb);
    lv = NULL; ds = NULL; rcb = NULL;
    nlv = caplv = nds = nrcb = 0;
    memset(ied, 0, sizeof ied);
    appdata[0] = '\0';
    pthread_mutex_unlock(&mtx);
}

void xDllPost(void) {}
void xSetReportCallBack(RptCb cb) { rptCb = cb; }
void xSetDisconnectIndicationCallback(DiscCb cb) { discCb = cb; }

void xAddIed(int id, const char *ip)
{
    if (id < 0 || id >= MAXIED) return;
    pthread_mutex_lock(&mtx);
    cpy(ied[id].ip, ip, sizeof ied[id].ip);
    ied[id].added = 1;
    pthread_mutex_unlock(&mtx);
}

int xConnect(int id)
{
    int ok;
    if (id < 0 || id >= MAXIED) return -1;
    pthread_mutex_lock(&mtx);
    ok = ied[id].added;
    if (ok) {
        ied[id].connected = 1;
        loadTree(id);
        loadScl(id);
    }
    pthread_mutex_unlock(&mtx);
    return ok ? 0 : -1;
}

int xDisconnect(int id)
{
    if (id < 0 || id >= MAXIED) return -1;
    pthread_mutex_lock(&mtx);
    ied[id].connected = 0;
    for (int i = 0; i < nrcb; i++)
        if (rcb[i].srv == id) rcb[i].enabled = 0;
    pthread_mutex_unlock(&mtx);
    return 0;
}

static RCBV *findRcb(const char *dom, const char *ref)
{
    const char *name = strrchr(ref, '$');
    name = name ? name + 1 : ref;
    for (int i = 0; i < nrcb; i++)
        if (!strcmp(rcb[i].dom, dom) && (!strcmp(rcb[i].name, name) ||
            (!strncmp(rcb[i].name, name, strlen(rcb[i].name)) && strspn(name + strlen(rcb[i].name), "0123456789") == strlen(name + strlen(rcb[i].name)))))
            return &rcb[i];
    return NULL;
}

static int enable(int id, const char *dom, const char *ref, int on)
{
    RCBV *r;
    int res = -1;
    if (id < 0 || id >= MAXIED) return -1;
    pthread_mutex_lock(&mtx);
    if (ied[id].connected && (r = findRcb(dom, ref))) {
        r->enabled = on; r->srv = id; r->pending = 0;
        cpy(r->ref, ref, NAMELEN);
        res = 0;
    }
    pthread_mutex_unlock(&mtx);
    return res;
}

int xEnableReport(int id, const char *dom, const char *ref, const char *trg, const char *opt, int intg)
{
    return enable(id, dom, ref, 1);
}

int xDisableReport(int id, const char *dom, const char *ref) { return enable(id, dom, ref, 0); }

char *xGetStructData(int id, const char *dom, const char *leaf, char *buf)
{
    pthread_mutex_lock(&mtx);
    if (id >= 0 && id < MAXIED && ied[id].connected)
        readValue(id, dom, leaf, buf, 1025, 1);
    else
        buf[0] = '\0';
    pthread_mutex_unlock(&mtx);
    return NULL;
}

static int command(int id, const char *dom, const char *leaf, const char *val, char *cause)
{
    int ok;
    if (cause) cause[0] = '\0';
    if (id < 0 || id >= MAXIED) return -1;
    pthread_mutex_lock(&mtx);
    ok = ied[id].connected;
    if (ok) setValue(id, dom, leaf, val);
    pthread_mutex_unlock(&mtx);
    if (!ok) {
        if (cause) strcpy(cause, "IED not connected");
        return -1;
    }
    sendReports(id);
    return 0;
}

void xSetDataEx(int id, const char *dom, const char *leaf, const char *data, char *err)
{
    command(id, dom, leaf, data, err);
}

int xSelectWithValue(int id, const char *dom, const char *oper, const char *sbow, const char *data, char *cause,
                     const char *orCat, const char *interlock, const char *synchro, const char *test, int timeout,
                     const char *orIdent, int numCtrl)
{
    char leaf[NAMELEN + 8];
    snprintf(leaf, sizeof leaf, "%s$ctlVal", sbow);
    return command(id, dom, leaf, data, cause);
}

int xOperate(int id, const char *dom, const char *item, const char *data, char *cause, const char *orCat,
             const char *interlock, const char *synchro, const char *test, int timeout, int withCT,
             const char *orIdent, int numCtrl)
{
    char leaf[NAMELEN + 16];
    snprintf(leaf, sizeof leaf, "%s$Oper$ctlVal", item);
    return command(id, dom, leaf, data, cause);
}

int xCancel(int id, const char *dom, const char *item, const char *value, const char *orCat, const char *test,
            const char *orIdent, int numCtrl)
{
    char leaf[NAMELEN + 16];
    snprintf(leaf, sizeof leaf, "%s$Cancel$ctlVal", item);
    return command(id, dom, leaf, value, NULL);
}

/* For RunTime.so: the same IEDs. */
void ied_set_appdata(const char *dir)
{
    pthread_mutex_lock(&mtx);
    cpy(appdata, dir, sizeof appdata);
    for (char *c = appdata; *c; c++) if (*c == '\\') *c = '/';
    for (int i = 0; i < MAXIED; i++) if (ied[i].connected) loadTree(i);
    pthread_mutex_unlock(&mtx);
}

long ied_map(int srv, const char *dom, const char *leaf, void *app)
{
    long h;
    pthread_mutex_lock(&mtx);
    LEAFV *l = find(srv, dom, leaf, 1);
    l->app = app;
    l->changed = 1;
    h = l - lv + 1;
    pthread_mutex_unlock(&mtx);
    return h;
}

void ied_unmap_all(void)
{
    pthread_mutex_lock(&mtx);
    for (int i = 0; i < nlv; i++) lv[i].app = NULL;
    pthread_mutex_unlock(&mtx);
}

int ied_connected(int srv, char *name, int len)
{
    int c;
    if (srv < 0 || srv >= MAXIED) return 0;
    pthread_mutex_lock(&mtx);
    c = ied[srv].connected;
    cpy(name, ied[srv].name, len);
    pthread_mutex_unlock(&mtx);
    return c;
}

int ied_write(long h, const char *val)
{
    int srv;
    pthread_mutex_lock(&mtx);
    if (h < 1 || h > nlv || !ied[lv[h - 1].srv].connected) { pthread_mutex_unlock(&mtx); return -1; }
    srv = lv[h - 1].srv;
    setValue(srv, lv[h - 1].dom, lv[h - 1].name, val);
    pthread_mutex_unlock(&mtx);
    sendReports(srv);
    return 0;
}

void ied_touch(long h)
{
    pthread_mutex_lock(&mtx);
    for (long i = h ? h - 1 : 0; i < (h ? h : nlv); i++)
        if (i < nlv) lv[i].changed = 1;
    pthread_mutex_unlock(&mtx);
}

/* Up to max changed leaves that the program mapped, of connected IEDs. */
int ied_take_changed(OUTV *out, int max)
{
    int n = 0;
    pthread_mutex_lock(&mtx);
    for (int i = 0; i < nlv && n < max; i++)
        if (lv[i].changed && lv[i].app && ied[lv[i].srv].connected) {
            lv[i].changed = 0;
            out[n].app = lv[i].app;
            cpy(out[n++].val, lv[i].val, VALLEN);
        }
    pthread_mutex_unlock(&mtx);
    return n;
}
