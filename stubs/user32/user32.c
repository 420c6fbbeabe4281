/* Stand-in for the two user32.dll calls of the WebView2 WinForms control (Windows only): on WM_PAINT it
   calls BeginPaint and EndPaint and paints nothing itself. Built into libuser32.so beside telmeTia.exe,
   where Mono finds it for "user32.dll"; there is no Windows window to paint, so both do nothing. */
void *BeginPaint(void *hwnd, void *paint) { return 0; }
int EndPaint(void *hwnd, void *paint) { return 1; }
