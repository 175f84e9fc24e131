/* Stand-in for the three kernel32.dll calls of Program.cs, for Mono on Linux (mapped by the
   <dllmap> in App.config). There is no Windows error-mode or console to change: SetErrorMode
   keeps the mode and returns the previous one, the console calls report success. */

static unsigned int error_mode = 0;

unsigned int SetErrorMode(unsigned int mode)
{
    unsigned int previous = error_mode;
    error_mode = mode;
    return previous;
}

int AllocConsole(void)
{
    return 1;
}

int FreeConsole(void)
{
    return 1;
}
