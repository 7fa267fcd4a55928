/* Stand-in for kernel32's LoadLibrary/LoadLibraryEx/GetProcAddress/FreeLibrary and
 * GetSystemDefaultUILanguage, which Mono lacks;
 * mapped in by the assemblies' .dll.config. A Windows path is tried with '/' for '\'; when that
 * file is not there, the replacement of that DLL (lib<name>.so) beside this library is loaded. */
#include "native.h"

void *LoadLibrary(const char *path)
{
    char p[4096], alt[4096];
    Dl_info info;
    snprintf(p, sizeof p, "%s", path ? path : "");
    for (char *c = p; *c; c++) if (*c == '\\') *c = '/';
    void *h = dlopen(p, RTLD_NOW);
    if (h || !dladdr((void *)LoadLibrary, &info)) return h;
    char *base = strrchr(p, '/') ? strrchr(p, '/') + 1 : p;
    char *dot = strrchr(base, '.');
    if (dot && !strcasecmp(dot, ".dll")) *dot = 0;
    snprintf(alt, sizeof alt, "%s", info.dli_fname);
    char *slash = strrchr(alt, '/');
    size_t at = slash ? (size_t)(slash + 1 - alt) : 0;
    snprintf(alt + at, sizeof alt - at, "lib%s.so", base);
    return dlopen(alt, RTLD_NOW);
}

void *LoadLibraryEx(const char *path, void *file, unsigned flags) { return LoadLibrary(path); }
void *GetProcAddress(void *lib, const char *name) { return lib ? dlsym(lib, name) : NULL; }
int FreeLibrary(void *lib) { return lib && dlclose(lib) == 0; }

/* The Windows UI language id: "UILanguage" in the settings, else 0x0409 (English, United States). */
unsigned GetSystemDefaultUILanguage(void) { return (unsigned)setting_int("UILanguage", 0x0409); }
