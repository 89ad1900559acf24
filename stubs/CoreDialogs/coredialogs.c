/*
 * Stand-in for the native dialogs that CoreUI and IcpQuantUiUtils call.
 *
 * The animation progress dialog of the native CoreDialogs.dll that CoreUI's
 * CSAnimationProgressDialog drives (CreateAnimationProgressDialog, ShowAnimationProgressDialog,
 * CloseAnimationProgressDialog, DeleteAnimationProgressDialog). No animation is drawn. Show is
 * modal as the dialog is: it calls the load callback, which starts the work on a worker thread,
 * and returns when the worker calls Close. While it waits it runs the window messages of the
 * calling thread (System.Windows.Forms.Application.DoEvents, reached through the Mono runtime
 * the library is loaded into), as the dialog's own message loop does, so that calls the worker
 * marshals to the window thread are served.
 *
 * The file and folder dialogs: comdlg32's GetOpenFileNameW (CoreUI's NewBatchDialog and
 * AddedPaneCustomDialogBase) and CoreDialogs' ShowOpenDirectoriesDialog (CoreUI's
 * DirectoriesDialog and IcpQuantUiUtils' subclasses) and ShowExportGraphicsFileDialog (IcpQuantUiUtils'
 * ExportPlotDialog). Each hands the caller's structure, unchanged, to the managed stand-in
 * CoreDialogs.Forms.dll beside this library (class CoreDialogs.Dialogs, reached through the Mono
 * runtime the library is loaded into), which shows WinForms' own dialog and writes the answer
 * back into the structure. They return FALSE, as a cancelled dialog does, when the stand-in
 * cannot be reached.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef void (*load_callback)(void);

/* ANIMATIONPROGRESSDIALOG as CoreUI passes it. */
typedef struct {
    int lStructSize;
    void *hwndParent;
    int animationType;
    const void *lpstrTitle;
    const void *lpstrMessage;
    load_callback pfnLoad;
} ANIMATIONPROGRESSDIALOG;

typedef struct {
    load_callback load;
    int closed;
    pthread_mutex_t lock;
    pthread_cond_t changed;
} progress_dialog;

/* Application.DoEvents through the Mono embedding API; null when it cannot be had. */
typedef void *(*image_loaded_fn)(const char *);
typedef void *(*class_from_name_fn)(void *, const char *, const char *);
typedef void *(*method_from_name_fn)(void *, const char *, int);
typedef void *(*runtime_invoke_fn)(void *, void *, void **, void **);

static void *do_events_method;
static runtime_invoke_fn runtime_invoke;

static void find_do_events(void)
{
    image_loaded_fn image_loaded = (image_loaded_fn)dlsym(RTLD_DEFAULT, "mono_image_loaded");
    class_from_name_fn class_from_name = (class_from_name_fn)dlsym(RTLD_DEFAULT, "mono_class_from_name");
    method_from_name_fn method_from_name = (method_from_name_fn)dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    runtime_invoke = (runtime_invoke_fn)dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    if (!image_loaded || !class_from_name || !method_from_name || !runtime_invoke)
        return;
    void *image = image_loaded("System.Windows.Forms");
    if (!image)
        return;
    void *application = class_from_name(image, "System.Windows.Forms", "Application");
    if (application)
        do_events_method = method_from_name(application, "DoEvents", 0);
}

void *CreateAnimationProgressDialog(ANIMATIONPROGRESSDIALOG *apd)
{
    progress_dialog *dialog = calloc(1, sizeof(progress_dialog));
    if (!dialog)
        return NULL;
    dialog->load = apd->pfnLoad;
    pthread_mutex_init(&dialog->lock, NULL);
    pthread_cond_init(&dialog->changed, NULL);
    return dialog;
}

