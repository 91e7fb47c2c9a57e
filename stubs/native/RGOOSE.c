/* Stand-in for the maker's GOOSE / R-GOOSE network library RGOOSE.dll (which works over WinPcap),
 * written over Debian's libpcap from the calls DiscoveryHelper makes: it lists the capture devices
 * as "description: name" joined by "|||", maps a multicast IP to its MAC, captures IEC 61850-8-1
 * GOOSE (Ethertype 0x88B8, with or without a VLAN tag) and R-GOOSE (IEC 61850-90-5 session on UDP
 * port 102) on the chosen card and hands each message to the registered callback, and joins and
 * leaves source-specific multicast groups through the socket API. Capturing needs root or the
 * capabilities CAP_NET_RAW and CAP_NET_ADMIN. */
#define _GNU_SOURCE
#include <pcap/pcap.h>
#include <pthread.h>
#include <poll.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <arpa/inet.h>
#include <net/if.h>
#include <netinet/in.h>
#include <sys/socket.h>

typedef void (*goose_cb)(const char *goID, int goID_pres, unsigned confRev, const char *datSet,
                         const char *gcRef, int ndsCom, int numEntries, unsigned stNum, unsigned sqNum,
                         int test, unsigned ttl, int vlan, int prio, const char *srcMac, const char *dstMac,
                         const char *time, const char *data, const char *appID, int type,
                         const char *srcIP, const char *dstIP);
typedef void (*igmp_cb)(const char *gcRef, const char *srcIP, const char *dstIP);

static goose_cb s_goose;
static igmp_cb s_igmp;
static pcap_t *s_pcap;
static pthread_t s_thread;
static volatile int s_run, s_rgoose;

int get_network_devices(char *buf, int size)
{
    char err[PCAP_ERRBUF_SIZE];
    pcap_if_t *all, *d;
    int n = 0;
    buf[0] = 0;
    if (pcap_findalldevs(&all, err) != 0)
        return -1;
    for (d = all; d; d = d->next) {
        const char *desc = d->description ? d->description : d->name;
        if (strcmp(d->name, "any") == 0 || (d->flags & PCAP_IF_UP) == 0)
            continue;
        n += snprintf(buf + n, n < size ? size - n : 0, "%s%s: %s", n ? "|||" : "", desc, d->name);
    }
    pcap_freealldevs(all);
    if (n >= size)
        buf[0] = 0;
    return n < size ? n : -1;
}

void multicast_IP_to_MAC(const char *ip, char *out)
{
    struct in_addr a;
    out[0] = 0;
    if (ip && inet_pton(AF_INET, ip, &a) == 1) {
        unsigned h = ntohl(a.s_addr);
        sprintf(out, "01-00-5E-%02X-%02X-%02X", (h >> 16) & 0x7f, (h >> 8) & 0xff, h & 0xff);
    }
}

void init_goose(goose_cb cb) { s_goose = cb; }
void init_igmp(igmp_cb cb) { s_igmp = cb; }

/* ---- BER decoding of the GOOSE PDU ---- */

/* Reads a tag and a length at *p (below end); returns the length or -1 when it does not fit. */
static long ber_tl(const unsigned char **p, const unsigned char *end, int *tag)
{
    const unsigned char *q = *p;
    long len = 0;
    if (end - q < 2)
        return -1;
    *tag = *q++;
    if (*q & 0x80) {
        int k = *q++ & 0x7f;
        if (k > 3 || end - q < k)
            return -1;
        while (k--)
            len = (len << 8) | *q++;
    } else
        len = *q++;
    if (len > end - q)
        return -1;
    *p = q;
    return len;
}

static unsigned long ber_uint(const unsigned char *q, long len)
{
    unsigned long v = 0;
    while (len-- > 0)
        v = (v << 8) | *q++;
    return v;
}

static void utc_text(const unsigned char *q, long len, char *out, size_t size)
{
    struct tm tm;
    time_t s;
    if (len < 8) {
        snprintf(out, size, "%s", "");
        return;
    }
    s = (time_t)ber_uint(q, 4);
    gmtime_r(&s, &tm);
    snprintf(out, size, "%04d/%02d/%02d %02d:%02d:%02d.%03lu", tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday,
             tm.tm_hour, tm.tm_min, tm.tm_sec, (ber_uint(q + 4, 3) * 1000) >> 24);
}

/* Appends the MMS Data elements in [q, end) as "TYPE,value|" tokens, structures and arrays
 * between "RT_STR_START,0|" and "RT_STR_END,0|" as the callers split them. */
