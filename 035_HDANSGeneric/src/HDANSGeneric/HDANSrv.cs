/*
 * Copies the command line into unmanaged memory and passes it, with the executable's module
 * handle, to the native server entry point.
 */
using System.Runtime.InteropServices;

namespace HDANSGeneric
{
    public class HDANSrv
    {
        public unsafe static void Start(string cmdLine)
        {
            HINSTANCE__* hInstance = Module1.GetModuleHandleW(null);
            char* psz = (char*)(void*)Marshal.StringToHGlobalAuto(cmdLine);
            Module1.ServerMain(hInstance, null, psz, 0);
        }
    }
}
