/* Stand-in for the two functions of Windows' user32.dll that the keystroke code imports
   (VkKeyScanEx, GetKeyboardLayout), answering for the US keyboard layout.
   Mono loads it as libuser32.so for DllImport("user32.dll"). */
#include <stdint.h>

void *GetKeyboardLayout(uint32_t thread)
{
    (void)thread;
    return (void *)(intptr_t)0x04090409;
}

/* Low byte: the virtual key; 0x100: Shift is needed; -1: no key gives the character. */
short VkKeyScanEx(uint32_t raw, void *layout)
{
    /* The character arrives as one marshalled byte: only codes 0-255 are asked for. */
    uint16_t ch = (uint16_t)(raw & 0xFF);
    static const char plain[] = ";=,-./`[\\]'";
    static const char shifted[] = ":+<_>?~{|}\"";
    static const unsigned char oem[] = { 0xBA, 0xBB, 0xBC, 0xBD, 0xBE, 0xBF, 0xC0, 0xDB, 0xDC, 0xDD, 0xDE };
    static const char digitShifted[] = ")!@#$%^&*(";
    (void)layout;
    if (ch >= 'a' && ch <= 'z') return (short)(ch - 'a' + 'A');
    if (ch >= 'A' && ch <= 'Z') return (short)(0x100 | ch);
    if (ch >= '0' && ch <= '9') return (short)ch;
    if (ch == ' ' || ch == '\t' || ch == '\r') return (short)ch;
    for (int i = 0; i < 10; i++)
        if (ch == (uint16_t)digitShifted[i]) return (short)(0x100 | ('0' + i));
    for (int i = 0; i < 11; i++)
    {
        if (ch == (uint16_t)plain[i]) return (short)oem[i];
        if (ch == (uint16_t)shifted[i]) return (short)(0x100 | oem[i]);
    }
    return -1;
}
