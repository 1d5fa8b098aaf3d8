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

/* A window may close between two calls: its errors are ignored. */
static int ignore_error(Display *d, XErrorEvent *e) { (void)d; (void)e; return 0; }

static Display *open_display(void)
{
    if (!display) display = XOpenDisplay(NULL);
    return display;
}

/* The window's title, UTF-8, or NULL; free it with XFree. */
static unsigned char *title_of(Window w)
{
    Atom type;
    int format;
    unsigned long count, rest;
    unsigned char *data = NULL;
    XGetWindowProperty(display, w, XInternAtom(display, "_NET_WM_NAME", False), 0, 4096, False,
                       XInternAtom(display, "UTF8_STRING", False), &type, &format, &count, &rest, &data);
    if (data) return data;
    XGetWindowProperty(display, w, XA_WM_NAME, 0, 4096, False, AnyPropertyType, &type, &format, &count, &rest, &data);
    return data;
}

int EnumWindows(EnumWindowsProc proc, int lParam)
{
    Window root, parent, *children = NULL;
    unsigned int count;
    if (!open_display() || !XQueryTree(display, DefaultRootWindow(display), &root, &parent, &children, &count)) return 0;
    for (unsigned int i = 0; i < count; i++)
        if (!proc((intptr_t)children[i], lParam)) break;
    if (children) XFree(children);
    return 1;
}

int IsWindowVisible(intptr_t hWnd)
{
    XWindowAttributes attributes;
    XErrorHandler old = XSetErrorHandler(ignore_error);
    int visible = open_display() && XGetWindowAttributes(display, (Window)hWnd, &attributes) && attributes.map_state == IsViewable;
    XSetErrorHandler(old);
    return visible;
}

int GetWindowTextLength(intptr_t hWnd)
{
    if (!open_display()) return 0;
    XErrorHandler old = XSetErrorHandler(ignore_error);
    unsigned char *title = title_of((Window)hWnd);
    XSync(display, False);
    XSetErrorHandler(old);
    int length = title ? (int)strlen((char *)title) : 0;
    if (title) XFree(title);
    return length;
}

int GetWindowText(intptr_t hWnd, char *text, int maxCount)
{
    if (maxCount <= 0) return 0;
    text[0] = 0;
    if (!open_display()) return 0;
    XErrorHandler old = XSetErrorHandler(ignore_error);
    unsigned char *title = title_of((Window)hWnd);
    XSync(display, False);
    XSetErrorHandler(old);
    if (!title) return 0;
    strncpy(text, (char *)title, maxCount - 1);
    text[maxCount - 1] = 0;
    XFree(title);
    return (int)strlen(text);
}

/* The process id comes from _NET_WM_PID; the window's thread id is given as the same number. */
uint32_t GetWindowThreadProcessId(intptr_t hWnd, uint32_t *processId)
{
    Atom type;
    int format;
    unsigned long count, rest;
    unsigned char *data = NULL;
    uint32_t pid = 0;
    if (!open_display()) return 0;
    XErrorHandler old = XSetErrorHandler(ignore_error);
    XGetWindowProperty(display, (Window)hWnd, XInternAtom(display, "_NET_WM_PID", False), 0, 1, False,
                       XA_CARDINAL, &type, &format, &count, &rest, &data);
    XSync(display, False);
    XSetErrorHandler(old);
    if (data && count == 1) pid = (uint32_t)*(unsigned long *)data;
    if (data) XFree(data);
    if (processId) *processId = pid;
    return pid;
}

/* The class name is the class part of WM_CLASS. */
int GetClassName(intptr_t hWnd, char *className, int maxCount)
{
    XClassHint hint = { NULL, NULL };
    if (maxCount <= 0) return 0;
    className[0] = 0;
    if (!open_display()) return 0;
    XErrorHandler old = XSetErrorHandler(ignore_error);
    XGetClassHint(display, (Window)hWnd, &hint);
    XSync(display, False);
    XSetErrorHandler(old);
    if (hint.res_class) {
        strncpy(className, hint.res_class, maxCount - 1);
        className[maxCount - 1] = 0;
        XFree(hint.res_class);
    }
    if (hint.res_name) XFree(hint.res_name);
    return (int)strlen(className);
}

/* There is no shell's desktop window here. */
intptr_t GetShellWindow(void) { return 0; }
