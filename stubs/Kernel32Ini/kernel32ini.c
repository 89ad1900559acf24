/*
 * Stands in for the private-profile (INI file) calls of the Windows kernel32.dll that the
 * code imports from "KERNEL32.DLL": GetPrivateProfileString(A), GetPrivateProfileInt(A) and
 * WritePrivateProfileString(A). A Mono dllmap (<assembly>.dll.config) sends those imports here.
 *
 * Semantics followed (as the Windows calls behave):
 *  - section and key names are matched case-insensitively, surrounding blanks ignored;
 *  - a value has its surrounding blanks and one pair of matching quotes removed;
 *  - a missing file, section or key gives the default (trailing blanks cut);
 *  - a NULL section lists the section names, a NULL key lists the keys of the section, each
 *    name NUL-terminated with a second NUL at the end; the count excludes that last NUL, and a
 *    list cut short by the buffer returns size - 2, a single value cut short size - 1;
 *  - GetPrivateProfileInt gives the default when the key is missing or empty, else the
 *    number the value starts with (sign and 0x/0o/0b prefixes allowed, 0 without digits);
 *  - writing creates the file, the section (at the end) and the key (at the end of the
 *    section), or replaces the value of the existing key; a NULL value deletes the key, a
 *    NULL key the whole section. Returns nonzero on success, 0 on failure.
 * File names may use backslashes and a drive letter; a name that does not exist as given is
 * looked up part by part: each part is taken as given where it exists and matched ignoring
 * case where it does not, as Windows file names are.
 */
#include <ctype.h>
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

typedef unsigned int DWORD;

typedef struct {
    char **lines;   /* lines without their line ends */
    int count;
    int crlf;       /* the file's line end is CR LF */
} IniFile;

/* ---- file names ---------------------------------------------------------------------- */

static int exists(const char *path)
{
    struct stat st;
    return stat(path, &st) == 0;
}

/* Finds "name" in directory "dir", as given when it is there, else the first entry that
 * matches ignoring case; writes the real name into out. */
static int find_ci(const char *dir, const char *name, char *out, size_t outlen)
{
    DIR *d = opendir(*dir ? dir : "/");
    struct dirent *e;
    int found = 0;
    if (!d)
        return 0;
    while ((e = readdir(d)) != NULL) {
        int exact = strcmp(e->d_name, name) == 0;
        if (exact || (!found && strcasecmp(e->d_name, name) == 0)) {
            snprintf(out, outlen, "%s", e->d_name);
            found = 1;
            if (exact)
                break;
        }
    }
    closedir(d);
    return found;
}

/* Maps a Windows-style file name to a path on this machine. */
static char *map_path(const char *name)
{
    size_t n = strlen(name);
    char *p = malloc(n + 1), *res, *q;
    size_t i, reslen = n + 2;
    if (!p)
        return NULL;
    for (i = 0; i <= n; i++)
        p[i] = name[i] == '\\' ? '/' : name[i];
    if (isalpha((unsigned char)p[0]) && p[1] == ':')
        memmove(p, p + 2, n - 1);
    if (exists(p))
        return p;

    /* resolve each part, as given or else ignoring case; parts not found are kept as given */
    res = calloc(1, reslen + 256);
    if (!res) {
        free(p);
        return NULL;
    }
    q = p;
    if (*q == '/')
        strcat(res, "/");
    while (*q) {
        char *slash = strchr(q, '/');
        char part[256], real[256];
        size_t len = slash ? (size_t)(slash - q) : strlen(q);
        if (len > 0 && len < sizeof(part)) {
            char dir[4096];
            memcpy(part, q, len);
            part[len] = '\0';
            snprintf(dir, sizeof(dir), "%s", *res ? res : ".");
            if (!find_ci(dir, part, real, sizeof(real)))
                snprintf(real, sizeof(real), "%s", part);
            if (*res && res[strlen(res) - 1] != '/')
                strcat(res, "/");
            res = realloc(res, strlen(res) + strlen(real) + 2);
            strcat(res, real);
        }
        if (!slash)
            break;
        q = slash + 1;
    }
    free(p);
    return res;
}

/* ---- reading and writing the file ----------------------------------------------------- */

