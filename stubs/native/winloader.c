/* Stand-in for kernel32's LoadLibrary/LoadLibraryEx/GetProcAddress/FreeLibrary and
 * GetSystemDefaultUILanguage, which Mono lacks;
 * mapped in by the assemblies' .dll.config. A Windows path is tried with '/' for '\'; when that
 * file is not there, the replacement of that DLL (lib<name>.so) beside this library is loaded. */
#include "native.h"

void *LoadLibrary(const char *path)
{
    char p[4096], alt[4096];
    unix_path(path ? path : "", p, sizeof p);
    void *h = dlopen(p, RTLD_NOW);
    return h || !replacement(p, alt, sizeof alt) ? h : dlopen(alt, RTLD_NOW);
}

void *LoadLibraryEx(const char *path, void *file, unsigned flags) { return LoadLibrary(path); }
void *GetProcAddress(void *lib, const char *name) { return lib ? dlsym(lib, name) : NULL; }
int FreeLibrary(void *lib) { return lib && dlclose(lib) == 0; }

/* The Windows UI language id: "UILanguage" in the settings, else 0x0409 (English, United States). */
unsigned GetSystemDefaultUILanguage(void) { return (unsigned)setting_int("UILanguage", 0x0409); }
