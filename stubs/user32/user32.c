/*
 * Stand-in for Windows' user32.dll, built with gcc beside Cyrerio.Application.exe as
 * libuser32.so. Mono has no user32: this library exports the calls the app makes
 * (SendMessage, PostMessage, ReleaseCapture) and each returns 0 and does nothing, so the
 * calls are harmless. Line spacing through EM_SETPARAFORMAT has no visible effect here.
 */
#include <stdint.h>

intptr_t SendMessage(void *hwnd, int msg, intptr_t wparam, intptr_t lparam) { return 0; }
intptr_t SendMessageW(void *hwnd, int msg, intptr_t wparam, intptr_t lparam) { return 0; }
int PostMessage(void *hwnd, unsigned int msg, intptr_t wparam, intptr_t lparam) { return 0; }
int PostMessageW(void *hwnd, unsigned int msg, intptr_t wparam, intptr_t lparam) { return 0; }
int ReleaseCapture(void) { return 0; }
