/* Stand-in for the modem lines of a serial port, for the tester stand-in (stubs/tester).
 * Mono's SerialPort.Open sets DTR through ioctl(TIOCMGET/TIOCMSET), which a pseudo-terminal
 * refuses with ENOTTY ("Inappropriate ioctl for device"), so the port cannot open. Loaded with
 * LD_PRELOAD, this wrapper lets those modem-control calls succeed on such a device (CTS, DSR and
 * CD reported on); every other ioctl, and the same calls on a real port, pass through unchanged.
 * Built by stubs/tester/start (gcc -shared -fPIC -O2 -o libptyshim.so ptyshim.c -ldl). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, ...) = 0;
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    int r = real(fd, req, arg);
    if (r == -1 && (errno == ENOTTY || errno == EINVAL) &&
        (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
        if (req == TIOCMGET && arg)
            *(int *)arg = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        errno = 0;
        return 0;
    }
    return r;
}
