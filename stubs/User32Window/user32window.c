/*
 * Stands in for FindWindow of the Windows user32.dll, which the queue program (part 038)
 * imports from "user32.dll" to find a running instance by the title of its hidden main window.
 * A Mono dllmap in the program's .config sends the import here.
 *
 * Under X11 a window's title is its WM_NAME. The windows of the display named by DISPLAY are
 * searched from the root down for one whose name equals the title; its id is returned, or 0
 * when there is none or no display can be opened. Only a search by title is supported: the
 * class name must be NULL, as the program passes it (a class name finds nothing).
 * libX11 is opened at run time, so the file builds without the X11 headers.
 */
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
