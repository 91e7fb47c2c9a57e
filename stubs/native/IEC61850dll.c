/* Stand-in for the maker's IEC61850dll (the IEC 61850 configuration library the main program loads
 * through kernel32 LoadLibrary). localConfiguration does the real work: it reads the SCL file,
 * selects the IED and access point asked for, expands the DataTypeTemplates and hands back the
 * logical devices, datasets, GOOSE and report control blocks as the C# structs of
 * IEDCapabilityHelper (in memory below 2 GiB, since the C# walks them with 32-bit arithmetic), and
 * writes IEC61850/<IED>-<ServerIndex>-Tree.xml and IEC61850/Config.xml in the folder
 * GetInitialConfig names. The calls that talk to an IED over the network are a device's side:
 * they answer that no IED responded. */
#define _GNU_SOURCE
#include "scl.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <unistd.h>
#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif

#pragma pack(push, 4)
typedef struct { unsigned iNoOfDoms; void *Domains; } DOMAIN_NAME;
typedef struct {
    char SrvrName[64]; int ServerIndex; char domName[256]; int DomainIndex;
    int NoOfVars, NoOfBRCBs, NoOfURCBs, NoOfGOCBs, NoOfSVCBs, NoOfDataSets;
    void *DatSets, *Leaves, *BRCBs, *URCBs, *GOCBs, *SVCBs;
} XML_DOMAIN;
typedef struct { char DataSetName[256]; int NoOfDv; int DataSetIndex; void *Leaves; } XML_DATSET;
typedef struct {
    char Name[256]; char IEC61850type[32]; char SCADAtype[32]; char DrvrName[32];
    int ASN1len; void *ASN1Data; int Insert; char LDName[256];
} LEAFNOD;
typedef struct {
    char GOCBRef[256]; char GOID[130]; char DataSet[130]; int Config_Rev; int Ndscom;
    char mac_id[32]; int app_id, vlan_id, vlan_prior;
} GOCBINFO;
typedef struct {
    int ReportEnabled; char RCBRef[256]; int Buffered; char RptID[130]; char DataSet[130];
    char OptFlds[16]; char TrigOpts[8]; int BuffTm, IngPd; char Enable[8];
} RCBINFO;
#pragma pack(pop)
_Static_assert(sizeof(XML_DOMAIN) == 400 && sizeof(XML_DATSET) == 272 && sizeof(LEAFNOD) == 624 &&
               sizeof(GOCBINFO) == 568 && sizeof(RCBINFO) == 564 && sizeof(DOMAIN_NAME) == 12, "C# layout");

/* One node of the expanded data model: LN, FC, DO/SDO, DA/BDA or array element. */
typedef struct Node {
    char name[64], leaf[256];
    const char *type, *scada;
    struct Node *kids, *last, *next;
} Node;

static char appData[1024];
static char *arena;
static size_t arenaLen, arenaUsed;

static void *low_alloc(size_t n)
{
    void *p = arena + arenaUsed;
    arenaUsed += (n + 7) & ~(size_t)7;
    return n ? p : NULL;
}