static void ini_free(IniFile *f)
{
    int i;
    for (i = 0; i < f->count; i++)
        free(f->lines[i]);
    free(f->lines);
    f->lines = NULL;
    f->count = 0;
}

static int ini_add_line(IniFile *f, int at, const char *text)
{
    char **lines = realloc(f->lines, sizeof(char *) * (f->count + 1));
    if (!lines)
        return 0;
    f->lines = lines;
    memmove(f->lines + at + 1, f->lines + at, sizeof(char *) * (f->count - at));
    f->lines[at] = strdup(text);
    f->count++;
    return 1;
}

static void ini_remove_line(IniFile *f, int at)
{
    free(f->lines[at]);
    memmove(f->lines + at, f->lines + at + 1, sizeof(char *) * (f->count - at - 1));
    f->count--;
}

/* Reads the file; returns 0 when it cannot be opened. */
static int ini_load(const char *path, IniFile *f)
{
    FILE *fp = fopen(path, "rb");
    char *buf, *s;
    long size;
    f->lines = NULL;
    f->count = 0;
    f->crlf = 1;
    if (!fp)
        return 0;
    fseek(fp, 0, SEEK_END);
    size = ftell(fp);
    fseek(fp, 0, SEEK_SET);
    buf = malloc(size + 1);
    if (!buf) {
        fclose(fp);
        return 0;
    }
    size = (long)fread(buf, 1, size, fp);
    buf[size] = '\0';
    fclose(fp);
    if (size > 0 && !strstr(buf, "\r\n") && strchr(buf, '\n'))
        f->crlf = 0;
    s = buf;
    while (*s) {
        char *end = strchr(s, '\n');
        size_t len = end ? (size_t)(end - s) : strlen(s);
        char save;
        if (len > 0 && s[len - 1] == '\r')
            len--;
        save = s[len];
        s[len] = '\0';
        ini_add_line(f, f->count, s);
        s[len] = save;
        if (!end)
            break;
        s = end + 1;
    }
    free(buf);
    return 1;
}

static int ini_save(const char *path, IniFile *f)
{
    FILE *fp = fopen(path, "wb");
    int i, ok = 1;
    if (!fp)
        return 0;
    for (i = 0; i < f->count; i++) {
        if (fputs(f->lines[i], fp) < 0 || fputs(f->crlf ? "\r\n" : "\n", fp) < 0)
            ok = 0;
    }
    if (fclose(fp) != 0)
        ok = 0;
    return ok;
}

/* ---- parsing lines -------------------------------------------------------------------- */

/* Copies s[0..len) without surrounding blanks into out (size outlen). */
static void trimmed(const char *s, size_t len, char *out, size_t outlen)
{
    while (len > 0 && isspace((unsigned char)*s)) {
        s++;
        len--;
    }
    while (len > 0 && isspace((unsigned char)s[len - 1]))
        len--;
    if (len >= outlen)
        len = outlen - 1;
    memcpy(out, s, len);
    out[len] = '\0';
}

/* If the line is a section header, writes the section name and returns 1. */
static int section_of(const char *line, char *name, size_t namelen)
{
    const char *s = line, *end;
    while (isspace((unsigned char)*s))
        s++;
    if (*s != '[')
        return 0;
    end = strchr(s, ']');
    if (!end)
        end = s + strlen(s);
    trimmed(s + 1, (size_t)(end - s - 1), name, namelen);
    return 1;
}

/* If the line is a key line (not blank, not a comment), writes the key and returns the start
 * of its value (NULL when the line has no '='), else returns the line end marker "". */
static const char *key_of(const char *line, char *key, size_t keylen, int *iskey)
{
    const char *s = line, *eq;
    while (isspace((unsigned char)*s))
        s++;
    *iskey = 0;
    if (*s == '\0' || *s == ';' || *s == '[')
        return NULL;
    *iskey = 1;
    eq = strchr(s, '=');
    trimmed(s, eq ? (size_t)(eq - s) : strlen(s), key, keylen);
    return eq ? eq + 1 : NULL;
}

