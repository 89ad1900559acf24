/*
 * Stands in for the instrument's native file-conversion library that the code imports from
 * "FILECONV.DLL" (FileConvUtils): ConvertDataTo32, ConvertMethodTo32,
 * ConvertCalibTo32, ConvertSeqTo32 and MakeISCO. A Mono dllmap (<assembly>.dll.config) sends
 * those imports here.
 *
 * The older file formats the library converts from are not known here, so every file is taken
 * as already being in the current 32-bit format:
 *  - Convert*To32(input, output, errText[, elementDB]) leaves the input as it is when output
 *    names the same file or folder, else copies the input (a file, or a folder with all it
 *    holds) to output; it returns 0. A missing input or a failed copy returns -1 with a message
 *    in errText. The element database path is not needed for that and is not read.
 *  - MakeISCO (isotope-corrected data) cannot be made without the library: it returns -1 with
 *    a message saying so, and leaves the data as it is.
 * errText is the caller's buffer of CP_MSGLEN (132) bytes. File names may use backslashes and a
 * drive letter; a name that does not exist as given is looked up case-insensitively, part by
 * part, as Windows file names are.
 */
#include <ctype.h>
#include <dirent.h>
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define CP_MSGLEN 132
#define ERROR (-1)
#define NO_ERROR 0

/* Writes a message into the caller's buffer, cut at a whole UTF-8 character. */
static void set_error(char *errText, const char *fmt, const char *arg, const char *detail)
{
    char msg[1024];
    size_t n;
    if (!errText)
        return;
    snprintf(msg, sizeof(msg), fmt, arg, detail);
    n = strlen(msg);
    if (n > CP_MSGLEN - 1) {
        n = CP_MSGLEN - 1;
        while (n > 0 && ((unsigned char)msg[n] & 0xC0) == 0x80)
            n--;
    }
    memcpy(errText, msg, n);
    errText[n] = '\0';
}

/* ---- file names ---------------------------------------------------------------------- */

/* Maps a Windows-style name to a path on this machine; parts not found are kept as given. */
static char *map_path(const char *name)
{
    size_t n = strlen(name), i;
    char *p = malloc(n + 1), *res, *q;
    struct stat st;
    if (!p)
        return NULL;
    for (i = 0; i <= n; i++)
        p[i] = name[i] == '\\' ? '/' : name[i];
    if (isalpha((unsigned char)p[0]) && p[1] == ':')
        memmove(p, p + 2, n - 1);
    if (stat(p, &st) == 0 || !(res = calloc(1, n + 2)))
        return p;
    if (*p == '/')
        strcat(res, "/");
    for (q = p; *q; ) {
        char *slash = strchr(q, '/');
        size_t len = slash ? (size_t)(slash - q) : strlen(q);
        if (len > 0) {
            DIR *d = opendir(*res ? res : ".");
            struct dirent *e;
            if (*res && res[strlen(res) - 1] != '/')
                strcat(res, "/");
            strncat(res, q, len);
            while (d && (e = readdir(d)) != NULL) {
                if (strlen(e->d_name) == len && strncasecmp(e->d_name, q, len) == 0) {
                    memcpy(res + strlen(res) - len, e->d_name, len);
                    break;
                }
            }
            if (d)
                closedir(d);
        }
        if (!slash)
            break;
        q = slash + 1;
    }
    free(p);
    return res;
}

/* ---- copying ------------------------------------------------------------------------- */

static int copy_file(const char *from, const char *to)
{
    FILE *in = fopen(from, "rb"), *out;
    char buf[65536];
    size_t n;
    int ok = 1;
    if (!in)
        return 0;
    out = fopen(to, "wb");
    if (!out) {
        fclose(in);
        return 0;
    }
    while ((n = fread(buf, 1, sizeof(buf), in)) > 0) {
        if (fwrite(buf, 1, n, out) != n) {
            ok = 0;
            break;
        }
    }
    if (ferror(in))
        ok = 0;
    fclose(in);
    if (fclose(out) != 0)
        ok = 0;
    return ok;
}

/* Copies a file, or a folder with all it holds; returns 0 on failure (errno set). */
static int copy_tree(const char *from, const char *to)
{
    struct stat st;
    DIR *d;
    struct dirent *e;
    int ok = 1;
    if (stat(from, &st) != 0)
        return 0;
    if (!S_ISDIR(st.st_mode))
        return copy_file(from, to);
    if (mkdir(to, 0777) != 0 && errno != EEXIST)
        return 0;
    if (!(d = opendir(from)))
        return 0;
    while (ok && (e = readdir(d)) != NULL) {
        char *a, *b;
        if (strcmp(e->d_name, ".") == 0 || strcmp(e->d_name, "..") == 0)
            continue;
        a = malloc(strlen(from) + strlen(e->d_name) + 2);
        b = malloc(strlen(to) + strlen(e->d_name) + 2);
        if (a && b) {
            sprintf(a, "%s/%s", from, e->d_name);
            sprintf(b, "%s/%s", to, e->d_name);
            ok = copy_tree(a, b);
        } else {
            ok = 0;
        }
        free(a);
        free(b);
    }
    closedir(d);
    return ok;
}

/* The conversion shared by the Convert*To32 calls: files are already in the current format. */
static short convert(const char *input, const char *output, char *errText)
{
    char *in, *out;
    struct stat sin, sout;
    short rc = NO_ERROR;
    if (errText)
        errText[0] = '\0';
    if (!input || !*input) {
        set_error(errText, "No file or folder to convert was given.%s%s", "", "");
        return ERROR;
    }
    in = map_path(input);
    out = map_path(output && *output ? output : input);
    if (!in || !out) {
        set_error(errText, "Cannot convert %s: %s", input, strerror(ENOMEM));
        rc = ERROR;
    } else if (stat(in, &sin) != 0) {
        set_error(errText, "Cannot convert %s: %s", input, strerror(errno));
        rc = ERROR;
    } else if (strcmp(in, out) == 0 ||
               (stat(out, &sout) == 0 && sout.st_dev == sin.st_dev && sout.st_ino == sin.st_ino)) {
        rc = NO_ERROR;      /* in place: already in the current format */
    } else if (!copy_tree(in, out)) {
        set_error(errText, "Cannot copy to %s: %s", output, strerror(errno));
        rc = ERROR;
    }
    free(in);
    free(out);
    return rc;
}

/* ---- the library's calls ------------------------------------------------------------- */

short ConvertDataTo32(const char *Input, const char *Output, char *ErrText)
{
    return convert(Input, Output, ErrText);
}

short ConvertMethodTo32(const char *Input, const char *Output, char *ErrText, const char *lpElementDB)
{
    (void)lpElementDB;
    return convert(Input, Output, ErrText);
}

short ConvertCalibTo32(const char *Input, const char *Output, char *ErrText)
{
    return convert(Input, Output, ErrText);
}

short ConvertSeqTo32(const char *Input, const char *Output, char *ErrText)
{
    return convert(Input, Output, ErrText);
}

short MakeISCO(const char *Input, char *TempPath, char *ErrText)
{
    if (TempPath)
        TempPath[0] = '\0';
    set_error(ErrText, "Isotope-corrected data is not available here (ISCOR is ON in %s%s).",
              Input ? Input : "", "/iscor.ini");
    return ERROR;
}
