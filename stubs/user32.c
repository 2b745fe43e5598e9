/*
 * A stand-in for Windows' user32, which Linux lacks: only the two calls that Form1's drag makes.
 * Each writes its name and arguments to stderr and returns what Windows returns on success; it
 * moves no window. The build makes it libuser32.so beside the exe on machines other than Windows.
 */
#include <stdio.h>

int ReleaseCapture(void)
{
	fprintf(stderr, "ReleaseCapture()\n");
	return 1;
}

int SendMessageA(int hwnd, int msg, int wParam, int *lParam)
{
	fprintf(stderr, "SendMessageA(hwnd=%d, msg=%d, wParam=%d, lParam=%d)\n", hwnd, msg, wParam, *lParam);
	return 0;
}
