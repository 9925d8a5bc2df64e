/* Stand-in for the TX controller's TX.dll, which this machine lacks: no device is driven.
   Lines on standard input press inputs ("3" presses I3); lamps and the close print on stderr. */
#include <poll.h>
#include <stdio.h>
#include <stdlib.h>
#include <time.h>
#include <unistd.h>

static int pressed[9], number;

int txOpenController(int comnr)
{
    const char *com = getenv("TX_COM");
    return com && atoi(com) == comnr ? 0 : 1;
}

int txGetInput(int ctrl, int io)
{
    struct pollfd in = { 0, POLLIN, 0 };
    char c;
    while (poll(&in, 1, 0) > 0 && (in.revents & POLLIN) && read(0, &c, 1) == 1)
    {
        if (c >= '0' && c <= '9')
            number = number * 10 + c - '0';
        else if (c == '\n')
        {
            if (number > 0 && number < 9)
                pressed[number] = 1;
            number = 0;
        }
    }
    return io >= 0 && io < 8 && pressed[io + 1];
}

int txSetLamp(int ctrl, int io, int power)
{
    fprintf(stderr, "O%d=%d\n", io + 1, power);
    return 0;
}

int txCloseController(void)
{
    fprintf(stderr, "closed\n");
    return 0;
}

int txSleep(int ms)
{
    struct timespec t = { ms / 1000, ms % 1000 * 1000000L };
    return nanosleep(&t, NULL);
}
