/* Stand-in for the kernel32 file and volume calls that Mono lacks (FindFirstFile/FindNextFile/
 * FindClose, CreateDirectory, GetFileAttributes/SetFileAttributes, DeleteFile,
 * GetVolumeInformation, FindFirstStreamW), mapped in by the GIR assemblies' .dll.config. Strings
 * arrive as UTF-8 (CharSet.Auto on Unix); a "\\?\" or "\\.\" prefix is dropped and '\' becomes '/'.
 * A folder stands for a volume: its name is the label and its inode the serial number. Linux files
 * have no named streams, so FindFirstStreamW finds none. GetPrivateProfileStringW reads an INI file. */
#include "native.h"
#include <dirent.h>
#include <errno.h>
#include <fnmatch.h>
#include <sys/stat.h>
#include <unistd.h>

#define INVALID_HANDLE ((void *)(intptr_t)-1)
#define ATTR_READONLY 0x1
#define ATTR_DIRECTORY 0x10
#define ATTR_ARCHIVE 0x20
#define ATTR_REPARSE 0x400
#define REPARSE_TAG_SYMLINK 0xA000000Cu

typedef struct { uint32_t low, high; } FILETIME;
typedef struct {
    uint32_t attributes;
    FILETIME created, accessed, written;
    uint32_t sizeHigh, sizeLow, reserved0, reserved1;
    char name[260];
    char alternate[14];
} FIND_DATA;

typedef struct {
    DIR *dir;          /* NULL: a single entry, already returned */
    char folder[4096];
    char pattern[260];
} FIND;

static void filetime(struct timespec t, FILETIME *ft)
{
    uint64_t v = (uint64_t)t.tv_sec * 10000000ull + t.tv_nsec / 100 + 116444736000000000ull;
    ft->low = (uint32_t)v;
    ft->high = (uint32_t)(v >> 32);
}

static uint32_t attributes(const char *path, struct stat *st, uint32_t *tag)
{
    struct stat lst;
    uint32_t a = S_ISDIR(st->st_mode) ? ATTR_DIRECTORY : ATTR_ARCHIVE;
    if (!(st->st_mode & S_IWUSR)) a |= ATTR_READONLY;
    *tag = 0;
    if (!lstat(path, &lst) && S_ISLNK(lst.st_mode)) { a |= ATTR_REPARSE; *tag = REPARSE_TAG_SYMLINK; }
    return a;
}

static int fill(const char *folder, const char *name, FIND_DATA *data)
{
    char path[4096];
    struct stat st;
    snprintf(path, sizeof path, "%s/%s", folder, name);
    if (stat(path, &st) && lstat(path, &st)) return 0;
    memset(data, 0, sizeof *data);
    data->attributes = attributes(path, &st, &data->reserved0);
    filetime(st.st_ctim, &data->created);
    filetime(st.st_atim, &data->accessed);
    filetime(st.st_mtim, &data->written);
    data->sizeHigh = (uint32_t)((uint64_t)st.st_size >> 32);
    data->sizeLow = (uint32_t)st.st_size;
    snprintf(data->name, sizeof data->name, "%s", name);
    return 1;
}

static int next(FIND *f, FIND_DATA *data)
{
    struct dirent *e;
    while (f->dir && (e = readdir(f->dir)))
        if (!fnmatch(f->pattern, e->d_name, 0) && fill(f->folder, e->d_name, data)) return 1;
    errno = ENOENT;
    return 0;
}

void *FindFirstFile(const char *spec, FIND_DATA *data)
{
    char path[4096];
    FIND *f = calloc(1, sizeof *f);
    unix_path(spec, path, sizeof path);
    char *slash = strrchr(path, '/');
    const char *name = slash ? slash + 1 : path;
    snprintf(f->folder, sizeof f->folder, "%s", slash ? (slash == path ? "/" : path) : ".");
    if (slash && slash != path) f->folder[slash - path] = 0;
    snprintf(f->pattern, sizeof f->pattern, "%s", strcmp(name, "*.*") ? name : "*");
    if (!strpbrk(f->pattern, "*?")) {
        if (fill(f->folder, f->pattern, data)) return f;
    } else if ((f->dir = opendir(f->folder)) && next(f, data)) {
        return f;
    }
    if (f->dir) closedir(f->dir);
    free(f);
    errno = ENOENT;
    return INVALID_HANDLE;
}

int FindNextFile(void *handle, FIND_DATA *data)
{
    return handle != INVALID_HANDLE && next(handle, data);
}

int FindClose(void *handle)
{
    FIND *f = handle;
    if (handle == INVALID_HANDLE || !f) return 0;
    if (f->dir) closedir(f->dir);
    free(f);
    return 1;
}

int CreateDirectory(const char *spec, void *security)
{
    char path[4096];
    unix_path(spec, path, sizeof path);
    return mkdir(path, 0777) == 0;
}

uint32_t GetFileAttributes(const char *spec)
{
    char path[4096];
    struct stat st;
    uint32_t tag;
    unix_path(spec, path, sizeof path);
    if (stat(path, &st) && lstat(path, &st)) return 0xFFFFFFFFu;
    return attributes(path, &st, &tag);
}

int SetFileAttributes(const char *spec, uint32_t value)
{
    char path[4096];
    struct stat st;
    unix_path(spec, path, sizeof path);
    if (stat(path, &st)) return 0;
    mode_t mode = (value & ATTR_READONLY) ? st.st_mode & ~(S_IWUSR | S_IWGRP | S_IWOTH) : st.st_mode | S_IWUSR;
    return chmod(path, mode) == 0;
}

int DeleteFile(const char *spec)
{
    char path[4096];
    unix_path(spec, path, sizeof path);
    return unlink(path) == 0;
}

int GetVolumeInformation(const char *root, char *label, uint32_t labelSize, uint32_t *serial, uint32_t *maxComponent,
                         uint32_t *flags, char *fsName, uint32_t fsNameSize)
{
    char path[4096];
    struct stat st;
    unix_path(root, path, sizeof path);
    size_t n = strlen(path);
    while (n > 1 && path[n - 1] == '/') path[--n] = 0;
    if (stat(path, &st) || !S_ISDIR(st.st_mode)) return 0;
    const char *slash = strrchr(path, '/');
    if (label && labelSize) snprintf(label, labelSize, "%s", slash ? slash + 1 : path);
    if (serial) *serial = (uint32_t)st.st_ino;
    if (maxComponent) *maxComponent = 255;
    if (flags) *flags = 0;
    if (fsName && fsNameSize) snprintf(fsName, fsNameSize, "%s", "NTFS");
    return 1;
}

void *FindFirstStreamW(const void *path, int level, void *data, uint32_t flags)
{
    errno = ENOENT;
    return INVALID_HANDLE;
}

/* The value of key in [section] of the INI file (names without case, blanks trimmed), else def;
 * copies at most size - 1 UTF-16 units into out and returns how many. */
uint32_t GetPrivateProfileStringW(const wchar16 *section, const wchar16 *key, const wchar16 *def, wchar16 *out,
                                  uint32_t size, const wchar16 *file)
{
    char sec[256], k[256], name[4096], path[4096], value[1024];
    if (!out || !size) return 0;
    from16(section, sec, sizeof sec);
    from16(key, k, sizeof k);
    from16(file, name, sizeof name);
    unix_path(name, path, sizeof path);
    if (!ini_value(path, sec, k, value, sizeof value)) from16(def, value, sizeof value);
    to16(value, out, size);
    uint32_t n = 0;
    while (out[n]) n++;
    return n;
}
