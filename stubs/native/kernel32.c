/* Stand-in for the Windows kernel32 library loading calls (LoadLibrary, GetProcAddress,
 * FreeLibrary) over dlopen/dlsym, so code that loads a native library by its Windows path runs
 * on Linux: backslashes become slashes, ".so" is appended to a name without an extension, and a
 * decorated export name such as "_name@32" is also looked up as "name". A library missing at the
 * given path is looked for in this stand-in's own folder (the program folder). As on Windows, a
 * handle this stand-in did not hand out, or one already freed, gives NULL / FALSE: a table of the
 * handles given out, with their counts, keeps such a handle away from dlsym and dlclose. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>

static struct { void *h; int n; } handles[256];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* Adds delta to the count of a handle given out; returns the slot, or -1 for an unknown handle
 * (a new one with delta 1 gets a slot). */
static int count_handle(void *h, int delta)
{
    int i, slot = -1;
    pthread_mutex_lock(&lock);
    for (i = 0; i < 256; i++)
        if (handles[i].n > 0 && handles[i].h == h)
            break;
    if (i == 256 && delta > 0)
        for (i = 0; i < 256 && handles[i].n > 0; i++)
            ;
    if (i < 256)
    {
        handles[i].h = h;
        handles[i].n += delta;
        slot = i;
    }
    pthread_mutex_unlock(&lock);
    return slot;
}

static char *unix_path(const char *name)
{
    size_t n = strlen(name);
    char *p = malloc(n + 4);
    const char *base;
    if (!p)
        return NULL;
    strcpy(p, name);
    for (char *c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    base = strrchr(p, '/');
    base = base ? base + 1 : p;
    if (!strchr(base, '.'))
        strcat(p, ".so");
    else if (n > 4 && strcmp(p + n - 4, ".dll") == 0)
        strcpy(p + n - 4, ".so");
    return p;
}

void *LoadLibraryA(const char *name)
{
    char *p;
    void *h;
    if (!name)
        return NULL;
    p = unix_path(name);
    if (!p)
        return NULL;
    h = dlopen(p, RTLD_NOW | RTLD_LOCAL);
    if (!h)
    {
        Dl_info self;
        const char *base = strrchr(p, '/');
        base = base ? base + 1 : p;
        if (dladdr((void *)LoadLibraryA, &self) && self.dli_fname)
        {
            const char *dirEnd = strrchr(self.dli_fname, '/');
            size_t dirLen = dirEnd ? (size_t)(dirEnd - self.dli_fname) : 0;
            char *q = malloc(dirLen + strlen(base) + 2);
            if (q)
            {
                memcpy(q, self.dli_fname, dirLen);
                q[dirLen] = '/';
                strcpy(q + dirLen + 1, base);
                h = dlopen(q, RTLD_NOW | RTLD_LOCAL);
                free(q);
            }
        }
    }
    free(p);
    if (h && count_handle(h, 1) < 0)
    {
        dlclose(h);
        h = NULL;
    }
    return h;
}

void *LoadLibrary(const char *name)
{
    return LoadLibraryA(name);
}

void *GetProcAddress(void *module, const char *procName)
{
    void *f;
    char plain[256];
    size_t len;
    if (!module || !procName || count_handle(module, 0) < 0)
        return NULL;
    f = dlsym(module, procName);
    if (f)
        return f;
    /* "_name@32" (stdcall decoration) is exported by the stand-in as "name". */
    if (procName[0] == '_')
        procName++;
    len = strcspn(procName, "@");
    if (len == 0 || len >= sizeof(plain))
        return NULL;
    memcpy(plain, procName, len);
    plain[len] = '\0';
    return dlsym(module, plain);
}

int FreeLibrary(void *module)
{
    return module && count_handle(module, -1) >= 0 && dlclose(module) == 0;
}

/* GetShortPathName, imported as "Kernel32.dll": Mono's own configuration maps that name to the
 * program's global symbols, which hold this stand-in's exports once the program has loaded it as
 * "kernel32". Linux has no 8.3 names, so the short form of a path is the path itself. */
unsigned GetShortPathName(const char *longPath, char *shortPath, unsigned size)
{
    size_t n = longPath ? strlen(longPath) : 0;
    if (!longPath || !shortPath)
        return 0;
    if (n + 1 > size)
        return (unsigned)(n + 1);
    memcpy(shortPath, longPath, n + 1);
    return (unsigned)n;
}