static int arena_open(size_t len)
{
    if (arena)
        munmap(arena, arenaLen);
    arena = NULL;
    len = (len + 0xfffff) & ~(size_t)0xfffff;
    for (unsigned long a = 0x10000000; a + len < 0x7fffffff; a += 0x1000000)
    {
        void *p = mmap((void *)a, len, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
        if (p == (void *)a)
        {
            arena = p;
            arenaLen = len;
            arenaUsed = 0;
            return 0;
        }
        if (p != MAP_FAILED)
            munmap(p, len);
    }
    return -1;
}

static void copy(char *dst, size_t size, const char *src)
{
    snprintf(dst, size, "%s", src);
}

static Node *add(Node *parent, const char *name, const char *type, const char *scada)
{
    Node *n = calloc(1, sizeof *n);
    copy(n->name, sizeof n->name, name);
    if (parent)
    {
        snprintf(n->leaf, sizeof n->leaf, "%s$%s", parent->leaf, name);
        if (parent->last)
            parent->last->next = n;
        else
            parent->kids = n;
        parent->last = n;
    }
    else
        copy(n->leaf, sizeof n->leaf, name);
    n->type = type;
    n->scada = scada;
    return n;
}

static void free_nodes(Node *n)
{
    while (n)
    {
        Node *next = n->next;
        free_nodes(n->kids);
        free(n);
        n = next;
    }
}

static int count_nodes(Node *n)
{
    int c = 0;
    for (; n; n = n->next)
        c += 1 + count_nodes(n->kids);
    return c;
}

static Node *find_leaf(Node *n, const char *leaf)
{
    for (; n; n = n->next)
    {
        size_t l = strlen(n->leaf);
        if (strcmp(n->leaf, leaf) == 0)
            return n;
        if (strncmp(n->leaf, leaf, l) == 0 && leaf[l] == '$')
            return find_leaf(n->kids, leaf);
    }
    return NULL;
}

/* ---- DataTypeTemplates ---- */
static xmlNodePtr templates;

static xmlNodePtr type_of(const char *kind, const char *id)
{
    return scl_child(templates, kind, "id", id);
}

static void rt_type(const char *bType, const char **type, const char **scada)
{
    static const struct { const char *b, *rt, *scada; } map[] = {
        {"BOOLEAN", "RT_BOOL", "DIGITAL"}, {"INT8U", "RT_UNSIGNED", "ANALOG"}, {"INT16U", "RT_UNSIGNED", "ANALOG"},
        {"INT24U", "RT_UNSIGNED", "ANALOG"}, {"INT32U", "RT_UNSIGNED", "ANALOG"}, {"FLOAT32", "RT_FLOATING_POINT", "ANALOG"},
        {"FLOAT64", "RT_FLOATING_POINT", "ANALOG"}, {"Enum", "RT_INTEGER", "ANALOG"}, {"Dbpos", "RT_BIT_STRING", "ANALOG"},
        {"Tcmd", "RT_BIT_STRING", "ANALOG"}, {"Check", "RT_BIT_STRING", "ANALOG"}, {"Quality", "RT_BIT_STRING", "DIGITAL"},
        {"Timestamp", "RT_UTC_TIME", "TIME"}, {"EntryTime", "RT_BINARY_TIME", "TIME"}, {"Octet64", "RT_OCTET_STRING", "STRING"},
        {"Unicode255", "RT_UTF8_STRING", "STRING"}, {"Struct", "RT_STR_START", ""},
    };
    for (size_t i = 0; i < sizeof map / sizeof map[0]; i++)
        if (strcmp(bType, map[i].b) == 0)
        {
            *type = map[i].rt;
            *scada = map[i].scada;
            return;
        }
    *scada = "ANALOG";
    if (strncmp(bType, "INT", 3) == 0)
        *type = "RT_INTEGER";
    else if (strncmp(bType, "Octet", 5) == 0 || strcmp(bType, "PhyComAddr") == 0)
        *type = "RT_OCTET_STRING", *scada = "STRING";
    else
        *type = "RT_VISIBLE_STRING", *scada = "STRING"; /* VisString*, ObjRef, Currency, ... */
}

static void expand_da(Node *parent, xmlNodePtr da, int depth);

/* The value of a DA or BDA (without its array dimension). */
static void expand_value(Node *n, xmlNodePtr da, int depth)
{
    if (depth > 16 || strcmp(scl_attr(da, "bType"), "Struct") != 0)
        return;
    xmlNodePtr t = type_of("DAType", scl_attr(da, "type"));
    for (xmlNodePtr c = t ? t->children : NULL; c; c = c->next)
        if (scl_is(c, "BDA"))
            expand_da(n, c, depth + 1);
}

static void expand_da(Node *parent, xmlNodePtr da, int depth)
{
    const char *type, *scada;
    int count = atoi(scl_attr(da, "count"));
    rt_type(scl_attr(da, "bType"), &type, &scada);
    if (count > 0)
    {
        Node *arr = add(parent, scl_attr(da, "name"), "RT_ARR_START", "");
        for (int i = 0; i < count && i < 256; i++)
        {
            char idx[16];
            snprintf(idx, sizeof idx, "%d", i);
            expand_value(add(arr, idx, type, scada), da, depth);
        }
    }
    else
        expand_value(add(parent, scl_attr(da, "name"), type, scada), da, depth);
}

static int do_has_fc(xmlNodePtr doType, const char *fc, int depth)
{
    for (xmlNodePtr c = doType && depth < 16 ? doType->children : NULL; c; c = c->next)
        if ((scl_is(c, "DA") && strcmp(scl_attr(c, "fc"), fc) == 0) ||
            (scl_is(c, "SDO") && do_has_fc(type_of("DOType", scl_attr(c, "type")), fc, depth + 1)))
            return 1;
    return 0;
}

static void expand_do(Node *n, xmlNodePtr doType, const char *fc, int depth)
{
    for (xmlNodePtr c = doType->children; c; c = c->next)
        if (scl_is(c, "DA") && strcmp(scl_attr(c, "fc"), fc) == 0)
            expand_da(n, c, depth);
        else if (scl_is(c, "SDO"))
        {
            xmlNodePtr t = type_of("DOType", scl_attr(c, "type"));
            if (do_has_fc(t, fc, depth + 1))
                expand_do(add(n, scl_attr(c, "name"), "RT_STR_START", ""), t, fc, depth + 1);
        }
}

static const char *fcs[] = {"ST", "MX", "CO", "SP", "SV", "CF", "DC", "SG", "SE", "SR", "OR", "BL", "EX", "US", "MS", "RP", "LG", "BR", "GO", "GS", "MS"};

static Node *expand_ln(xmlNodePtr ln)
{
    char name[128];
    snprintf(name, sizeof name, "%s%s%s", scl_attr(ln, "prefix"), scl_attr(ln, "lnClass"), scl_attr(ln, "inst"));
    Node *n = add(NULL, name, "RT_STR_START", "");
    xmlNodePtr lnType = type_of("LNodeType", scl_attr(ln, "lnType"));
    for (size_t f = 0; f < sizeof fcs / sizeof fcs[0] && lnType; f++)
    {
        Node *fcNode = NULL;
        for (xmlNodePtr d = lnType->children; d; d = d->next)
        {
            xmlNodePtr t = scl_is(d, "DO") ? type_of("DOType", scl_attr(d, "type")) : NULL;
            if (!do_has_fc(t, fcs[f], 0))
                continue;
            if (!fcNode)
                fcNode = add(n, fcs[f], "RT_STR_START", "");
            expand_do(add(fcNode, scl_attr(d, "name"), "RT_STR_START", ""), t, fcs[f], 0);
        }
    }
    return n;
}

/* ---- Tree.xml and Config.xml ---- */
static void write_nodes(xmlNodePtr parent, Node *n, const char *elem, const char *ied, const char *ld)
{
    for (; n; n = n->next)
    {
        char tag[320];
        xmlNodePtr e = xmlNewChild(parent, NULL, (const xmlChar *)elem, NULL);
        snprintf(tag, sizeof tag, "%s$%s", ld, n->leaf);
        xmlNewProp(e, (const xmlChar *)"Name", (const xmlChar *)n->name);
        xmlNewProp(e, (const xmlChar *)"Leaf", (const xmlChar *)n->leaf);
        xmlNewProp(e, (const xmlChar *)"IEC61850type", (const xmlChar *)n->type);
        xmlNewProp(e, (const xmlChar *)"SCADAtype", (const xmlChar *)n->scada);
        xmlNewProp(e, (const xmlChar *)"drvrName", (const xmlChar *)n->name);
        xmlNewProp(e, (const xmlChar *)"IED", (const xmlChar *)ied);
        xmlNewProp(e, (const xmlChar *)"LD", (const xmlChar *)ld);
        xmlNewProp(e, (const xmlChar *)"Tag", (const xmlChar *)tag);
        write_nodes(e, n->kids, strcmp(elem, "LN") == 0 ? "FC" : strcmp(elem, "FC") == 0 ? "DO" : "DA", ied, ld);
    }
}

/* The server index of this IED and IP in Config.xml (appended when new); the entry's domains are
 * replaced by the given ones. */
static int config_server(const char *ied, const char *ip, char (*doms)[256], int ndoms)
{
    char path[1100], num[16];
    int index = -1, max = -1, count = 0;
    snprintf(path, sizeof path, "%s/IEC61850/Config.xml", appData);
    xmlDocPtr doc = access(path, R_OK) == 0 ? xmlReadFile(path, NULL, XML_PARSE_NOBLANKS | XML_PARSE_NONET) : NULL;
    xmlNodePtr root = doc ? xmlDocGetRootElement(doc) : NULL;
    if (!root || !scl_is(root, "ClientConfig"))
    {
        if (doc)
            xmlFreeDoc(doc);
        doc = xmlNewDoc((const xmlChar *)"1.0");
        root = xmlNewNode(NULL, (const xmlChar *)"ClientConfig");
        xmlDocSetRootElement(doc, root);
    }
    xmlNodePtr sc = scl_child(root, "ServerConfig", NULL, NULL);
    if (!sc)
        sc = xmlNewChild(root, NULL, (const xmlChar *)"ServerConfig", NULL);
    xmlNodePtr ic = scl_child(root, "IEDConfig", NULL, NULL);
    if (!ic)
    {
        ic = xmlNewChild(root, NULL, (const xmlChar *)"IEDConfig", NULL);
        xmlNewProp(ic, (const xmlChar *)"path", (const xmlChar *)"");
    }
    xmlNodePtr srv = NULL;
    for (xmlNodePtr s = ic->children; s; s = s->next)
        if (scl_is(s, "Server"))
        {
            int i = atoi(scl_attr(s, "Index"));
            count++;
            max = i > max ? i : max;
            if (strcmp(scl_attr(s, "name"), ied) == 0 && strcmp(scl_attr(s, "IP"), ip) == 0)
                srv = s, index = i;
        }
    if (!srv)
    {
        index = max + 1;
        count++;
        snprintf(num, sizeof num, "%d", index);
        srv = xmlNewChild(ic, NULL, (const xmlChar *)"Server", NULL);
        xmlNewProp(srv, (const xmlChar *)"name", (const xmlChar *)ied);
        xmlNewProp(srv, (const xmlChar *)"IP", (const xmlChar *)ip);
        xmlNewProp(srv, (const xmlChar *)"Index", (const xmlChar *)num);
    }
    xmlSetProp(srv, (const xmlChar *)"config", (const xmlChar *)"YES");
    while (srv->children)
    {
        xmlNodePtr c = srv->children;
        xmlUnlinkNode(c);
        xmlFreeNode(c);
    }
    snprintf(num, sizeof num, "%d", ndoms);
    xmlSetProp(xmlNewChild(srv, NULL, (const xmlChar *)"DomainConfig", NULL), (const xmlChar *)"numDoms", (const xmlChar *)num);
    for (int d = 0; d < ndoms; d++)
    {
        xmlNodePtr e = xmlNewChild(srv, NULL, (const xmlChar *)"Domain", NULL);
        xmlNewProp(e, (const xmlChar *)"name", (const xmlChar *)doms[d]);
        snprintf(num, sizeof num, "%d", d);
        xmlNewProp(e, (const xmlChar *)"Index", (const xmlChar *)num);
    }
    snprintf(num, sizeof num, "%d", count);
    xmlSetProp(sc, (const xmlChar *)"numSrvrs", (const xmlChar *)num);
    xmlSaveFormatFileEnc(path, doc, "UTF-8", 1);
    xmlFreeDoc(doc);
    return index;
}

/* ---- exports ---- */
typedef void (*StatusCb)(const char *status, int percent);
static StatusCb statusCb;

int GetInitialConfig(const char *dllVersion, const char *dirNameToFill)
{
    char *p = scl_path(dirNameToFill);
    (void)dllVersion;
    copy(appData, sizeof appData, p);
    free(p);
    return 0;
}

int Free61850Client(void)
{
    return 0;
}

void InitializeRemoteConfiguration(StatusCb cb)
{
    statusCb = cb;
}

static void fill_rcbs(RCBINFO *out, int *n, xmlNodePtr ln, const char *domName, const char *lnName, int buffered)
{
    for (xmlNodePtr rc = ln->children; rc; rc = rc->next)
    {
        if (!scl_is(rc, "ReportControl") || (strcmp(scl_attr(rc, "buffered"), "true") == 0) != buffered)
            continue;
        xmlNodePtr en = scl_child(rc, "RptEnabled", NULL, NULL);
        xmlNodePtr of = scl_child(rc, "OptFields", NULL, NULL);
        xmlNodePtr tr = scl_child(rc, "TrgOps", NULL, NULL);
        int max = en && *scl_attr(en, "max") ? atoi(scl_attr(en, "max")) : 1;
        int indexed = strcmp(scl_attr(rc, "indexed"), "false") != 0;
        static const char *opt[] = {"", "seqNum", "timeStamp", "reasonCode", "dataSet", "dataRef", "bufOvfl", "entryID", "configRef", "segmentation"};
        static const char *trg[] = {"", "dchg", "qchg", "dupd", "period", "gi"};
        for (int i = 0; i < (indexed ? max : 1); i++)
        {
            RCBINFO *r = out ? &out[*n] : NULL;
            (*n)++;
            if (!r)
                continue;
            char name[160];
            snprintf(name, sizeof name, indexed && max > 1 ? "%s%02d" : "%s", scl_attr(rc, "name"), i + 1);
            snprintf(r->RCBRef, sizeof r->RCBRef, "%s$%s$%s", lnName, buffered ? "BR" : "RP", name);
            r->Buffered = buffered;
            copy(r->RptID, sizeof r->RptID, scl_attr(rc, "rptID"));
            snprintf(r->DataSet, sizeof r->DataSet, "%s/%s$%s", domName, lnName, scl_attr(rc, "datSet"));
            for (int b = 0; b < 10; b++)
                r->OptFlds[b] = b && strcmp(scl_attr(of, opt[b]), "true") == 0 ? '1' : '0';
            for (int b = 0; b < 6; b++)
                r->TrigOpts[b] = b && strcmp(scl_attr(tr, trg[b]), "true") == 0 ? '1' : '0';
            r->BuffTm = atoi(scl_attr(rc, "bufTime"));
            r->IngPd = atoi(scl_attr(rc, "intgPd"));
            copy(r->Enable, sizeof r->Enable, "false");
        }
    }
}

/* The data model of each LD of the IED being read, for datasets that name another LD. */
static Node **ldNodes;
static xmlNodePtr *ldDevs;
static int ldCount;

static Node *ld_nodes(const char *inst)
{
    for (int i = 0; i < ldCount; i++)
        if (strcmp(scl_attr(ldDevs[i], "inst"), inst) == 0)
            return ldNodes[i];
    return NULL;
}

static int fill_domain(xmlDocPtr doc, XML_DOMAIN *dom, xmlNodePtr ldev, const char *ied, Node *lns, int sizing)
{
    const char *inst = scl_attr(ldev, "inst");
    int nds = 0, ngo = 0, nbr = 0, nur = 0, bytes = 0;
    char ldInst[64];
    copy(ldInst, sizeof ldInst, inst);
    for (xmlNodePtr ln = ldev->children; ln; ln = ln->next)
    {
        if (!scl_is(ln, "LN0") && !scl_is(ln, "LN"))
            continue;
        char lnName[128];
        snprintf(lnName, sizeof lnName, "%s%s%s", scl_attr(ln, "prefix"), scl_attr(ln, "lnClass"), scl_attr(ln, "inst"));
        fill_rcbs(sizing ? NULL : dom->BRCBs, &nbr, ln, sizing ? "" : dom->domName, lnName, 1);
        fill_rcbs(sizing ? NULL : dom->URCBs, &nur, ln, sizing ? "" : dom->domName, lnName, 0);
        for (xmlNodePtr c = ln->children; c; c = c->next)
        {
            if (scl_is(c, "DataSet"))
            {
                int nfc = 0;
                for (xmlNodePtr f = c->children; f; f = f->next)
                    nfc += scl_is(f, "FCDA");
                bytes += nfc * sizeof(LEAFNOD) + 8;
                if (!sizing)
                {
                    XML_DATSET *ds = (XML_DATSET *)dom->DatSets + nds;
                    snprintf(ds->DataSetName, sizeof ds->DataSetName, "%s$%s", lnName, scl_attr(c, "name"));
                    ds->NoOfDv = nfc;
                    ds->DataSetIndex = nds;
                    ds->Leaves = low_alloc(nfc * sizeof(LEAFNOD));
                    LEAFNOD *lf = ds->Leaves;
                    for (xmlNodePtr f = c->children; f; f = f->next)
                    {
                        if (!scl_is(f, "FCDA"))
                            continue;
                        char name[256];
                        snprintf(name, sizeof name, "%s%s%s$%s$%s", scl_attr(f, "prefix"), scl_attr(f, "lnClass"),
                                 scl_attr(f, "lnInst"), scl_attr(f, "fc"), scl_attr(f, "doName"));
                        if (*scl_attr(f, "daName"))
                            snprintf(name + strlen(name), sizeof name - strlen(name), "$%s", scl_attr(f, "daName"));
                        for (char *p = name; *p; p++)
                            if (*p == '.')
                                *p = '$';
                        Node *leaf = find_leaf(*scl_attr(f, "ldInst") ? ld_nodes(scl_attr(f, "ldInst")) : lns, name);
                        copy(lf->Name, sizeof lf->Name, name);
                        copy(lf->IEC61850type, sizeof lf->IEC61850type, leaf ? leaf->type : "RT_STR_START");
                        copy(lf->SCADAtype, sizeof lf->SCADAtype, leaf ? leaf->scada : "");
                        copy(lf->DrvrName, sizeof lf->DrvrName, leaf ? leaf->name : "");
                        copy(lf->LDName, sizeof lf->LDName, *scl_attr(f, "ldInst") ? scl_attr(f, "ldInst") : ldInst);
                        lf++;
                    }
                }
                nds++;
            }
            else if (scl_is_gsecontrol(c))
            {
                if (!sizing)
                {
                    GOCBINFO *g = (GOCBINFO *)dom->GOCBs + ngo;
                    xmlNodePtr gse = scl_gse(doc, ied, ldInst, scl_attr(c, "name"));
                    snprintf(g->GOCBRef, sizeof g->GOCBRef, "%s$GO$%s", lnName, scl_attr(c, "name"));
                    copy(g->GOID, sizeof g->GOID, scl_attr(c, "appID"));
                    snprintf(g->DataSet, sizeof g->DataSet, "%s/%s$%s", dom->domName, lnName, scl_attr(c, "datSet"));
                    g->Config_Rev = atoi(scl_attr(c, "confRev"));
                    copy(g->mac_id, sizeof g->mac_id, scl_address_p(gse, "MAC-Address"));
                    g->app_id = (int)strtol(scl_address_p(gse, "APPID"), NULL, 16);
                    g->vlan_id = (int)strtol(scl_address_p(gse, "VLAN-ID"), NULL, 16);
                    g->vlan_prior = atoi(scl_address_p(gse, "VLAN-PRIORITY"));
                }
                ngo++;
            }
        }
    }
    if (sizing)
        return bytes + nds * sizeof(XML_DATSET) + ngo * sizeof(GOCBINFO) + (nbr + nur) * sizeof(RCBINFO) + 64;
    dom->NoOfDataSets = nds;
    dom->NoOfGOCBs = ngo;
    dom->NoOfBRCBs = nbr;
    dom->NoOfURCBs = nur;
    return 0;
}

int localConfiguration(const char *sclPath, const char *ipAddr, const char *serverName, int reconfig,
                       DOMAIN_NAME *domains, const char *iedName, const char *apName, char *ipOut)
{
    char *path = scl_path(sclPath);
    xmlDocPtr doc = xmlReadFile(path, NULL, XML_PARSE_NONET | XML_PARSE_NOBLANKS);
    (void)serverName;
    (void)reconfig;
    free(path);
    if (ipOut)
        snprintf(ipOut, 20, "%s", ipAddr ? ipAddr : "");
    if (!doc || !domains || !iedName)
    {
        if (doc)
            xmlFreeDoc(doc);
        return -1;
    }
    templates = scl_child(xmlDocGetRootElement(doc), "DataTypeTemplates", NULL, NULL);
    xmlNodePtr server = scl_child(scl_child(scl_ied(doc, iedName), "AccessPoint", "name", apName ? apName : ""), "Server", NULL, NULL);
    int nld = 0;
    for (xmlNodePtr l = server ? server->children : NULL; l; l = l->next)
        nld += scl_is(l, "LDevice");
    if (nld == 0)
    {
        xmlFreeDoc(doc);
        return -1;
    }

    /* The data model of each LD, and the size of the structs. */
    Node **lns = calloc(nld, sizeof *lns);
    xmlNodePtr *ldevs = calloc(nld, sizeof *ldevs);
    char (*doms)[256] = calloc(nld, 256);
    size_t need = nld * sizeof(XML_DOMAIN) + 64;
    int d = 0;
    for (xmlNodePtr l = server->children; l; l = l->next)
    {
        if (!scl_is(l, "LDevice"))
            continue;
        Node *last = NULL;
        ldevs[d] = l;
        snprintf(doms[d], 256, "%s%s", iedName, scl_attr(l, "inst"));
        for (xmlNodePtr ln = l->children; ln; ln = ln->next)
            if (scl_is(ln, "LN0") || scl_is(ln, "LN"))
            {
                Node *n = expand_ln(ln);
                if (last)
                    last->next = n;
                else
                    lns[d] = n;
                last = n;
            }
        need += fill_domain(doc, NULL, l, iedName, lns[d], 1);
        d++;
    }

    char file[1200];
    snprintf(file, sizeof file, "%s/IEC61850", appData);
    scl_mkdirs(file);
    ldNodes = lns, ldDevs = ldevs, ldCount = nld;
    int index = config_server(iedName, ipAddr ? ipAddr : "", doms, nld);
    int rc = -1;
    if (arena_open(need) == 0)
    {
        XML_DOMAIN *out = low_alloc(nld * sizeof *out);
        for (d = 0; d < nld; d++)
        {
            XML_DOMAIN *dom = &out[d];
            int nds = 0, ngo = 0, nbr = 0, nur = 0;
            copy(dom->SrvrName, sizeof dom->SrvrName, iedName);
            copy(dom->domName, sizeof dom->domName, doms[d]);
            dom->ServerIndex = index;
            dom->DomainIndex = d;
            dom->NoOfVars = count_nodes(lns[d]);
            /* count first, then place the arrays */
            for (xmlNodePtr ln = ldevs[d]->children; ln; ln = ln->next)
                if (scl_is(ln, "LN0") || scl_is(ln, "LN"))
                {
                    fill_rcbs(NULL, &nbr, ln, "", "", 1);
                    fill_rcbs(NULL, &nur, ln, "", "", 0);
                    for (xmlNodePtr c = ln->children; c; c = c->next)
                        nds += scl_is(c, "DataSet"), ngo += scl_is_gsecontrol(c);
                }
            dom->DatSets = low_alloc(nds * sizeof(XML_DATSET));
            dom->GOCBs = low_alloc(ngo * sizeof(GOCBINFO));
            dom->BRCBs = low_alloc(nbr * sizeof(RCBINFO));
            dom->URCBs = low_alloc(nur * sizeof(RCBINFO));
            fill_domain(doc, dom, ldevs[d], iedName, lns[d], 0);
        }
        domains->iNoOfDoms = nld;
        domains->Domains = out;
        rc = 0;
    }

    /* <IED>-<ServerIndex>-Tree.xml */
    snprintf(file, sizeof file, "%s/IEC61850/%s-%d-Tree.xml", appData, iedName, index);
    xmlDocPtr tree = xmlNewDoc((const xmlChar *)"1.0");
    xmlNodePtr root = xmlNewNode(NULL, (const xmlChar *)"IED");
    xmlNewProp(root, (const xmlChar *)"Name", (const xmlChar *)iedName);
    /* The file it was read from, where the IED stand-ins behind the MMS client (pClient.c) find its datasets. */
    xmlNewProp(root, (const xmlChar *)"SCL", doc->URL);
    xmlDocSetRootElement(tree, root);
    for (d = 0; d < nld; d++)
    {
        char ld[64];
        copy(ld, sizeof ld, scl_attr(ldevs[d], "inst"));
        xmlNodePtr e = xmlNewChild(root, NULL, (const xmlChar *)"LD", NULL);
        xmlNewProp(e, (const xmlChar *)"Name", (const xmlChar *)ld);
        write_nodes(e, lns[d], "LN", iedName, ld);
        free_nodes(lns[d]);
    }
    if (xmlSaveFormatFileEnc(file, tree, "UTF-8", 1) < 0)
        rc = -1;
    xmlFreeDoc(tree);
    free(lns);
    free(ldevs);
    free(doms);
    xmlFreeDoc(doc);
    return rc;
}

int freeConfiguration(DOMAIN_NAME *domains)
{
    if (arena)
        munmap(arena, arenaLen);
    arena = NULL;
    if (domains)
        domains->iNoOfDoms = 0, domains->Domains = NULL;
    return 0;
}

/* Device side: no IED answers here. */
int remoteConfiguration(const char *serverName, const char *ipAddr, int reconfig, DOMAIN_NAME *domains, char *iedNameOut, int size)
{
    (void)serverName, (void)ipAddr, (void)reconfig, (void)domains, (void)iedNameOut, (void)size;
    return -1;
}

typedef void (*MacCb)(const char *mac);
static MacCb macCb;

void initializePing(MacCb cb)
{
    macCb = cb;
}

int start_ping_sub(const char *ip, void *nic)
{
    (void)ip, (void)nic;
    if (macCb)
        macCb("");
    return 0;
}

int stop_ping_sub(void)
{
    return 0;
}
