/*
 * Stand-in for the modem lines (DTR, RTS) of a serial port, which a pty has not got. Mono's
 * SerialPort sets them when it opens a port, and Linux answers a pty with ENOTTY, so the open
 * fails. Preloaded (LD_PRELOAD=ptymodem.so), those calls succeed on a pty as if the lines were
 * there, and SerialPort reaches the amplifier stand-in through a pty made by socat.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real)(int, unsigned long, void *);
	va_list args;
	void *arg;
	int result;

	va_start(args, request);
	arg = va_arg(args, void *);
	va_end(args);

	if (!real)
		real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

	result = real(fd, request, arg);

	if (result == -1 && errno == ENOTTY)
	{
		switch (request)
		{
			case TIOCMGET:
				*(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR;
				return 0;
			case TIOCMSET:
			case TIOCMBIS:
			case TIOCMBIC:
				return 0;
		}
	}

	return result;
}
