/*
 * Stand-in for the device shell's notification calls (aygshell.dll on Windows Mobile), for the
 * calls that PocketGPW's Notification class makes. Instead of showing a bubble it prints each
 * notification it is given, its title and its HTML text, on standard output, and returns S_OK.
 * Built as libaygshell.so, which Mono finds for [DllImport("aygshell.dll")] beside the program.
 */
#include <stdint.h>
#include <stdio.h>

typedef uint16_t WCHAR;

typedef struct {
    uint32_t Data1;
    uint16_t Data2, Data3;
    uint8_t Data4[8];
} CLSID;

typedef struct {
    const WCHAR *pszTitle;
    uintptr_t wpCmd;
    uint32_t grfFlags;
} SOFTKEYNOTIFY;

typedef struct {
    uint32_t cbStruct;
    uint32_t dwID;
    int32_t npPriority;
    uint32_t csDuration;
    void *hicon;
    uint32_t grfFlags;
    CLSID clsid;
    void *hwndSink;
    const WCHAR *pszHTML;
    const WCHAR *pszTitle;
    intptr_t lParam;
    SOFTKEYNOTIFY rgskn[2];
    const WCHAR *pszTodaySK;
    const WCHAR *pszTodayExec;
} SHNOTIFICATIONDATA;

/* Writes a UTF-16 string as UTF-8. */
static void put_utf16(const WCHAR *s)
{
    for (; s && *s; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
        if (c < 0x80) {
            putchar(c);
        } else if (c < 0x800) {
            putchar(0xC0 | c >> 6);
            putchar(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            putchar(0xE0 | c >> 12);
            putchar(0x80 | (c >> 6 & 0x3F));
            putchar(0x80 | (c & 0x3F));
        } else {
            putchar(0xF0 | c >> 18);
            putchar(0x80 | (c >> 12 & 0x3F));
            putchar(0x80 | (c >> 6 & 0x3F));
            putchar(0x80 | (c & 0x3F));
        }
    }
}

int32_t SHNotificationAdd(SHNOTIFICATIONDATA *data)
{
    printf("[notification %u] ", data->dwID);
    put_utf16(data->pszTitle);
    printf(": ");
    put_utf16(data->pszHTML);
    putchar('\n');
    fflush(stdout);
    return 0;
}

int32_t SHNotificationRemove(const CLSID *clsid, uint32_t id)
{
    return 0;
}
