/* Stand-in for the two functions of Windows' User32.dll that DialogueLang_MouseDown calls
 * (Utils.ReleaseCapture and Utils.SendMessage), so that a press on the borderless language
 * dialog runs under Mono. Built as libUser32.so, it is found through LD_LIBRARY_PATH.
 * It does not move the window: there is no Windows message loop to send WM_SYSCOMMAND to. */
int ReleaseCapture(void) { return 1; }
int SendMessageA(void *hwnd, int wMsg, int wParam, int lParam) { return 0; }