static int data_text(const unsigned char *q, const unsigned char *end, char *out, size_t size, size_t *n, int depth)
{
    int tag, count = 0;
    long len, i;
    char v[80];
    while (q < end) {
        const char *type = NULL;
        if ((len = ber_tl(&q, end, &tag)) < 0 || depth > 8)
            return -1;
        v[0] = 0;
        switch (tag) {
        case 0xA1: case 0xA2:
            *n += snprintf(out + *n, *n < size ? size - *n : 0, "RT_STR_START,0|");
            if (data_text(q, q + len, out, size, n, depth + 1) < 0)
                return -1;
            type = "RT_STR_END";
            strcpy(v, "0");
            break;
        case 0x83: type = "RT_BOOL"; strcpy(v, len && q[0] ? "true" : "false"); break;
        case 0x84: case 0x8E:
            type = tag == 0x84 ? "RT_BIT_STRING" : "RT_BOOLEANARRAY";
            for (i = 0; len > 0 && i < (len - 1) * 8 - q[0] && i < (long)sizeof v - 1; i++)
                v[i] = (q[1 + i / 8] >> (7 - i % 8)) & 1 ? '1' : '0';
            v[len > 0 ? i : 0] = 0;
            break;
        case 0x85: {
            long long s = len && (q[0] & 0x80) ? -1 : 0;
            for (i = 0; i < len && i < 8; i++)
                s = (long long)((unsigned long long)s << 8 | q[i]);
            type = "RT_INTEGER";
            snprintf(v, sizeof v, "%lld", s);
            break;
        }
        case 0x86: type = "RT_UNSIGNED"; snprintf(v, sizeof v, "%lu", ber_uint(q, len > 8 ? 8 : len)); break;
        case 0x87:
            type = "RT_FLOATING_POINT";
            if (len == 5) {
                unsigned u = (unsigned)ber_uint(q + 1, 4);
                float f;
                memcpy(&f, &u, 4);
                snprintf(v, sizeof v, "%g", f);
            } else if (len == 9) {
                unsigned long long u = ((unsigned long long)ber_uint(q + 1, 4) << 32) | ber_uint(q + 5, 4);
                double d;
                memcpy(&d, &u, 8);
                snprintf(v, sizeof v, "%g", d);
            }
            for (i = 0; v[i]; i++)
                if (v[i] == ',')
                    v[i] = '.';
            break;
        case 0x89:
            type = "RT_OCTET_STRING";
            for (i = 0; i < len && i < 39; i++)
                sprintf(v + 2 * i, "%02X", q[i]);
            break;
        case 0x8A: case 0x90:
            type = tag == 0x8A ? "RT_VISIBLE_STRING" : "RT_UTF8_STRING";
            snprintf(v, sizeof v, "%.*s", (int)len, (const char *)q);
            break;
        case 0x8C: type = "RT_BINARY_TIME"; for (i = 0; i < len && i < 39; i++) sprintf(v + 2 * i, "%02X", q[i]); break;
        case 0x8D: type = "RT_BCD"; snprintf(v, sizeof v, "%lu", ber_uint(q, len > 8 ? 8 : len)); break;
        case 0x91: type = "RT_UTC_TIME"; utc_text(q, len, v, sizeof v); break;
        default: type = "UNDEFINED"; break;
        }
        *n += snprintf(out + *n, *n < size ? size - *n : 0, "%s,%s|", type, v);
        q += len;
        count++;
    }
    return *n < size ? count : -1;
}

/* Decodes a goosePdu (tag 0x61) and calls the callback; returns without a call on any fault. */
static void goose_pdu(const unsigned char *q, const unsigned char *end, unsigned appid, int vlan, int prio,
                      const char *srcMac, const char *dstMac, int type, const char *srcIP, const char *dstIP)
{
    char gcRef[130] = "", datSet[130] = "", goID[130] = "", t[40] = "", app[12];
    static char data[65536];
    unsigned long ttl = 0, stNum = 0, sqNum = 0, confRev = 0, entries = 0;
    int tag, test = 0, nds = 0, goID_pres = 0, have = 0;
    size_t n = 1;
    long len = ber_tl(&q, end, &tag);
    if (len < 0 || tag != 0x61)
        return;
    end = q + len;
    while (q < end) {
        if ((len = ber_tl(&q, end, &tag)) < 0)
            return;
        switch (tag) {
        case 0x80: snprintf(gcRef, sizeof gcRef, "%.*s", (int)len, (const char *)q); break;
        case 0x81: ttl = ber_uint(q, len); break;
        case 0x82: snprintf(datSet, sizeof datSet, "%.*s", (int)len, (const char *)q); break;
        case 0x83: snprintf(goID, sizeof goID, "%.*s", (int)len, (const char *)q); goID_pres = 1; break;
        case 0x84: utc_text(q, len, t, sizeof t); break;
        case 0x85: stNum = ber_uint(q, len); break;
        case 0x86: sqNum = ber_uint(q, len); break;
        case 0x87: test = len && q[0]; break;
        case 0x88: confRev = ber_uint(q, len); break;
        case 0x89: nds = len && q[0]; break;
        case 0x8A: entries = ber_uint(q, len); break;
        case 0xAB:
            strcpy(data, "|RT_STR_START,0|");
            n = strlen(data);
            if (data_text(q, q + len, data, sizeof data - 16, &n, 0) < 0)
                return;
            strcpy(data + n, "RT_STR_END,0|");
            have = 1;
            break;
        }
        q += len;
    }
    if (!have || !gcRef[0] || !s_goose)
        return;
    snprintf(app, sizeof app, "%u", appid);
    s_goose(goID, goID_pres, (unsigned)confRev, datSet, gcRef, nds, (int)entries, (unsigned)stNum, (unsigned)sqNum,
            test, (unsigned)ttl, vlan, prio, srcMac, dstMac, t, data, app, type, srcIP, dstIP);
    if (type == 2 && s_igmp)
        s_igmp(gcRef, srcIP, dstIP);
}

