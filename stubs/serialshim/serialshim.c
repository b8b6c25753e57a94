/*
 * Serial shim for Mono's SerialPort on a pseudo-terminal (LD_PRELOAD), part of the simulated
 * sensor stand-in. A pty is not a serial line, and Mono's SerialPort fails on it in three places;
 * for tty descriptors only (isatty), this library answers them as a serial port would:
 *  - modem line ioctls (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC) failing with ENOTTY succeed, and
 *    TIOCMGET reports no line set;
 *  - tcsetattr's EINVAL (even parity does not stick on a pty) is ignored;
 *  - after FIONREAD reports 0 bytes, the next poll for input on that descriptor returns ready at
 *    once, so a read of 0 bytes returns 0 instead of timing out.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <poll.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

#define MAX_FD 4096
static unsigned char empty_read[MAX_FD];

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list args;
	void *arg;
	int result;

	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	va_start(args, request);
	arg = va_arg(args, void *);
	va_end(args);

	result = real_ioctl(fd, request, arg);
	if (result == -1 && errno == ENOTTY && isatty(fd) &&
	    (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET && arg)
			*(int *)arg = 0;
		errno = 0;
		return 0;
	}
	if (result == 0 && request == FIONREAD && arg && fd >= 0 && fd < MAX_FD && isatty(fd))
		empty_read[fd] = (*(int *)arg == 0);
	return result;
}

int tcsetattr(int fd, int actions, const struct termios *termios)
{
	static int (*real_tcsetattr)(int, int, const struct termios *);
	int result;

	if (!real_tcsetattr)
		real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
	result = real_tcsetattr(fd, actions, termios);
	if (result == -1 && errno == EINVAL && isatty(fd)) {
		errno = 0;
		return 0;
	}
	return result;
}

int poll(struct pollfd *fds, nfds_t count, int timeout)
{
	static int (*real_poll)(struct pollfd *, nfds_t, int);
	nfds_t i;
	int ready = 0;

	if (!real_poll)
		real_poll = (int (*)(struct pollfd *, nfds_t, int))dlsym(RTLD_NEXT, "poll");
	for (i = 0; i < count; i++) {
		int fd = fds[i].fd;
		fds[i].revents = 0;
		if (fd >= 0 && fd < MAX_FD && empty_read[fd] && (fds[i].events & POLLIN)) {
			empty_read[fd] = 0;
			fds[i].revents = POLLIN;
			ready++;
		}
	}
	if (ready)
		return ready;
	return real_poll(fds, count, timeout);
}
