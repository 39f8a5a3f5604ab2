/* Stand-in for the one kernel32.dll entry the service calls (SetProcessWorkingSetSize), for runs
 * under Mono on Linux, where DesktopService.exe.config maps kernel32.dll to this library. Linux
 * trims no working set on request: it reports success and does nothing. */
int SetProcessWorkingSetSize(void *process, int minimum, int maximum)
{
    (void)process;
    (void)minimum;
    (void)maximum;
    return 1;
}
