/*
 * Starts the native server from managed code by handing the process module handle and a command
 * line to Module1.StartServer.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
namespace DANSGeneric
{
    public class DANSrvDll
    {
        public unsafe static void Start(string cmdLine)
        {
            // Calling GetModuleHandleW with null yields the handle of the process's own
            // executable.
            HINSTANCE__* _hInstance = Module1.GetModuleHandleW(null);
            char* szCmdLine = (char*)(void*)Marshal.StringToHGlobalAuto(cmdLine);
            Module1.StartServer(_hInstance, 0L, szCmdLine, 0);
        }
    }
}