/* Index of the header of a section, or -1. */
static int find_section(IniFile *f, const char *section)
{
    char name[1024];
    char want[1024];
    int i;
    trimmed(section, strlen(section), want, sizeof(want));
    for (i = 0; i < f->count; i++) {
        if (section_of(f->lines[i], name, sizeof(name)) && strcasecmp(name, want) == 0)
            return i;
    }
    return -1;
}

/* Index one past the last line of the section whose header is at sec. */
static int section_end(IniFile *f, int sec)
{
    char name[1024];
    int i;
    for (i = sec + 1; i < f->count; i++) {
        if (section_of(f->lines[i], name, sizeof(name)))
            break;
    }
    return i;
}

/* Index of the key line in the section at sec, or -1; *value gets its value part. */
static int find_key(IniFile *f, int sec, const char *key, const char **value)
{
    char name[1024], want[1024];
    int i, end = section_end(f, sec), iskey;
    trimmed(key, strlen(key), want, sizeof(want));
    for (i = sec + 1; i < end; i++) {
        const char *v = key_of(f->lines[i], name, sizeof(name), &iskey);
        if (iskey && strcasecmp(name, want) == 0) {
            *value = v;
            return i;
        }
    }
    return -1;
}

/* ---- copying results ------------------------------------------------------------------ */

/* Copies a value: blanks around it removed, then one pair of matching quotes. */
static DWORD copy_value(const char *value, char *buf, DWORD size, int cut_leading)
{
    size_t len;
    const char *s = value;
    if (size == 0)
        return 0;
    if (cut_leading)
        while (isspace((unsigned char)*s))
            s++;
    len = strlen(s);
    while (len > 0 && isspace((unsigned char)s[len - 1]))
        len--;
    if (cut_leading && len >= 2 && (s[0] == '"' || s[0] == '\'') && s[len - 1] == s[0]) {
        s++;
        len -= 2;
    }
    if (len > size - 1)
        len = size - 1;
    memcpy(buf, s, len);
    buf[len] = '\0';
    return (DWORD)len;
}

/* Appends names to a double-NUL list; returns the count as the Windows calls do. */
typedef struct {
    char *buf;
    DWORD size;
    DWORD used;
    int full;
} NameList;

static void list_add(NameList *l, const char *name)
{
    size_t len = strlen(name);
    if (l->full || l->size < 2)
        return;
    if (l->used + len + 2 > l->size) {
        len = l->size - 2 - l->used;
        l->full = 1;
    }
    memcpy(l->buf + l->used, name, len);
    l->used += (DWORD)len;
    l->buf[l->used++] = '\0';
    l->buf[l->used] = '\0';
}

static DWORD list_result(NameList *l)
{
    if (l->size == 0)
        return 0;
    if (l->size == 1) {
        l->buf[0] = '\0';
        return 0;
    }
    if (l->used == 0)
        l->buf[0] = l->buf[1] = '\0';
    return l->full ? l->size - 2 : l->used;
}

/* ---- the calls ------------------------------------------------------------------------ */

DWORD GetPrivateProfileStringA(const char *section, const char *key, const char *def,
                               char *buf, DWORD size, const char *filename)
{
    IniFile f;
    char *path;
    int loaded, sec;
    DWORD ret;
    if (!def)
        def = "";
    if (!buf || size == 0)
        return 0;
    path = filename ? map_path(filename) : NULL;
    loaded = path && ini_load(path, &f);
    free(path);
    if (!loaded)
        return copy_value(def, buf, size, 0);

    if (!section) {
        NameList l = { buf, size, 0, 0 };
        char name[1024];
        int i;
        for (i = 0; i < f.count; i++)
            if (section_of(f.lines[i], name, sizeof(name)))
                list_add(&l, name);
        ini_free(&f);
        return list_result(&l);
    }

    sec = find_section(&f, section);
    if (!key) {
        NameList l = { buf, size, 0, 0 };
        char name[1024];
        int i, end, iskey;
        if (sec >= 0) {
            end = section_end(&f, sec);
            for (i = sec + 1; i < end; i++) {
                key_of(f.lines[i], name, sizeof(name), &iskey);
                if (iskey)
                    list_add(&l, name);
            }
        }
        ini_free(&f);
        if (l.used == 0)
            return copy_value(def, buf, size, 0);
        return list_result(&l);
    }

    {
        const char *value = NULL;
        int at = sec >= 0 ? find_key(&f, sec, key, &value) : -1;
        ret = (at >= 0 && value) ? copy_value(value, buf, size, 1) : copy_value(def, buf, size, 0);
    }
    ini_free(&f);
    return ret;
}