/* R-GOOSE: the session protocol of IEC 61850-90-5 in a UDP datagram, versions 1 and 2 without
 * encryption; each GOOSE payload element is decoded as above. */
static void rgoose(const unsigned char *q, const unsigned char *end, const char *srcMac, const char *dstMac,
                   const char *srcIP, const char *dstIP)
{
    unsigned long plen;
    if (end - q >= 2 && q[0] == 0x01 && q[1] == 0x40)
        q += 2;
    if (end - q < 22 || q[0] != 0xA1 || q[2] != 0x80)
        return;
    q += 4 + 4 + 4;                              /* SI, LI, tag, length, SPDU length, SPDU number */
    if (ber_uint(q, 2) == 1)
        q += 2 + 4 + 2 + 2 + 4;                  /* version, key times, algorithms, key ID */
    else {
        q += 2 + 4 + 2 + 4;
        if (q >= end || end - q < 1 + q[0])
            return;
        q += 1 + q[0];                           /* IV */
    }
    if (end - q < 4 || (plen = ber_uint(q, 4)) > (unsigned long)(end - q - 4))
        return;
    q += 4;
    end = q + plen;
    while (end - q >= 6) {
        unsigned appid = (unsigned)ber_uint(q + 2, 2);
        const unsigned char *e = q + 6 + ber_uint(q + 4, 2) - 2;
        if (e > end || e < q + 6)
            return;
        if (q[0] == 0x81)
            goose_pdu(q + 6, e, appid, 0, 0, srcMac, dstMac, 2, srcIP, dstIP);
        q = e;
    }
}

static void mac_text(const unsigned char *m, char *out)
{
    sprintf(out, "%02X:%02X:%02X:%02X:%02X:%02X", m[0], m[1], m[2], m[3], m[4], m[5]);
}

static void on_frame(u_char *user, const struct pcap_pkthdr *h, const u_char *b)
{
    const unsigned char *end = b + h->caplen, *q = b + 12;
    char src[20], dst[20];
    int vlan = 0, prio = 0;
    unsigned type;
    (void)user;
    if (h->caplen < 14)
        return;
    mac_text(b + 6, src);
    mac_text(b, dst);
    type = (unsigned)ber_uint(q, 2);
    if (type == 0x8100 && end - q >= 6) {
        vlan = (int)(ber_uint(q + 2, 2) & 0xfff);
        prio = q[2] >> 5;
        q += 4;
        type = (unsigned)ber_uint(q, 2);
    }
    q += 2;
    if (type == 0x88B8 && end - q >= 8) {
        unsigned long len = ber_uint(q + 2, 2);
        if (len >= 8 && len <= (unsigned long)(end - q))
            goose_pdu(q + 8, q + len, (unsigned)ber_uint(q, 2), vlan, prio, src, dst, 1, "", "");
    } else if (type == 0x0800 && s_rgoose && end - q >= 28 && q[9] == 17) {
        const unsigned char *u = q + (q[0] & 0x0f) * 4;
        char sip[16], dip[16];
        if (end - u < 8 || ber_uint(u + 2, 2) != 102)
            return;
        inet_ntop(AF_INET, q + 12, sip, sizeof sip);
        inet_ntop(AF_INET, q + 16, dip, sizeof dip);
        rgoose(u + 8, end, src, dst, sip, dip);
    }
}

static void *capture(void *arg)
{
    struct pollfd p = { pcap_get_selectable_fd(s_pcap), POLLIN, 0 };
    (void)arg;
    while (s_run) {
        if (poll(&p, 1, 100) > 0 && pcap_dispatch(s_pcap, -1, on_frame, NULL) < 0)
            break;
    }
    return NULL;
}

