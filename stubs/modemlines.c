/*
 * Stand-in for a serial cable's modem lines, preloaded (LD_PRELOAD) into a program that opens a
 * pseudo-terminal as a serial port. A pty has no DTR or RTS, so the modem-line ioctls fail there
 * with ENOTTY; this library lets them succeed and keeps the lines' state itself, which turns a
 * socat pty pair into a null-modem cable. Every other call goes to the real ioctl.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

static int modem_lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *argument = va_arg(args, void *);
    va_end(args);

    if (real_ioctl == NULL)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    int result = real_ioctl(fd, request, argument);
    if (result == 0 || errno != ENOTTY)
        return result;

    int *lines = argument;
    switch (request)
    {
    case TIOCMBIS: modem_lines |= *lines; return 0;
    case TIOCMBIC: modem_lines &= ~*lines; return 0;
    case TIOCMSET: modem_lines = *lines; return 0;
    case TIOCMGET: *lines = modem_lines; return 0;
    }
    return result;
}
