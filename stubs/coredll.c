/*
 * Stand-in for the Windows CE system libraries coredll.dll and aygshell.dll, which
 * Telvenor.CeOrtak (AlpConvert, Platform) calls through DllImport. Built twice by
 * Telvenor.Stubs.csproj, as libCoredll.so and libaygshell.so, the names Mono looks for on Linux.
 * The device's platform type comes from TELVENOR_CE_PLATFORM ("PocketPC" when unset); the only
 * window is the taskbar "HHTaskBar", whose shown or hidden state is kept.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define SPI_GETPLATFORMTYPE 0x101
#define SPI_GETOEMINFO 0x102

static int gorevCubuguGorunur = 1;
#define GOREV_CUBUGU ((void *)&gorevCubuguGorunur)

/* Writes text as UTF-16 (Mono's form of CharSet.Unicode) into a buffer of kapasite characters. */
static int metinYaz(uint16_t *hedef, unsigned int kapasite, const char *metin)
{
    unsigned int i;
    if (hedef == NULL || kapasite == 0)
        return 0;
    for (i = 0; metin[i] != 0 && i < kapasite - 1; i++)
        hedef[i] = (uint16_t)(unsigned char)metin[i];
    hedef[i] = 0;
    return 1;
}

int SystemParametersInfoW(unsigned int uiAction, unsigned int uiParam, void *pvParam, unsigned int fWinIni)
{
    const char *platform = getenv("TELVENOR_CE_PLATFORM");
    if (uiAction == SPI_GETPLATFORMTYPE)
        return metinYaz(pvParam, uiParam, platform != NULL ? platform : "PocketPC");
    if (uiAction == SPI_GETOEMINFO)
        return metinYaz(pvParam, uiParam, "Telvenor CE stand-in");
    return 0;
}

/* CharSet.Auto strings reach here as UTF-8 on Linux. */
void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
    return (lpClassName != NULL && strcmp(lpClassName, "HHTaskBar") == 0) ? GOREV_CUBUGU : NULL;
}

/* Returns whether the window was shown before the call. */
int ShowWindow(void *hWnd, int nCmdShow)
{
    int onceki;
    if (hWnd != GOREV_CUBUGU)
        return 0;
    onceki = gorevCubuguGorunur;
    gorevCubuguGorunur = nCmdShow != 0;
    return onceki;
}

void *GetCapture(void)
{
    return NULL;
}

int SHFullScreen(void *hwndRequester, int dwState)
{
    return 1;
}

int SetSystemTime(const void *lpSystemTime)
{
    return 1;
}