void stop_goose_thread(int goose_sub, int rgoose_sub)
{
    (void)goose_sub; (void)rgoose_sub;
    if (!s_pcap)
        return;
    s_run = 0;
    pthread_join(s_thread, NULL);
    pcap_close(s_pcap);
    s_pcap = NULL;
}

void start_goose_thread(const char *nic, int goose_sub, int rgoose_sub)
{
    char err[PCAP_ERRBUF_SIZE];
    struct bpf_program f;
    stop_goose_thread(0, 0);
    if (!nic || !(s_pcap = pcap_create(nic, err)))
        return;
    pcap_set_snaplen(s_pcap, 65535);
    pcap_set_promisc(s_pcap, 1);
    pcap_set_immediate_mode(s_pcap, 1);
    s_rgoose = rgoose_sub;
    if (pcap_activate(s_pcap) < 0 || pcap_setnonblock(s_pcap, 1, err) < 0
        /* "udp" comes before "vlan": a vlan term shifts the offsets of every term after it */
        || pcap_compile(s_pcap, &f, goose_sub && rgoose_sub ? "udp dst port 102 or ether proto 0x88b8 or (vlan and ether proto 0x88b8)"
                                    : rgoose_sub ? "udp dst port 102" : "ether proto 0x88b8 or (vlan and ether proto 0x88b8)",
                        1, PCAP_NETMASK_UNKNOWN) < 0) {
        pcap_close(s_pcap);
        s_pcap = NULL;
        return;
    }
    pcap_setfilter(s_pcap, &f);
    pcap_freecode(&f);
    s_run = 1;
    if (pthread_create(&s_thread, NULL, capture, NULL) != 0) {
        pcap_close(s_pcap);
        s_pcap = NULL;
    }
}

/* ---- IGMPv3 membership: one socket per group holds it until the group is left ---- */

static struct { char group[16]; int fd; } s_groups[64];

static int group_slot(const char *group)
{
    int i;
    for (i = 0; i < 64; i++)
        if (s_groups[i].fd > 0 && strcmp(s_groups[i].group, group) == 0)
            return i;
    return -1;
}

void leave_IGMP_v3_group(const char *nic, const char *group, char **src, int n, int mode)
{
    int i = group_slot(group ? group : "");
    (void)nic; (void)src; (void)n; (void)mode;
    if (i >= 0) {
        close(s_groups[i].fd);           /* closing the socket drops its memberships */
        s_groups[i].fd = 0;
    }
}

int join_IGMP_v3_group(const char *nic, const char *group, char **src, int n, int addNew, int mode)
{
    struct group_req g = { 0 };
    struct group_source_req gs = { 0 };
    struct sockaddr_in *a = (struct sockaddr_in *)&g.gr_group;
    int i, fd, slot = group_slot(group ? group : ""), ok = 0;
    (void)addNew; (void)mode;
    if (!nic || !group || inet_pton(AF_INET, group, &a->sin_addr) != 1 || !(g.gr_interface = if_nametoindex(nic)))
        return -1;
    a->sin_family = AF_INET;
    if (slot < 0) {
        for (slot = 0; slot < 64 && s_groups[slot].fd > 0; slot++)
            ;
        if (slot == 64 || (fd = socket(AF_INET, SOCK_DGRAM, 0)) < 0)
            return -1;
        s_groups[slot].fd = fd;
        snprintf(s_groups[slot].group, sizeof s_groups[slot].group, "%s", group);
        if (n <= 0 && setsockopt(fd, IPPROTO_IP, MCAST_JOIN_GROUP, &g, sizeof g) < 0) {
            leave_IGMP_v3_group(nic, group, NULL, 0, mode);
            return -1;
        }
    }
    gs.gsr_interface = g.gr_interface;
    gs.gsr_group = g.gr_group;
    for (i = 0; i < n; i++) {
        struct sockaddr_in *s = (struct sockaddr_in *)&gs.gsr_source;
        s->sin_family = AF_INET;
        if (src[i] && inet_pton(AF_INET, src[i], &s->sin_addr) == 1
            && setsockopt(s_groups[slot].fd, IPPROTO_IP, MCAST_JOIN_SOURCE_GROUP, &gs, sizeof gs) == 0)
            ok++;
    }
    return n <= 0 || ok ? 0 : -1;
}

void on_UI_exit(void)
{
    int i;
    stop_goose_thread(1, 1);
    for (i = 0; i < 64; i++)
        if (s_groups[i].fd > 0) {
            close(s_groups[i].fd);
            s_groups[i].fd = 0;
        }
}
