/* Stand-in support for the product's native DLLs (cstool, Asdbapi, ASDB.Native, Auth.Native, auth,
 * ASCORE, acore, srmserver, cryptintf, asvctl, cheyprod, ASM_TOOL), which are not in the code base.
 * Each replacement answers from ObmeLixNative.ini, a plain "Key=Value" file that sits beside the
 * libraries (the program's folder); it is read again at every call. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define SETTINGS_FILE "ObmeLixNative.ini"

typedef uint16_t wchar16; /* CharSet.Unicode strings arrive as UTF-16 */

/* The path of the file name beside this library (the program's folder); 0 when it is not known. */
static inline int beside(const char *name, char *out, size_t n)
{
    Dl_info info;
    if (!dladdr((void *)beside, &info) || !info.dli_fname) return 0;
    snprintf(out, n, "%s", info.dli_fname);
    char *slash = strrchr(out, '/');
    size_t at = slash ? (size_t)(slash + 1 - out) : 0;
    snprintf(out + at, n - at, "%s", name);
    return 1;
}

/* A Windows path as this system takes it: a "\\?\" or "\\.\" prefix dropped, '/' for '\'. */
static inline void unix_path(const char *in, char *out, size_t n)
{
    if (!strncmp(in, "\\\\?\\", 4) || !strncmp(in, "\\\\.\\", 4)) in += 4;
    snprintf(out, n, "%s", in);
    for (char *c = out; *c; c++) if (*c == '\\') *c = '/';
}

/* The replacement of the DLL that a (unix_path) path names: lib<name>.so beside this library. */
static inline int replacement(const char *path, char *out, size_t n)
{
    char name[300];
    snprintf(name, sizeof name, "lib%s", strrchr(path, '/') ? strrchr(path, '/') + 1 : path);
    char *dot = strrchr(name, '.');
    size_t at = dot && !strcasecmp(dot, ".dll") ? (size_t)(dot - name) : strlen(name);
    snprintf(name + at, sizeof name - at, ".so");
    return beside(name, out, n);
}

/* Copies into out (at most n bytes with the NUL) the value of key in the INI file at path, in its
 * [section] when one is given, else anywhere in the file. Names are matched without regard to
 * case, blanks around names and values are dropped, lines starting with '#' are comments.
 * Returns 1 when the key is set. */
static inline int ini_value(const char *path, const char *section, const char *key, char *out, size_t n)
{
    char line[1024];
    int in = !section, found = 0;
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    while (!found && fgets(line, sizeof line, f)) {
        char *b = line, *e;
        while (*b == ' ' || *b == '\t') b++;
        for (e = b + strlen(b); e > b && strchr(" \t\r\n", e[-1]); e--) ;
        *e = 0;
        if (section && *b == '[') {
            char *close = strchr(b, ']');
            in = close && (size_t)(close - b - 1) == strlen(section) && !strncasecmp(b + 1, section, strlen(section));
            continue;
        }
        char *eq = strchr(b, '=');
        if (!in || !eq || *b == '#') continue;
        for (e = eq; e > b && (e[-1] == ' ' || e[-1] == '\t'); e--) ;
        if ((size_t)(e - b) != strlen(key) || strncasecmp(b, key, e - b)) continue;
        for (eq++; *eq == ' ' || *eq == '\t'; eq++) ;
        snprintf(out, n, "%s", eq);
        found = 1;
    }
    fclose(f);
    return found;
}

/* Copies the value of key in the settings file into out (at most n bytes with the NUL); returns 1
 * when the key is set. */
static inline int setting(const char *key, char *out, size_t n)
{
    char path[4096];
    return beside(SETTINGS_FILE, path, sizeof path) && ini_value(path, NULL, key, out, n);
}

static inline long setting_int(const char *key, long def)
{
    char v[64];
    return setting(key, v, sizeof v) && v[0] ? strtol(v, NULL, 0) : def;
}

/* UTF-16 <-> 8-bit text; the names and values handled here are plain ASCII. */
static inline void from16(const wchar16 *s, char *out, size_t n)
{
    size_t i = 0;
    for (; s && s[i] && i + 1 < n; i++) out[i] = s[i] < 0x80 ? (char)s[i] : '?';
    out[i] = 0;
}

static inline void to16(const char *s, wchar16 *out, size_t n)
{
    size_t i = 0;
    for (; s[i] && i + 1 < n; i++) out[i] = (unsigned char)s[i];
    out[i] = 0;
}

/* The SQL account of the product's database (ASDB.Native, cstool); returns 1 when a user is set. */
typedef struct { char domain[64], user[64], pw[64]; } CSI_ACCOUNT;

static inline int sql_account(CSI_ACCOUNT *acc)
{
    memset(acc, 0, sizeof *acc);
    setting("SQLDomain", acc->domain, sizeof acc->domain);
    setting("SQLPassword", acc->pw, sizeof acc->pw);
    return setting("SQLUser", acc->user, sizeof acc->user) && acc->user[0];
}
