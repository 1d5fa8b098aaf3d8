/* Stand-in for the Windows window API (user32) that the program's table detection calls: only
   EnumWindows, IsWindowVisible, GetWindowTextLength, GetWindowText, GetWindowThreadProcessId,
   GetClassName and GetShellWindow, answered from the top-level X11 windows of the display.
   A window handle is the X11 window id. Mapped in by the <dllmap> of the program's App.config. */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <stdint.h>
#include <string.h>

typedef int (*EnumWindowsProc)(intptr_t hWnd, int lParam);

static Display *display;
static XErrorHandler old_handler;

/* A window may close between two calls: its errors are ignored. */
static int ignore_error(Display *d, XErrorEvent *e) { (void)d; (void)e; return 0; }

/* Opens the display once and ignores window errors until end(); 0 when there is no display. */
static int begin(void)
{
    if (!display) display = XOpenDisplay(NULL);
    if (display) old_handler = XSetErrorHandler(ignore_error);
    return display != NULL;
}

static void end(void)
{
    XSync(display, False);
    XSetErrorHandler(old_handler);
}

/* A window property of the given type, or NULL; free it with XFree. */
static unsigned char *property(Window w, Atom name, Atom type, unsigned long *count)
{
    Atom actual;
    int format;
    unsigned long rest;
    unsigned char *data = NULL;
    XGetWindowProperty(display, w, name, 0, 4096, False, type, &actual, &format, count, &rest, &data);
    return data;
}

/* The window's title, UTF-8, or NULL; free it with XFree. */
static unsigned char *title_of(Window w)
{
    unsigned long count;
    unsigned char *title = property(w, XInternAtom(display, "_NET_WM_NAME", False), XInternAtom(display, "UTF8_STRING", False), &count);
    return title ? title : property(w, XA_WM_NAME, AnyPropertyType, &count);
}

/* Copies text into buffer, cut to maxCount including the terminator; returns the length copied. */
static int copy_out(const char *text, char *buffer, int maxCount)
{
    if (maxCount <= 0) return 0;
    strncpy(buffer, text ? text : "", maxCount - 1);
    buffer[maxCount - 1] = 0;
    return (int)strlen(buffer);
}

int EnumWindows(EnumWindowsProc proc, int lParam)
{
    Window root, parent, *children = NULL;
    unsigned int count = 0;
    if (!begin()) return 0;
    XQueryTree(display, DefaultRootWindow(display), &root, &parent, &children, &count);
    end();
    for (unsigned int i = 0; i < count; i++)
        if (!proc((intptr_t)children[i], lParam)) break;
    if (children) XFree(children);
    return 1;
}

int IsWindowVisible(intptr_t hWnd)
{
    XWindowAttributes attributes;
    if (!begin()) return 0;
    int visible = XGetWindowAttributes(display, (Window)hWnd, &attributes) && attributes.map_state == IsViewable;
    end();
    return visible;
}

int GetWindowText(intptr_t hWnd, char *text, int maxCount)
{
    if (!begin()) return copy_out(NULL, text, maxCount);
    unsigned char *title = title_of((Window)hWnd);
    end();
    int length = copy_out((char *)title, text, maxCount);
    if (title) XFree(title);
    return length;
}

/* The title's length in bytes, which the UTF-8 marshalling of the caller's buffer needs. */
int GetWindowTextLength(intptr_t hWnd)
{
    char text[4096];
    return GetWindowText(hWnd, text, sizeof text);
}

/* The process id comes from _NET_WM_PID; the window's thread id is given as the same number. */
uint32_t GetWindowThreadProcessId(intptr_t hWnd, uint32_t *processId)
{
    unsigned long count = 0;
    uint32_t pid = 0;
    if (begin()) {
        unsigned char *data = property((Window)hWnd, XInternAtom(display, "_NET_WM_PID", False), XA_CARDINAL, &count);
        end();
        if (data && count == 1) pid = (uint32_t)*(unsigned long *)data;
        if (data) XFree(data);
    }
    if (processId) *processId = pid;
    return pid;
}

/* The class name is the class part of WM_CLASS. */
int GetClassName(intptr_t hWnd, char *className, int maxCount)
{
    XClassHint hint = { NULL, NULL };
    if (!begin()) return copy_out(NULL, className, maxCount);
    XGetClassHint(display, (Window)hWnd, &hint);
    end();
    int length = copy_out(hint.res_class, className, maxCount);
    if (hint.res_class) XFree(hint.res_class);
    if (hint.res_name) XFree(hint.res_name);
    return length;
}

/* There is no shell's desktop window here. */
intptr_t GetShellWindow(void) { return 0; }
