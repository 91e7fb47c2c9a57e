/* Shared SCL reading for the stand-ins of the maker's IEC61850dll and IEC61850Client libraries
 * (see scl.h). */
#include "scl.h"
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

char *scl_path(const char *winPath)
{
    char *p = strdup(winPath ? winPath : "");
    for (char *c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

int scl_mkdirs(const char *dir)
{
    char *p = strdup(dir);
    for (char *c = p + 1; *c; c++)
        if (*c == '/')
        {
            *c = 0;
            mkdir(p, 0777);
            *c = '/';
        }
    int r = mkdir(p, 0777);
    free(p);
    return r;
}

int scl_is(xmlNodePtr n, const char *name)
{
    return n && n->type == XML_ELEMENT_NODE && strcmp((const char *)n->name, name) == 0;
}

int scl_is_gse(xmlNodePtr n)
{
    return scl_is(n, "GSE");
}

int scl_is_gsecontrol(xmlNodePtr n)
{
    return scl_is(n, "GSEControl");
}

const char *scl_attr(xmlNodePtr n, const char *name)
{
    static char buf[8][512];
    static int k;
    xmlChar *v = n ? xmlGetProp(n, (const xmlChar *)name) : NULL;
    char *out = buf[k++ & 7];
    out[0] = 0;
    if (v)
    {
        strncpy(out, (const char *)v, 511);
        out[511] = 0;
        xmlFree(v);
    }
    return out;
}

xmlNodePtr scl_child(xmlNodePtr parent, const char *name, const char *attr, const char *value)
{
    for (xmlNodePtr c = parent ? parent->children : NULL; c; c = c->next)
        if (scl_is(c, name) && (!attr || strcmp(scl_attr(c, attr), value) == 0))
            return c;
    return NULL;
}

xmlNodePtr scl_ied(xmlDocPtr doc, const char *iedName)
{
    return scl_child(xmlDocGetRootElement(doc), "IED", "name", iedName);
}

xmlNodePtr scl_gse(xmlDocPtr doc, const char *iedName, const char *ldInst, const char *cbName)
{
    xmlNodePtr comm = scl_child(xmlDocGetRootElement(doc), "Communication", NULL, NULL);
    for (xmlNodePtr sn = comm ? comm->children : NULL; sn; sn = sn->next)
        for (xmlNodePtr ap = scl_is(sn, "SubNetwork") ? sn->children : NULL; ap; ap = ap->next)
            if (scl_is(ap, "ConnectedAP") && strcmp(scl_attr(ap, "iedName"), iedName) == 0)
                for (xmlNodePtr g = ap->children; g; g = g->next)
                    if (scl_is_gse(g) && strcmp(scl_attr(g, "ldInst"), ldInst) == 0 && strcmp(scl_attr(g, "cbName"), cbName) == 0)
                        return g;
    return NULL;
}

const char *scl_address_p(xmlNodePtr gse, const char *type)
{
    xmlNodePtr p = scl_child(scl_child(gse, "Address", NULL, NULL), "P", "type", type);
    static char buf[128];
    xmlChar *v = p ? xmlNodeGetContent(p) : NULL;
    buf[0] = 0;
    if (v)
    {
        strncpy(buf, (const char *)v, sizeof buf - 1);
        buf[sizeof buf - 1] = 0;
        xmlFree(v);
    }
    return buf;
}

int scl_is_rgoose(xmlNodePtr gseControl)
{
    xmlNodePtr p = scl_child(gseControl, "Protocol", NULL, NULL);
    xmlChar *v = p ? xmlNodeGetContent(p) : NULL;
    int r = v && strcmp((const char *)v, "R-GOOSE") == 0;
    if (v)
        xmlFree(v);
    return r;
}
