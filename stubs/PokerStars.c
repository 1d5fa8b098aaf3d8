/* Stand-in for the poker client: opens one table window for each title it is given (window class
   PokerStarsTableFrameClass, _NET_WM_PID set) and keeps them open until it ends.
   Usage: PokerStars "TITLE" ... */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

int main(int argc, char **argv)
{
    Display *display = XOpenDisplay(NULL);
    if (!display) { fprintf(stderr, "PokerStars: cannot open the display\n"); return 1; }
    unsigned long pid = (unsigned long)getpid();
    for (int i = 1; i < argc; i++) {
        Window table = XCreateSimpleWindow(display, DefaultRootWindow(display), 100 + 40 * i, 280 + 40 * i, 640, 440, 1,
                                           BlackPixel(display, 0), WhitePixel(display, 0));
        XStoreName(display, table, argv[i]);
        XChangeProperty(display, table, XInternAtom(display, "_NET_WM_NAME", False), XInternAtom(display, "UTF8_STRING", False),
                        8, PropModeReplace, (unsigned char *)argv[i], (int)strlen(argv[i]));
        XClassHint hint = { "PokerStars", "PokerStarsTableFrameClass" };
        XSetClassHint(display, table, &hint);
        XChangeProperty(display, table, XInternAtom(display, "_NET_WM_PID", False), XA_CARDINAL, 32, PropModeReplace,
                        (unsigned char *)&pid, 1);
        XMapWindow(display, table);
    }
    XFlush(display);
    for (XEvent event;;) XNextEvent(display, &event);
}
