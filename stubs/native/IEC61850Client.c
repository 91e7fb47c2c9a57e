/* Stand-in for the maker's IEC61850Client library (loaded through kernel32 LoadLibrary).
 * get_scl_info reads an SCL file as the Files tab opens it and writes, in the folder it is given,
 * info.txt (one line per IED and access point with a server: IED|access point|subnetwork|IP) and
 * goose_info.xml (every GOOSE control block with its type, GOOSE or R-GOOSE, and the R-GOOSE
 * addresses and min/max times). get_remote_ied_info is a device's side: no IED answers here. */
#include "scl.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static int called;

static xmlNodePtr connected_ap(xmlDocPtr doc, const char *ied, const char *ap, const char **subnet)
{
    xmlNodePtr comm = scl_child(xmlDocGetRootElement(doc), "Communication", NULL, NULL);
    for (xmlNodePtr sn = comm ? comm->children : NULL; sn; sn = sn->next)
        for (xmlNodePtr c = scl_is(sn, "SubNetwork") ? sn->children : NULL; c; c = c->next)
            if (scl_is(c, "ConnectedAP") && strcmp(scl_attr(c, "iedName"), ied) == 0 && strcmp(scl_attr(c, "apName"), ap) == 0)
            {
                *subnet = scl_attr(sn, "name");
                return c;
            }
    *subnet = "";
    return NULL;
}

static void time_child(xmlNodePtr gcb, xmlNodePtr gse, const char *name)
{
    xmlNodePtr t = scl_child(gse, name, NULL, NULL);
    xmlChar *v = t ? xmlNodeGetContent(t) : NULL;
    if (v)
        xmlSetProp(xmlNewChild(gcb, NULL, (const xmlChar *)name, NULL), (const xmlChar *)"Name", v);
    xmlFree(v);
}

/* Called once with no arguments right after the library is loaded: that call does nothing. */
void get_scl_info(const char *filePath, int isVersion2, const char *fldrPath, int tagVal)
{
    if (!called++ || tagVal != 1 || (isVersion2 != 1 && isVersion2 != 2) || !filePath || !fldrPath)
        return;
    char *path = scl_path(filePath), *dir = scl_path(fldrPath), file[1200];
    xmlDocPtr doc = xmlReadFile(path, NULL, XML_PARSE_NONET | XML_PARSE_NOBLANKS);
    free(path);
    if (!doc)
    {
        free(dir);
        return;
    }
    scl_mkdirs(dir);
    snprintf(file, sizeof file, "%s/info.txt", dir);
    FILE *info = fopen(file, "w");
    xmlDocPtr out = xmlNewDoc((const xmlChar *)"1.0");
    xmlNodePtr root = xmlNewNode(NULL, (const xmlChar *)"SCL");
    xmlDocSetRootElement(out, root);
    for (xmlNodePtr ied = xmlDocGetRootElement(doc)->children; ied; ied = ied->next)
    {
        if (!scl_is(ied, "IED"))
            continue;
        char name[256];
        snprintf(name, sizeof name, "%s", scl_attr(ied, "name"));
        xmlNodePtr iedOut = xmlNewChild(root, NULL, (const xmlChar *)"IED", NULL);
        xmlNewProp(iedOut, (const xmlChar *)"Name", (const xmlChar *)name);
        for (xmlNodePtr ap = ied->children; ap; ap = ap->next)
        {
            xmlNodePtr server = scl_child(ap, "Server", NULL, NULL);
            if (!scl_is(ap, "AccessPoint") || !server)
                continue;
            const char *subnet;
            xmlNodePtr cap = connected_ap(doc, name, scl_attr(ap, "name"), &subnet);
            xmlNodePtr ipP = scl_child(scl_child(cap, "Address", NULL, NULL), "P", "type", "IP");
            xmlChar *ip = ipP ? xmlNodeGetContent(ipP) : NULL;
            if (info)
                fprintf(info, "%s|%s|%s|%s\n", name, scl_attr(ap, "name"), subnet, ip ? (const char *)ip : "");
            xmlFree(ip);
            for (xmlNodePtr ld = server->children; ld; ld = ld->next)
            {
                char ldInst[128];
                xmlNodePtr ln0 = scl_child(ld, "LN0", NULL, NULL);
                if (!scl_is(ld, "LDevice"))
                    continue;
                snprintf(ldInst, sizeof ldInst, "%s", scl_attr(ld, "inst"));
                for (xmlNodePtr gc = ln0 ? ln0->children : NULL; gc; gc = gc->next)
                {
                    if (!scl_is_gsecontrol(gc))
                        continue;
                    char ref[600];
                    int rg = scl_is_rgoose(gc);
                    xmlNodePtr gse = scl_gse(doc, name, ldInst, scl_attr(gc, "name"));
                    xmlNodePtr gcb = xmlNewChild(iedOut, NULL, (const xmlChar *)"GCB", NULL);
                    snprintf(ref, sizeof ref, "%s%s/LLN0$GO$%s", name, ldInst, scl_attr(gc, "name"));
                    xmlNewProp(gcb, (const xmlChar *)"Name", (const xmlChar *)ref);
                    xmlNewProp(gcb, (const xmlChar *)"appID", (const xmlChar *)scl_attr(gc, "appID"));
                    snprintf(ref, sizeof ref, "%s%s/LLN0$%s", name, ldInst, scl_attr(gc, "datSet"));
                    xmlNewProp(gcb, (const xmlChar *)"datSet", (const xmlChar *)ref);
                    xmlNewProp(gcb, (const xmlChar *)"Type", (const xmlChar *)(rg ? "R-GOOSE" : "GOOSE"));
                    if (rg)
                    {
                        xmlSetProp(xmlNewChild(gcb, NULL, (const xmlChar *)"IP", NULL), (const xmlChar *)"Name", (const xmlChar *)scl_address_p(gse, "IP"));
                        xmlSetProp(xmlNewChild(gcb, NULL, (const xmlChar *)"IP_IGMPv3Src", NULL), (const xmlChar *)"Name", (const xmlChar *)scl_address_p(gse, "IPv4-IGMPv3Src"));
                    }
                    time_child(gcb, gse, "MinTime");
                    time_child(gcb, gse, "MaxTime");
                }
            }
        }
    }
    if (info)
        fclose(info);
    snprintf(file, sizeof file, "%s/goose_info.xml", dir);
    xmlSaveFormatFileEnc(file, out, "UTF-8", 1);
    xmlFreeDoc(out);
    xmlFreeDoc(doc);
    free(dir);
}

int get_remote_ied_info(const char *ip, const char *xmlPath)
{
    (void)ip, (void)xmlPath;
    return -1;
}