DWORD GetPrivateProfileString(const char *section, const char *key, const char *def,
                              char *buf, DWORD size, const char *filename)
{
    return GetPrivateProfileStringA(section, key, def, buf, size, filename);
}

DWORD GetPrivateProfileIntA(const char *section, const char *key, int def, const char *filename)
{
    char value[1024];
    const char *s = value;
    long long result = 0;
    int negative = 0, base = 10, digits = 0;
    if (GetPrivateProfileStringA(section, key, "", value, sizeof(value), filename) == 0)
        return (DWORD)def;
    while (isspace((unsigned char)*s))
        s++;
    if (*s == '+' || *s == '-')
        negative = *s++ == '-';
    if (s[0] == '0' && (s[1] == 'x' || s[1] == 'X')) {
        base = 16;
        s += 2;
    } else if (s[0] == '0' && (s[1] == 'o' || s[1] == 'O')) {
        base = 8;
        s += 2;
    } else if (s[0] == '0' && (s[1] == 'b' || s[1] == 'B')) {
        base = 2;
        s += 2;
    }
    for (;; s++) {
        int d;
        if (isdigit((unsigned char)*s))
            d = *s - '0';
        else if (isalpha((unsigned char)*s))
            d = tolower((unsigned char)*s) - 'a' + 10;
        else
            break;
        if (d >= base)
            break;
        result = result * base + d;
        digits++;
    }
    if (!digits)
        return 0;
    return (DWORD)(negative ? -result : result);
}

DWORD GetPrivateProfileInt(const char *section, const char *key, int def, const char *filename)
{
    return GetPrivateProfileIntA(section, key, def, filename);
}

DWORD WritePrivateProfileStringA(const char *section, const char *key, const char *value,
                                 const char *filename)
{
    IniFile f;
    char *path;
    int sec, ok;
    if (!section)
        return !key && !value;
    if (!filename)
        return 0;
    path = map_path(filename);
    if (!path)
        return 0;
    if (!ini_load(path, &f) && (!key || !value)) {
        free(path);
        return 1; /* nothing to delete */
    }

    sec = find_section(&f, section);
    if (!key) {
        if (sec >= 0) {
            int end = section_end(&f, sec);
            while (end > sec)
                ini_remove_line(&f, --end);
        }
    } else {
        const char *old = NULL;
        int at = sec >= 0 ? find_key(&f, sec, key, &old) : -1;
        if (!value) {
            if (at >= 0)
                ini_remove_line(&f, at);
        } else {
            char *line;
            char name[1024];
            int iskey;
            while (isspace((unsigned char)*value))
                value++;
            if (sec < 0) {
                char *header = malloc(strlen(section) + 3);
                if (f.count > 0 && f.lines[f.count - 1][0] != '\0')
                    ini_add_line(&f, f.count, "");
                sprintf(header, "[%s]", section);
                ini_add_line(&f, f.count, header);
                free(header);
                sec = f.count - 1;
            }
            if (at >= 0)
                key_of(f.lines[at], name, sizeof(name), &iskey); /* keep the stored spelling */
            else
                snprintf(name, sizeof(name), "%s", key);
            line = malloc(strlen(name) + strlen(value) + 2);
            sprintf(line, "%s=%s", name, value);
            if (at >= 0) {
                free(f.lines[at]);
                f.lines[at] = line;
            } else {
                int end = section_end(&f, sec);
                while (end > sec + 1 && f.lines[end - 1][0] == '\0')
                    end--; /* before the blank lines that part it from the next section */
                ini_add_line(&f, end, line);
                free(line);
            }
        }
    }
    ok = ini_save(path, &f);
    ini_free(&f);
    free(path);
    return ok ? 1 : 0;
}

DWORD WritePrivateProfileString(const char *section, const char *key, const char *value,
                                const char *filename)
{
    return WritePrivateProfileStringA(section, key, value, filename);
}
