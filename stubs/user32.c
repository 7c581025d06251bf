/* Stand-in for the Windows desktop's user32, for running the program under Mono on Linux.
 * It holds only the member the program calls, SystemParametersInfo. For SPI_SETDESKWALLPAPER
 * it prints the bitmap path the desktop was told to show on one line of standard output.
 * Built as libuser32.so beside the exe, where Mono's DllImport("user32") finds it. */
#include <stdio.h>

#define SPI_SETDESKWALLPAPER 20

int SystemParametersInfo(int uAction, int uParam, const char *lpvParam, int fuWinIni)
{
    (void)uParam;
    (void)fuWinIni;
    if (uAction != SPI_SETDESKWALLPAPER || lpvParam == NULL)
        return 0;
    printf("SystemParametersInfo(SPI_SETDESKWALLPAPER): %s\n", lpvParam);
    fflush(stdout);
    return 1;
}
