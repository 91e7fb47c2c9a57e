/* Stand-in for the Windows kernel32 library loading calls (LoadLibrary, GetProcAddress,
 * FreeLibrary) over dlopen/dlsym, so code that loads a native library by its Windows path runs
 * on Linux: backslashes become slashes, ".so" is appended to a name without an extension, and a
 * decorated export name such as "_name@32" is also looked up as "name". A library missing at the
 * given path is looked for in this stand-in's own folder (the program folder). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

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
    if (!module || !procName)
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
    return module && dlclose(module) == 0;
}
