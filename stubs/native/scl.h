/* Shared SCL (IEC 61850-6) reading for the stand-ins of the maker's IEC61850dll and IEC61850Client
 * libraries: file and folder paths as the program hands them over, and element look-ups by local
 * name. */
#ifndef SCL_H
#define SCL_H
#include <libxml/parser.h>
#include <libxml/tree.h>

char *scl_path(const char *winPath);                 /* malloc'd, '\' -> '/' */
int scl_mkdirs(const char *dir);                      /* mkdir -p */
int scl_is(xmlNodePtr n, const char *name);           /* element with this local name */
int scl_is_gse(xmlNodePtr n);                         /* GSE */
int scl_is_gsecontrol(xmlNodePtr n);                  /* GSEControl */
xmlNodePtr scl_child(xmlNodePtr parent, const char *name, const char *attr, const char *value);
const char *scl_attr(xmlNodePtr n, const char *name); /* "" when missing; valid until next call x8 */
xmlNodePtr scl_ied(xmlDocPtr doc, const char *iedName);
xmlNodePtr scl_gse(xmlDocPtr doc, const char *iedName, const char *ldInst, const char *cbName);
const char *scl_address_p(xmlNodePtr gse, const char *type);
int scl_is_rgoose(xmlNodePtr gseControl);
#endif