void ShowAnimationProgressDialog(progress_dialog *dialog)
{
    if (!dialog)
        return;
    pthread_mutex_lock(&dialog->lock);
    dialog->closed = 0;
    pthread_mutex_unlock(&dialog->lock);
    if (!do_events_method)
        find_do_events();
    if (dialog->load)
        dialog->load();

    pthread_mutex_lock(&dialog->lock);
    while (!dialog->closed) {
        struct timespec until;
        clock_gettime(CLOCK_REALTIME, &until);
        until.tv_nsec += 10 * 1000 * 1000;
        if (until.tv_nsec >= 1000000000) {
            until.tv_sec += 1;
            until.tv_nsec -= 1000000000;
        }
        pthread_cond_timedwait(&dialog->changed, &dialog->lock, &until);
        if (!dialog->closed && do_events_method) {
            void *exception = NULL;
            pthread_mutex_unlock(&dialog->lock);
            runtime_invoke(do_events_method, NULL, NULL, &exception);
            pthread_mutex_lock(&dialog->lock);
        }
    }
    pthread_mutex_unlock(&dialog->lock);
}

void CloseAnimationProgressDialog(progress_dialog *dialog)
{
    if (!dialog)
        return;
    pthread_mutex_lock(&dialog->lock);
    dialog->closed = 1;
    pthread_cond_broadcast(&dialog->changed);
    pthread_mutex_unlock(&dialog->lock);
}

void DeleteAnimationProgressDialog(progress_dialog *dialog)
{
    if (!dialog)
        return;
    pthread_cond_destroy(&dialog->changed);
    pthread_mutex_destroy(&dialog->lock);
    free(dialog);
}

/* The managed stand-in CoreDialogs.Forms.dll, loaded into the calling thread's domain. */
typedef void *(*domain_get_fn)(void);
typedef void *(*domain_assembly_open_fn)(void *, const char *);
typedef void *(*assembly_get_image_fn)(void *);
typedef void *(*object_unbox_fn)(void *);

static int call_dialogs(const char *name, int count, void **args)
{
    domain_get_fn domain_get = (domain_get_fn)dlsym(RTLD_DEFAULT, "mono_domain_get");
    domain_assembly_open_fn assembly_open = (domain_assembly_open_fn)dlsym(RTLD_DEFAULT, "mono_domain_assembly_open");
    assembly_get_image_fn get_image = (assembly_get_image_fn)dlsym(RTLD_DEFAULT, "mono_assembly_get_image");
    class_from_name_fn class_from_name = (class_from_name_fn)dlsym(RTLD_DEFAULT, "mono_class_from_name");
    method_from_name_fn method_from_name = (method_from_name_fn)dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    runtime_invoke_fn invoke = (runtime_invoke_fn)dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    object_unbox_fn unbox = (object_unbox_fn)dlsym(RTLD_DEFAULT, "mono_object_unbox");
    if (!domain_get || !assembly_open || !get_image || !class_from_name || !method_from_name || !invoke || !unbox)
        return 0;

    Dl_info self;
    char path[4096];
    if (!dladdr((void *)call_dialogs, &self) || !self.dli_fname)
        return 0;
    const char *slash = strrchr(self.dli_fname, '/');
    int folder = slash ? (int)(slash - self.dli_fname) + 1 : 0;
    if (snprintf(path, sizeof path, "%.*sCoreDialogs.Forms.dll", folder, self.dli_fname) >= (int)sizeof path)
        return 0;

    void *assembly = assembly_open(domain_get(), path);
    void *klass = assembly ? class_from_name(get_image(assembly), "CoreDialogs", "Dialogs") : NULL;
    void *method = klass ? method_from_name(klass, name, count) : NULL;
    if (!method) {
        fprintf(stderr, "coredialogs: %s not found in %s\n", name, path);
        return 0;
    }
    void *exception = NULL;
    void *result = invoke(method, NULL, args, &exception);
    if (exception || !result)
        return 0;
    return *(int *)unbox(result);
}

/* comdlg32 GetOpenFileNameW: TRUE when a name was chosen; the name is written into lpstrFile. */
int GetOpenFileNameW(void *ofn)
{
    void *args[] = { &ofn };
    return call_dialogs("GetOpenFileName", 1, args);
}

/* TRUE when folders were chosen; *directories receives them as a BSTR, joined by ';'. */
int ShowOpenDirectoriesDialog(void *dialog, void **directories)
{
    void *args[] = { &dialog, &directories };
    return call_dialogs("ShowOpenDirectoriesDialog", 2, args);
}

/* TRUE when a file was chosen; lpstrFile and nFilterIndex receive the answer. */
int ShowExportGraphicsFileDialog(void *dialog)
{
    void *args[] = { &dialog };
    return call_dialogs("ShowExportGraphicsFileDialog", 1, args);
}
