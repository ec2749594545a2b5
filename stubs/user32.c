/*
 * Stand-in for Windows' user32.dll under Mono (built as libuser32.so). It is not Windows' list
 * view: it only receives what PixelListView sends. SendMessage with LVM_SETITEM writes one line to
 * standard error with the item, sub-item, image index and text of the LV_ITEM, and returns TRUE;
 * every other message, and every other effect, is left out.
 */
#include <stdio.h>
#include <stdint.h>

#define LVM_SETITEM (0x1000 + 6)

/* PixelListView.LV_ITEM as the marshaller lays it out. */
typedef struct {
	unsigned int mask;
	int iItem;
	int iSubItem;
	unsigned int state;
	unsigned int stateMask;
	const char *pszText;
	int cchTextMax;
	int iImage;
	void *lParam;
} LV_ITEM;

int SendMessage(void *hWnd, int msg, intptr_t wParam, void *lParam)
{
	const LV_ITEM *item = lParam;

	if (msg != LVM_SETITEM || item == NULL)
		return 0;
	fprintf(stderr, "LVM_SETITEM item=%d subitem=%d image=%d text=%s\n",
		item->iItem, item->iSubItem, item->iImage, item->pszText ? item->pszText : "");
	fflush(stderr);
	return 1;
}
