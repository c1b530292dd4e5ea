/* Stand-in for the one kernel32.dll call the program makes (Program.Main): this machine has no
   DLL search path to change, so the call succeeds and does nothing. */
int SetDllDirectory(const char *path) { return 1; }
