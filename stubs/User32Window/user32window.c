/*
 * Stands in for FindWindow of the Windows user32.dll, which the queue program (IcpFileMessagingPrc)
 * imports from "user32.dll" to find a running instance by the title of its hidden main window.
 * A Mono dllmap in the program's .config sends the import here.
 *
 * Under X11 a window's title is its WM_NAME. The windows of the display named by DISPLAY are
 * searched from the root down for one whose name equals the title; its id is returned, or 0
 * when there is none or no display can be opened. Only a search by title is supported: the
 * class name must be NULL, as the program passes it (a class name finds nothing).
 * libX11 is opened at run time, so the file builds without the X11 headers.
 *
 * The chromatogram/spectrum pane (IcpChromSpec) talks to the instrument's element-information
 * program through the calls below; its dllmap sends its user32 and kernel32 imports here:
 *  - RegisterWindowMessage and GlobalAddAtom give the same number for the same name (ignoring
 *    case) in every process, in the range 0xC000-0xFFFF, as the Windows calls do for one session;
 *  - ShowWindow and MoveWindow act on the X window FindWindow found (0 hides it, else shows it);
 *  - SendMessage and PostMessage deliver nothing: X windows have no Win32 message queue, so
 *    SendMessage returns 0 and PostMessage FALSE;
 *  - LoadCursorFromFile returns NULL (no Win32 cursor handle exists here), and the code falls
 *    back to the cursors it embeds.
 */
#include <ctype.h>
#include <dlfcn.h>
#include <stddef.h>
#include <string.h>

typedef unsigned long XID;
typedef struct _XDisplay Display;
typedef int (*XErrorHandler)(Display *, void *);

static Display *(*pXOpenDisplay)(const char *);
static int (*pXCloseDisplay)(Display *);
static XID (*pXDefaultRootWindow)(Display *);
static int (*pXQueryTree)(Display *, XID, XID *, XID *, XID **, unsigned int *);
static int (*pXFetchName)(Display *, XID, char **);
static int (*pXFree)(void *);
static int (*pXSync)(Display *, int);
static int (*pXMapWindow)(Display *, XID);
static int (*pXUnmapWindow)(Display *, XID);
static int (*pXMoveResizeWindow)(Display *, XID, int, int, unsigned int, unsigned int);
static XErrorHandler (*pXSetErrorHandler)(XErrorHandler);

static int load_x11(void)
{
    static void *lib;
    if (lib == NULL)
    {
        lib = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL);
        if (lib == NULL)
            return 0;
        pXOpenDisplay = dlsym(lib, "XOpenDisplay");
        pXCloseDisplay = dlsym(lib, "XCloseDisplay");
        pXDefaultRootWindow = dlsym(lib, "XDefaultRootWindow");
        pXQueryTree = dlsym(lib, "XQueryTree");
        pXFetchName = dlsym(lib, "XFetchName");
        pXFree = dlsym(lib, "XFree");
        pXSync = dlsym(lib, "XSync");
        pXSetErrorHandler = dlsym(lib, "XSetErrorHandler");
        pXMapWindow = dlsym(lib, "XMapWindow");
        pXUnmapWindow = dlsym(lib, "XUnmapWindow");
        pXMoveResizeWindow = dlsym(lib, "XMoveResizeWindow");
    }
    return pXOpenDisplay && pXCloseDisplay && pXDefaultRootWindow && pXQueryTree
        && pXFetchName && pXFree && pXSync && pXSetErrorHandler;
}

/* A window may vanish while it is being looked at; the error that follows is ignored. */
static int ignore_error(Display *display, void *event)
{
    (void)display;
    (void)event;
    return 0;
}

static XID find_by_name(Display *display, XID window, const char *name)
{
    char *text = NULL;
    XID root, parent, *children = NULL, found = 0;
    unsigned int count = 0, i;

    if (pXFetchName(display, window, &text) && text != NULL)
    {
        int same = strcmp(text, name) == 0;
        pXFree(text);
        if (same)
            return window;
    }
    if (!pXQueryTree(display, window, &root, &parent, &children, &count))
        return 0;
    for (i = 0; i < count && found == 0; i++)
        found = find_by_name(display, children[i], name);
    if (children != NULL)
        pXFree(children);
    return found;
}

void *FindWindow(const char *className, const char *windowName)
{
    Display *display;
    XErrorHandler previous;
    XID found;

    if (className != NULL || windowName == NULL || !load_x11())
        return NULL;
    display = pXOpenDisplay(NULL);
    if (display == NULL)
        return NULL;
    previous = pXSetErrorHandler(ignore_error);
    found = find_by_name(display, pXDefaultRootWindow(display), windowName);
    pXSync(display, 0);
    pXSetErrorHandler(previous);
    pXCloseDisplay(display);
    return (void *)found;
}

/* The number of a name: 0xC000 plus a hash of the name with its letters in upper case. */
static unsigned int name_number(const char *name)
{
    unsigned int hash = 5381;
    if (name == NULL)
        return 0;
    for (; *name != '\0'; name++)
        hash = hash * 33 + (unsigned int)toupper((unsigned char)*name);
    return 0xC000 + hash % 0x4000;
}

unsigned int RegisterWindowMessage(const char *name)
{
    return name_number(name);
}

unsigned short GlobalAddAtom(const char *name)
{
    return (unsigned short)name_number(name);
}

int SendMessage(void *window, unsigned int message, unsigned int wParam, void *lParam)
{
    (void)window; (void)message; (void)wParam; (void)lParam;
    return 0;
}

int PostMessage(void *window, unsigned int message, unsigned int wParam, void *lParam)
{
    (void)window; (void)message; (void)wParam; (void)lParam;
    return 0;
}

void *LoadCursorFromFile(const char *fileName)
{
    (void)fileName;
    return NULL;
}

/* Runs action on the window on the display; returns nonzero when it could be done. */
static int with_window(void *window, int show, int move, int x, int y, int width, int height)
{
    Display *display;
    XErrorHandler previous;

    if (window == NULL || !load_x11() || pXMapWindow == NULL || pXUnmapWindow == NULL || pXMoveResizeWindow == NULL)
        return 0;
    display = pXOpenDisplay(NULL);
    if (display == NULL)
        return 0;
    previous = pXSetErrorHandler(ignore_error);
    if (move)
        pXMoveResizeWindow(display, (XID)window, x, y, (unsigned int)width, (unsigned int)height);
    else if (show)
        pXMapWindow(display, (XID)window);
    else
        pXUnmapWindow(display, (XID)window);
    pXSync(display, 0);
    pXSetErrorHandler(previous);
    pXCloseDisplay(display);
    return 1;
}

int ShowWindow(void *window, unsigned int command)
{
    return with_window(window, command != 0, 0, 0, 0, 0, 0);
}

int MoveWindow(void *window, int x, int y, int width, int height, int repaint)
{
    (void)repaint;
    return with_window(window, 0, 1, x, y, width, height);
}
