/* Stand-in for the two user32.dll functions that Hotkey.cs calls, which Mono off Windows lacks. It keeps
   the book of registered hotkeys as Windows would, but hears no key presses under X11: a press is a
   WM_HOTKEY (0x312) message whose WParam is the id, handed to the window by hand. BOOL is a 4-byte int. */
#include <stdint.h>
#include <stdlib.h>

struct hotkey
{
    void *hwnd;
    int32_t id;
    uint32_t modifiers;
    uint32_t vk;
    struct hotkey *next;
};

static struct hotkey *hotkeys;

int32_t RegisterHotKey(void *hwnd, int32_t id, uint32_t modifiers, uint32_t vk)
{
    struct hotkey *h;
    for (h = hotkeys; h; h = h->next)
        if ((h->modifiers == modifiers && h->vk == vk) || (h->hwnd == hwnd && h->id == id))
            return 0;
    h = malloc(sizeof *h);
    if (!h)
        return 0;
    h->hwnd = hwnd;
    h->id = id;
    h->modifiers = modifiers;
    h->vk = vk;
    h->next = hotkeys;
    hotkeys = h;
    return 1;
}

int32_t UnregisterHotKey(void *hwnd, int32_t id)
{
    struct hotkey **p, *h;
    for (p = &hotkeys; (h = *p); p = &h->next)
        if (h->hwnd == hwnd && h->id == id)
        {
            *p = h->next;
            free(h);
            return 1;
        }
    return 0;
}
