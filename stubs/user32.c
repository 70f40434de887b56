/* Stand-in for the three user32.dll functions LoginForm calls (GetSystemMenu, AppendMenu, InsertMenu).
   Mono has no Windows system menu, so these accept the call and do nothing; the program's .config
   maps user32.dll to this library with <dllmap>. */
#include <stdint.h>

void *GetSystemMenu(void *hWnd, int bRevert) { (void)hWnd; (void)bRevert; return (void *)0; }
int AppendMenu(void *hMenu, int uFlags, intptr_t uIDNewItem, const void *lpNewItem) { (void)hMenu; (void)uFlags; (void)uIDNewItem; (void)lpNewItem; return 1; }
int InsertMenu(void *hMenu, int uPosition, int uFlags, intptr_t uIDNewItem, const void *lpNewItem) { (void)hMenu; (void)uPosition; (void)uFlags; (void)uIDNewItem; (void)lpNewItem; return 1; }
