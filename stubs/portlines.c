/* Stand-in for the modem-control lines that a pseudo-terminal lacks. Mono's SerialPort.Open
 * sets DTR and RTS with ioctls that a pty refuses with ENOTTY; preloaded (LD_PRELOAD), this
 * answers TIOCMBIS, TIOCMBIC, TIOCMGET and TIOCMSET as done where the real call fails so, and
 * changes nothing else. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    int *arg = va_arg(ap, int *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY)
    {
        switch (request)
        {
        case TIOCMBIS: lines |= *arg; return 0;
        case TIOCMBIC: lines &= ~*arg; return 0;
        case TIOCMSET: lines = *arg; return 0;
        case TIOCMGET: *arg = lines; return 0;
        }
    }
    return result;
}
