/*
 * Connects the native COM server behind the OPC HDA interfaces to managed code, and keeps the
 * runtime bookkeeping around module load and exit. P/Invoke and unmanaged extern declarations
 * expose Win32, COM and C runtime functions. Small static helpers wrap them for HRESULT checks,
 * VARIANT copying, wide-to-ANSI conversion and VARTYPE mapping. Many interface methods return a
 * fixed HRESULT, hand back their argument as another interface pointer, or run a cleanup step and
 * optionally delete the object. Server lifetime runs through objectCount and lockCount under
 * serverCountLock, then ServerCanUnloadNow and OPCHDAServerUnload, which ends the message loop; a
 * second group manages GC handles in native memory, a lock-scope counter and once-only exit
 * callbacks.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
  /// <summary>
  /// Fields marked FixedAddressValueType keep one address for their whole lifetime, so native code
  /// can hold pointers to them. unloadHandled is a 0/1 flag claimed by Interlocked.Exchange in
  /// OnUnloadEvent, so the exit callback there runs at most once until ResetUnloadHandled sets it
  /// back to 0.
  /// </summary>
  [FixedAddressValueType]
  internal static int unloadHandled;
  /// <summary>
  /// Holds a GCHandle as a raw pointer. GetStoredObject turns a non-null value back into the
  /// handle, and StoreObject clears it before passing the new object on.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe void* storedObjectPointer;
  /// <summary>
  /// Nesting depth for EnterLockScope and ExitLockScope. It is set to 0 when a new lock object is
  /// stored and raised on each enter, and ExitLockScope acts when it drops back to 0.
  /// </summary>
  [FixedAddressValueType]
  internal static int lockDepth;
  /// <summary>
  /// Cleared to 0 by ResetProcessProgress; domainProgress, threadProgress and exitProgress each
  /// have a matching Reset method below.
  /// </summary>
  [FixedAddressValueType]
  internal static b.Progress processProgress;
  [FixedAddressValueType]
  internal static b.Progress domainProgress;
  /// <summary>
  /// OnUnloadEvent does nothing while this is 0, and ResetPendingUnloads sets it back to 0.
  /// </summary>
  [FixedAddressValueType]
  internal static int pendingUnloads;
  [FixedAddressValueType]
  internal static bool loaderLocked;
  [FixedAddressValueType]
  internal static b.Progress threadProgress;
  [FixedAddressValueType]
  internal static b.Progress exitProgress;
  /// <summary>
  /// The app-domain exit list. Begin and end are stored as EncodePointer results, and
  /// _initatexit_app_domain sets them to the same value, which marks the list as empty with room
  /// for __exit_list_size_app_domain entries.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe delegate*<void>* __onexitend_app_domain;
  [FixedAddressValueType]
  internal static ulong __exit_list_size_app_domain;
  [FixedAddressValueType]
  internal static unsafe delegate*<void>* __onexitbegin_app_domain;
  /// <summary>
  /// Kernel32 pointer-encoding pair: a value stored through EncodePointer must go through
  /// DecodePointer before it is used as an address.
  /// </summary>
  [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [SuppressUnmanagedCodeSecurity]
  [SecurityCritical]
  public static extern unsafe void* DecodePointer(void* _Ptr);
  [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
  [SuppressUnmanagedCodeSecurity]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [SecurityCritical]
  public static extern unsafe void* EncodePointer(void* _Ptr);
  /// <summary>
  /// Used by CopyVariant to put the destination into the empty state before VariantCopy writes to
  /// it.
  /// </summary>
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void VariantInit(tagVARIANT* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int __CxxQueryExceptionSize();
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* LocalFree(void* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int __CxxDetectRethrow(void* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);
  /// <summary>
  /// Frees an object's memory for the Destroy* methods when bit 0 of their flag argument is set.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void delete(void* p0);
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void _com_issue_error(int p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FreeMemorySized(void* p0, ulong p1);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int RegCloseKey(HKEY__* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe char* lstrcpyW(char* p0, char* p1);
  /// <summary>
  /// Used by UcToAnsi. A null output buffer with size 0 makes it return the needed byte count
  /// instead of converting.
  /// </summary>
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int RegDeleteKeyW(HKEY__* p0, char* p1);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe char* lstrcatW(char* p0, char* p1);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int RegCreateKeyExW(HKEY__* p0, char* p1, uint p2, char* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int CoGetMalloc(uint p0, IMalloc** p1);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int RegSetValueExW(HKEY__* p0, char* p1, uint p2, uint p3, byte* p4, uint p5);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void CoTaskMemFree(void* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int StringFromGUID2(_GUID* p0, char* p1, int p2);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int lstrlenW(char* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* malloc(ulong p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int wcsncmp(char* p0, char* p1, ulong p2);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void GetSystemTime(_SYSTEMTIME* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int SystemTimeToFileTime(_SYSTEMTIME* p0, _FILETIME* p1);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int FileTimeToSystemTime(_FILETIME* p0, _SYSTEMTIME* p1);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int iswdigit(ushort p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* CreateMemoryBlock(ulong p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int GetMessageW(tagMSG* p0, HWND__* p1, uint p2, uint p3);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe char* CharUpperW(char* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int CoFileTimeNow(_FILETIME* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int lstrcmpiW(char* p0, char* p1);
  /// <summary>
  /// Takes the cookie returned by CoRegisterClassObject; Unregister passes mRegisterID.
  /// </summary>
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int CoRevokeClassObject(uint p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int CoInitializeEx(void* p0, uint p1);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* AllocateMemory(ulong p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int SetServiceStatus(SERVICE_STATUS_HANDLE__* p0, _SERVICE_STATUS* p1);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe long DispatchMessageW(tagMSG* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern uint GetCurrentThreadId();
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int TranslateMessage(tagMSG* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int CoRegisterClassObject(_GUID* p0, IUnknown* p1, uint p2, uint p3, uint* p4);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int StartServiceCtrlDispatcherW(_SERVICE_TABLE_ENTRYW* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void CoUninitialize();
  /// <summary>
  /// OPCHDAServerUnload posts message 18 (WM_QUIT) to m_dwThread through this, so that thread's
  /// GetMessageW loop returns 0 and ends.
  /// </summary>
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int PostThreadMessageW(uint p0, uint p1, ulong p2, long p3);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int KillTimer(HWND__* p0, ulong p1);
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void FreeMemory(void* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int DeregisterEventSource(void* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe SC_HANDLE__* CreateServiceW(SC_HANDLE__* p0, char* p1, char* p2, uint p3, uint p4, uint p5, uint p6, char* p7, char* p8, uint* p9, char* p10, char* p11, char* p12);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int CloseServiceHandle(SC_HANDLE__* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe SC_HANDLE__* OpenSCManagerW(char* p0, char* p1, uint p2);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int DeleteService(SC_HANDLE__* p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern uint GetLastError();
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int ControlService(SC_HANDLE__* p0, uint p1, _SERVICE_STATUS* p2);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe SC_HANDLE__* OpenServiceW(SC_HANDLE__* p0, char* p1, uint p2);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* RegisterEventSourceW(char* p0, char* p1);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int ReportEventW(void* p0, ushort p1, ushort p2, uint p3, void* p4, ushort p5, uint p6, char** p7, void* p8);
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe IAOSEnumString* EnumerateStrings(IAOSEnumString* p0, IUnknown* p1, uint p2, char** p3, IMalloc* p4);
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void ReleaseEnumString(IAOSEnumString* p0);
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe IAOSEnumConnectionPoints* NextConnectionPoints(IAOSEnumConnectionPoints* p0, IUnknown* p1, uint p2, IConnectionPoint** p3);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int wcsncpy_s(char* p0, ulong p1, char* p2, ulong p3);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int islower(int p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int isxdigit(int p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int wcscpy_s(char* p0, ulong p1, char* p2);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int strncpy_s(sbyte* p0, ulong p1, sbyte* p2, ulong p3);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int toupper(int p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void** __current_exception_context();
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void terminate();
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void** __current_exception();
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* _getFiberPtrId();
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void _cexit();
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void Sleep(uint p0);
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void abort();
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void __security_init_cookie();
  [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
	/// <summary>
	/// A negative HRESULT has the severity bit set and means failure, and _com_issue_error turns it
	/// into a thrown error. S_OK, S_FALSE and other non-negative codes pass through without effect.
	/// </summary>
	internal static void ThrowIfFailed(int hr) {
		if (hr < 0) {
			_com_issue_error(hr);
		};
	}
	/// <summary>
	/// VariantCopy clears its destination before copying, so VariantInit must run first; otherwise
	/// whatever bytes were in c would be treated as a live VARIANT and freed. A failing HRESULT
	/// goes to _com_issue_error, and on success c is returned for chaining.
	/// </summary>
	[SpecialName]
	internal static unsafe _variant_t* CopyVariant(_variant_t* c, _variant_t* varSrc) {
		VariantInit((tagVARIANT*)c);
		int i = VariantCopy((tagVARIANT*)c, (tagVARIANT*)varSrc);
		if (i < 0) {
			_com_issue_error(i);
		};
		return c;
	}
	/// <summary>
	/// Forwards to AppBrowser.CreateBrowser with an explicit plugin; the overload below omits the
	/// plugin argument. Both return the callee's int result unchanged.
	/// </summary>
	internal static int CreateBrowserAppPlg(HDAPlugin.AppBrowser brw, HDAPlugin.AppPlugin plg, int[] aid, I_HDAPluginDBA.OperatorCodes[] oc, object[] filt, int[] err) => 
	brw.CreateBrowser(plg, aid, oc, filt, ref err);
	internal static int CreateBrowserAppPlg(HDAPlugin.AppBrowser brw, int[] aid, I_HDAPluginDBA.OperatorCodes[] oc, object[] filt, int[] err) => 
	brw.CreateBrowser(aid, oc, filt, ref err);
	/// <summary>
	/// Maps a CLR type to a COM VARTYPE by comparing FullName strings. An array sets the VT_ARRAY
	/// bit 8192 (0x2000) and then tests its element type, so int[] yields 8192 | 3 = 8195 and
	/// string yields 8 (VT_BSTR). Unlisted types such as System.Char return 0 (VT_EMPTY) even for
	/// arrays, because the bit is not applied on that path. A jagged int[][] also gives 0, since
	/// its element FullName is "System.Int32[]".
	/// </summary>
	internal static ushort CvtDataType(System.Type dtn) {
		System.Type c;
		ushort i = 0;
		c = dtn;
		if (dtn.IsArray) {
			i = 8192;
			c = dtn.GetElementType();
		};
		if (c.FullName.Equals("System.Single")) {
			return (ushort)(i | 4);
		};
		if (c.FullName.Equals("System.Double")) {
			return (ushort)(i | 5);
		};
		if (c.FullName.Equals("System.String")) {
			return (ushort)(i | 8);
		};
		if (c.FullName.Equals("System.Int64")) {
			return (ushort)(i | 20);
		};
		if (c.FullName.Equals("System.Int32")) {
			return (ushort)(i | 3);
		};
		if (c.FullName.Equals("System.Int16")) {
			return (ushort)(i | 2);
		};
		if (c.FullName.Equals("System.SByte")) {
			return (ushort)(i | 16);
		};
		if (c.FullName.Equals("System.UInt64")) {
			return (ushort)(i | 21);
		};
		if (c.FullName.Equals("System.UInt32")) {
			return (ushort)(i | 19);
		};
		if (c.FullName.Equals("System.UInt16")) {
			return (ushort)(i | 18);
		};
		if (c.FullName.Equals("System.Byte")) {
			return (ushort)(i | 17);
		};
		if (c.FullName.Equals("System.DateTime")) {
			return (ushort)(i | 7);
		};
		if (c.FullName.Equals("System.Decimal")) {
			return (ushort)(i | 14);
		};
		// System.Object maps to 12 (VT_VARIANT), so object[] becomes an array of VARIANTs (8204).
		if (c.FullName.Equals("System.Object")) {
			return (ushort)(i | 12);
		};
		if (c.FullName.Equals("System.Boolean")) {
			return (ushort)(i | 11);
		};
		return 0;
	}
	/// <summary>
	/// Converts a null-terminated UTF-16 string to the ANSI code page (0 is CP_ACP). It returns
	/// S_OK on success and E_FAIL (-2147467259) when either call fails. With cch 0 the size is
	/// queried first: for "abc" the query returns 4, counting the terminator, and that value is
	/// passed as the size of pszAnsi. A non-zero cch is used directly as the buffer size.
	/// </summary>
	internal static unsafe int UcToAnsi(char* pszUc, sbyte* pszAnsi, int cch) {
		int c;
		int i = -2147467259;
		if (0 == cch) {
			c = WideCharToMultiByte(0u, 0u, pszUc, -1, null, 0, null, null);
		}
		else {
			c = cch;
		};
		// c is 0 only when the size query failed. The function then returns E_FAIL without
		// touching pszAnsi.
		if (0 != c) {
			int s;
			if (0 == WideCharToMultiByte(0u, 0u, pszUc, -1, pszAnsi, c, null, null)) {
				s = i;
			}
			else {
				s = 0;
			};
			i = s;
		};
		return i;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GuidsEqual(_GUID* guidOne, _GUID* guidOther) {
		int c;
		if (IsEqualGUID(guidOne, guidOther) == 0) {
			c = 0;
		}
		else {
			c = 1;
		};
		return (byte)c != 0;
	}
	/// <summary>
	/// Identity conversion: it returns its argument typed as the requested interface pointer. The
	/// As* helpers below follow the same pattern and do no reference counting.
	/// </summary>
	internal static unsafe IUnknown* AsUnknown(IUnknown* c) => 
		c;
	/// <summary>
	/// Deleting-destructor pattern: the object's cleanup step runs first, and delete frees its
	/// memory only when bit 0 of A_0 is set. The same pointer is returned either way, so after a
	/// call with A_0 = 1 it must not be used. The Destroy* methods below differ only in the cleanup
	/// step they call; DestroyEnumString uses ReleaseEnumString.
	/// </summary>
	internal static unsafe void* DestroyCpc(IAOSCPC* c, uint A_0) {
		amf(c);
		if ((A_0 & 1u) != 0u) {
			delete(c);
		};
		return (void*)c;
	}
	internal static unsafe void* DestroySyncRead(IAOSSRead* c, uint A_0) {
		anh(c);
		if ((A_0 & 1u) != 0u) {
			delete(c);
		};
		return (void*)c;
	}
	internal static unsafe void* DestroyAsyncRead(IAOSARead* c, uint A_0) {
		akh(c);
		if ((A_0 & 1u) != 0u) {
			delete(c);
		};
		return (void*)c;
	}
	internal static unsafe void* DestroySyncUpdate(IAOSSUpdate* c, uint A_0) {
		ans(c);
		if ((A_0 & 1u) != 0u) {
			delete(c);
		};
		return (void*)c;
	}
	internal static unsafe void* DestroyAsyncUpdate(IAOSAUpdate* c, uint A_0) {
		akv(c);
		if ((A_0 & 1u) != 0u) {
			delete(c);
		};
		return (void*)c;
	}
	internal static unsafe void* DestroySyncAnnotations(IAOSSAnnotations* c, uint A_0) {
		amx(c);
		if ((A_0 & 1u) != 0u) {
			delete(c);
		};
		return (void*)c;
	}
	internal static unsafe void* DestroyPlayback(IAOSPlayback* c, uint A_0) {
		amo(c);
		if ((A_0 & 1u) != 0u) {
			delete(c);
		};
		return (void*)c;
	}
	internal static unsafe void* DestroyCommon(IAOSCOMN* c, uint A_0) {
		ali(c);
		if ((A_0 & 1u) != 0u) {
			delete(c);
		};
		return (void*)c;
	}
	internal static unsafe void* DestroyServer(IAOSServer* c, uint A_0) {
		ajk(c);
		if ((A_0 & 1u) != 0u) {
			delete(c);
		};
		return (void*)c;
	}
	internal static unsafe void* DestroyPelbedorServer(PELBEDORServer* c, uint A_0) {
		ahw(c);
		if ((A_0 & 1u) != 0u) {
			delete(c);
		};
		return (void*)c;
	}
	/// <summary>
	/// A null start time returns E_INVALIDARG (-2147024809) without calling aiq. Otherwise the
	/// result is S_OK when aiq returns non-zero and E_INVALIDARG when it returns 0.
	/// </summary>
	internal static unsafe int ValidateHistoryTime(PELBEDORServer* c, tagOPCHDA_TIME* htStartTime, _FILETIME* ftResampleInterval) {
		if (htStartTime == null) {
			return -2147024809;
		}
		int i;
		if (aiq(c, htStartTime) != 0) {
			i = 0;
		}
		else {
			i = -2147024809;
		};
		return i;
	}
	/// <summary>
	/// Thin wrappers that bind these calls to the wide-character user32 entry points.
	/// </summary>
	internal static unsafe int GetMessage(tagMSG* lpMsg, HWND__* hWnd, uint wMsgFilterMin, uint wMsgFilterMax) => 
		GetMessageW(lpMsg, hWnd, wMsgFilterMin, wMsgFilterMax);
	internal static unsafe long DispatchMessage(tagMSG* lpMsg) => 
		DispatchMessageW(lpMsg);
	/// <summary>
	/// Acts only when ServerCanUnloadNow returns S_OK (0). It kills the timer with a null window,
	/// so TimerID must be a thread timer id, then zeroes TimerID and posts WM_QUIT (18) so
	/// m_dwThread leaves its message loop. Any other result leaves the timer and thread running.
	/// </summary>
	internal static unsafe void OPCHDAServerUnload() {
		if (ServerCanUnloadNow() == 0) {
			KillTimer(null, TimerID);
			TimerID = 0ul;
			PostThreadMessageW(m_dwThread, 18u, 0ul, 0L);
		}
	}
	/// <summary>
	/// Returns 1 when CoRevokeClassObject succeeds and 0 when it fails. mRegisterID is cleared in
	/// both cases, so a second call passes cookie 0.
	/// </summary>
	internal static int Unregister() {
		int c;
		if (CoRevokeClassObject(mRegisterID) < 0) {
			c = 0;
		}
		else {
			c = 1;
		};
		mRegisterID = 0u;
		return c;
	}
	/// <summary>
	/// Returns S_OK (0) only when no service status handle is set and both objectCount and
	/// lockCount are 0; otherwise it returns S_FALSE (1). For example, objectCount 0 with lockCount
	/// 1 gives 1. While a service status handle exists it reports S_FALSE regardless of the counts.
	/// </summary>
	internal static unsafe int ServerCanUnloadNow() {
		if (m_hServiceStatus != null) {
			return 1;
		};
		int c;
		if (objectCount == 0u & lockCount == 0u) {
			c = 0;
		}
		else {
			c = 1;
		};
		return c;
	}
	/// <summary>
	/// Flag 0 is COINIT_MULTITHREADED, so the calling thread joins the multithreaded apartment; the
	/// HRESULT is not returned to the caller.
	/// </summary>
	internal static unsafe void InitCOMForThread() => 
		CoInitializeEx(null, 0u);
	internal static unsafe IOPCHDA_Browser* AsBrowser(IOPCHDA_Browser* c) => 
		c;
	internal static unsafe void* DestroyBrowser(IAOSBrowser* c, uint A_0) {
		aix(c);
		if ((A_0 & 1u) != 0u) {
			delete(c);
		};
		return (void*)c;
	}
	internal static unsafe void* DestroyEnumString(IAOSEnumString* c, uint A_0) {
		ReleaseEnumString(c);
		if ((A_0 & 1u) != 0u) {
			delete(c);
		};
		return (void*)c;
	}
	internal static unsafe IOPCHDA_Server* AsServer(IOPCHDA_Server* c) => 
		c;
	internal static unsafe IOPCHDA_AsyncAnnotations* AsAsyncAnnotations(IOPCHDA_AsyncAnnotations* c) => 
		c;
	/// <summary>
	/// -2147467263 is E_NOTIMPL (0x80004001). Each asynchronous annotation method here reports the
	/// operation as unsupported without reading or writing its arguments.
	/// </summary>
	internal static unsafe int CancelAsyncAnnotations(IAOSAAnnotations* c, uint dwCancelID) => 
		-2147467263;
	internal static unsafe int GetAsyncAnnotationCapabilities(IAOSAAnnotations* c, tagOPCHDA_ANNOTATIONCAPABILITIES* pCapabilities) => 
		-2147467263;
	internal static unsafe int ReadAsyncAnnotations(IAOSAAnnotations* c, uint dwTransactionID, tagOPCHDA_TIME* htStartTime, tagOPCHDA_TIME* htEndTime, uint dwNumItems, uint* phServer, uint* pdwCancelID, int** ppErrors) => 
		-2147467263;
	internal static unsafe int UpdateAsyncAnnotations(IAOSAAnnotations* c, uint dwTransactionID, uint dwNumItems, uint* phServer, _FILETIME* ftTimeStamps, tagOPCHDA_ANNOTATION* pAnnotationValues, uint* pdwCancelID, int** ppErrors) => 
		-2147467263;
	internal static unsafe IOPCHDA_AsyncRead* AsAsyncRead(IOPCHDA_AsyncRead* c) => 
		c;
	internal static unsafe IOPCHDA_AsyncUpdate* AsAsyncUpdate(IOPCHDA_AsyncUpdate* c) => 
		c;
	/// <summary>
	/// The asynchronous update methods also return E_NOTIMPL and leave pdwCancelID and ppErrors
	/// unset, so callers must not read them after these calls.
	/// </summary>
	internal static unsafe int CancelAsyncUpdate(IAOSAUpdate* c, uint dwCancelID) => 
		-2147467263;
	internal static unsafe int GetAsyncUpdateCapabilities(IAOSAUpdate* c, tagOPCHDA_UPDATECAPABILITIES* pCapabilities) => 
		-2147467263;
	internal static unsafe int WriteAsyncUpdates(IAOSAUpdate* c, uint dwTransactionID, uint dwNumItems, uint* phServer, _FILETIME* ftTimeStamps, tagVARIANT* vDataValues, uint* pdwQualities, uint* pdwCancelID, int** ppErrors) => 
		-2147467263;
	internal static unsafe int InsertAsyncUpdates(IAOSAUpdate* c, uint dwTransactionID, uint dwNumItems, uint* phServer, _FILETIME* ftTimeStamps, tagVARIANT* vDataValues, uint* pdwQualities, uint* pdwCancelID, int** ppErrors) => 
		-2147467263;
	internal static unsafe int ReplaceAsyncUpdates(IAOSAUpdate* c, uint dwTransactionID, uint dwNumItems, uint* phServer, _FILETIME* ftTimeStamps, tagVARIANT* vDataValues, uint* pdwQualities, uint* pdwCancelID, int** ppErrors) => 
		-2147467263;
	internal static unsafe int ReadAsyncUpdateRange(IAOSAUpdate* c, uint dwTransactionID, tagOPCHDA_TIME* htStartTime, tagOPCHDA_TIME* htEndTime, uint dwNumItems, uint* phServer, uint* pdwCancelID, int** ppErrors) => 
		-2147467263;
	internal static unsafe int DeleteAsyncUpdates(IAOSAUpdate* c, uint dwTransactionID, uint dwNumItems, uint* phServer, _FILETIME* ftTimeStamps, uint* pdwCancelID, int** ppErrors) => 
		-2147467263;
	/// <summary>
	/// Reports no locales: it writes a count of 0 and a null array pointer, then returns S_OK, so
	/// callers have nothing to free. Both out pointers must be non-null.
	/// </summary>
	internal static unsafe int GetLocaleIds(IAOSCOMN* c, uint* pdwCount, uint** pdwLcid) {
		*(int*)pdwCount = 0;
		*(long*)pdwLcid = 0L;
		return 0;
	}
	/// <summary>
	/// Returns a WSTRClone of xe allocated through pIMalloc. dwError does not change which text is
	/// returned.
	/// </summary>
	internal static unsafe int GetErrorString(IAOSCOMN* c, int dwError, char** ppString) {
		*ppString = WSTRClone(xe, pIMalloc);
		return 0;
	}
	/// <summary>
	/// Accepts any locale name and reports S_OK without storing it.
	/// </summary>
	internal static unsafe int SetLocale(IAOSCOMN* c, char* szName) => 
		0;
	internal static unsafe IConnectionPoint* AsConnectionPoint(IConnectionPoint* c) => 
		c;
	internal static unsafe void* DestroyConnectionPoint(IConnectionPoint2* c, uint A_0) {
		alt(c);
		if ((A_0 & 1u) != 0u) {
			delete(c);
		};
		return (void*)c;
	}
	internal static unsafe IConnectionPointContainer* AsConnectionPointContainer(IConnectionPointContainer* c) => 
		c;
	internal static unsafe IOPCHDA_Playback* AsPlayback(IOPCHDA_Playback* c) => 
		c;
	/// <summary>
	/// Playback is not supported: cancel and both read methods return E_NOTIMPL.
	/// </summary>
	internal static unsafe int CancelPlayback(IAOSPlayback* c, uint dwCancelID) => 
		-2147467263;
	internal static unsafe int ReadProcessedPlayback(IAOSPlayback* c, uint dwTransactionID, tagOPCHDA_TIME* htStartTime, tagOPCHDA_TIME* htEndTime, _FILETIME ftResampleInterval, uint dwNumIntervals, _FILETIME ftUpdateInterval, uint dwNumItems, uint* phServer, uint* haAggregate, uint* pdwCancelID, int** ppErrors) => 
		-2147467263;
	internal static unsafe int ReadPlaybackUpdates(IAOSPlayback* c, uint dwTransactionID, tagOPCHDA_TIME* htStartTime, tagOPCHDA_TIME* htEndTime, uint dwNumValues, _FILETIME ftUpdateDuration, _FILETIME ftUpdateInterval, uint dwNumItems, uint* phServer, uint* pdwCancelID, int** ppErrors) => 
		-2147467263;
	internal static unsafe IOPCHDA_SyncAnnotations* AsSyncAnnotations(IOPCHDA_SyncAnnotations* c) => 
		c;
	/// <summary>
	/// The synchronous annotation calls return E_NOTIMPL, so pCapabilities and the out arrays are
	/// left unwritten.
	/// </summary>
	internal static unsafe int GetSyncAnnotationCapabilities(IAOSSAnnotations* c, tagOPCHDA_ANNOTATIONCAPABILITIES* pCapabilities) => 
		-2147467263;
	internal static unsafe int ReadSyncAnnotations(IAOSSAnnotations* c, tagOPCHDA_TIME* htStartTime, tagOPCHDA_TIME* htEndTime, uint dwNumItems, uint* phServer, tagOPCHDA_ANNOTATION** ppAnnotationValues, int** ppErrors) => 
		-2147467263;
	internal static unsafe int UpdateSyncAnnotations(IAOSSAnnotations* c, uint dwNumItems, uint* phServer, _FILETIME* ftTimeStamps, tagOPCHDA_ANNOTATION* pAnnotationValues, int** ppErrors) => 
		-2147467263;
	internal static unsafe IOPCHDA_SyncRead* AsSyncRead(IOPCHDA_SyncRead* c) => 
		c;
	internal static unsafe IOPCHDA_SyncUpdate* AsSyncUpdate(IOPCHDA_SyncUpdate* c) => 
		c;
	/// <summary>
	/// The synchronous update calls return E_NOTIMPL, including the capability query, so no output
	/// pointer is written.
	/// </summary>
	internal static unsafe int GetSyncUpdateCapabilities(IAOSSUpdate* c, tagOPCHDA_UPDATECAPABILITIES* pCapabilities) => 
		-2147467263;
	internal static unsafe int WriteSyncUpdates(IAOSSUpdate* c, uint dwNumItems, uint* phServer, _FILETIME* ftTimeStamps, tagVARIANT* vDataValues, uint* pdwQualities, int** ppErrors) => 
		-2147467263;
	internal static unsafe int InsertSyncUpdates(IAOSSUpdate* c, uint dwNumItems, uint* phServer, _FILETIME* ftTimeStamps, tagVARIANT* vDataValues, uint* pdwQualities, int** ppErrors) => 
		-2147467263;
	internal static unsafe int ReplaceSyncUpdates(IAOSSUpdate* c, uint dwNumItems, uint* phServer, _FILETIME* ftTimeStamps, tagVARIANT* vDataValues, uint* pdwQualities, int** ppErrors) => 
		-2147467263;
	internal static unsafe int DeleteSyncUpdateRange(IAOSSUpdate* c, tagOPCHDA_TIME* htStartTime, tagOPCHDA_TIME* htEndTime, uint dwNumItems, uint* phServer, int** ppErrors) => 
		-2147467263;
	internal static unsafe int DeleteSyncUpdates(IAOSSUpdate* c, uint dwNumItems, uint* phServer, _FILETIME* ftTimeStamps, int** ppErrors) => 
		-2147467263;
	internal static unsafe IClassFactory* AsClassFactory(IClassFactory* c) => 
		c;
	/// <summary>
	/// Guards objectCount and lockCount, so increments from LockServer and decrements from
	/// ServerDestroyed do not interleave.
	/// </summary>
	private static readonly object serverCountLock = new object();
	/// <summary>
	/// Adding uint.MaxValue to a uint wraps around and acts as subtracting 1; for example, 3 +
	/// 4294967295 gives 2. The unload check runs after the lock is released, so OPCHDAServerUnload
	/// reads the counts without holding serverCountLock.
	/// </summary>
	internal static void ServerDestroyed() {
		lock (serverCountLock) {
			objectCount = objectCount + uint.MaxValue;
		}
		OPCHDAServerUnload();
	}
	/// <summary>
	/// A non-zero fLock adds one lock. Zero removes one only when lockCount is above 0, so extra
	/// unlocks leave it at 0 instead of wrapping. The method returns S_OK in every case. Releasing
	/// a lock here does not itself run the unload check; that happens in ServerDestroyed.
	/// </summary>
	internal static unsafe int LockServer(OPCHDAClassFactory* c, int fLock) {
		lock (serverCountLock) {
			if (fLock != 0) {
				lockCount = lockCount + 1u;
			}
			else {
				if (lockCount > 0u) {
					lockCount = lockCount + uint.MaxValue;
				}
			};
		}
		return 0;
	}
	/// <summary>
	/// Widens the int count to ulong and forwards to the overload that takes a ulong count. Callers
	/// must pass a non-negative count, because a negative int converts to a value near 2^64.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor) => 
		__ehvec_dtor(ptr, size, (ulong)count, destructor);
	/// <summary>
	/// Wraps the original load failure and the later one in a single exception, so neither is lost.
	/// </summary>
	internal static void ThrowNestedModuleLoadError(Exception innerException, Exception nestedException) => 
		throw (Exception)new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	internal static void ThrowModuleLoadError(string errorMessage) => 
		throw (Exception)new b.ModuleLoadException(errorMessage);
	internal static void ThrowModuleLoadError(string errorMessage, Exception innerException) => 
		throw (Exception)new b.ModuleLoadException(errorMessage, innerException);
	internal static void RegisterUnloadHandler(EventHandler handler) => 
		b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	/// <summary>
	/// Reads the native DllMain reason. 0 (DLL_PROCESS_DETACH) and 1 (DLL_PROCESS_ATTACH) return
	/// false, meaning managed code should not run in those callbacks. Any other value, including 2
	/// and 3 for thread attach and detach, returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code() {
		uint reason = __scrt_native_dllmain_reason;
		switch (reason) {
			case 0:
			case 1:
				return false;
		};
		return true;
	}
	/// <summary>
	/// Calls GC.KeepAlive on a boxed constant and returns 0; cookie is not read.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe int KeepGcAlive(void* cookie) {
		GC.KeepAlive(int.MaxValue);
		return 0;
	}
	/// <summary>
	/// Returns true while native startup still has work on either of the two paths grouped in the
	/// condition below.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeStartupPending() {
		int c;
		// By operator precedence this reads as (pelbedor() && !aea) || (aot() && !aeg && startup
		// state == 0). The startup-state test applies only to the second branch.
		if (pelbedor() && !aea || aot() && !aeg && __scrt_current_native_startup_state == 0) {
			c = 1;
		}
		else {
			c = 0;
		};
		return (byte)c != 0;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsUnloadComplete() => 
		ady;
	/// <summary>
	/// After ResetPendingUnloads, OnUnloadEvent does nothing until pendingUnloads becomes non-zero
	/// again. After ResetUnloadHandled, the next qualifying event may run the exit callback once
	/// more.
	/// </summary>
	internal static void ResetPendingUnloads() => 
		pendingUnloads = 0;
	internal static void ResetUnloadHandled() => 
		unloadHandled = 0;
	internal static void ResetLoaderLocked() => 
		loaderLocked = false;
	internal static void ResetThreadProgress() => 
		threadProgress = 0;
	internal static void ResetProcessProgress() => 
		processProgress = 0;
	internal static void ResetExitProgress() => 
		exitProgress = 0;
	internal static void ResetDomainProgress() => 
		domainProgress = 0;
	/// <summary>
	/// Sets the message in c's GC handle before calling aow(), so a later ReadErrorMessage on c
	/// returns this text.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe void ReportDefaultDomainLoadFailure(b.LanguageSupport* c) {
		WriteErrorMessage((NativeHandleBlock*)c, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		aow();
	}
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void ReportUnloadRegistrationFailure(b.LanguageSupport* c) {
		WriteErrorMessage((NativeHandleBlock*)c, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUnloadHandler(OnUnloadEvent);
	}
	[SecurityCritical]
	internal static void RunAppExitCallback() {
		_app_exit_callback();
	}
	/// <summary>
	/// Runs _exit_callback, then clears aea and aeg. Only when aed is set does it call the C
	/// runtime _cexit, reset __scrt_current_native_startup_state to 0 and clear aed, so a repeat
	/// call skips _cexit. It returns 0 in every case, and cookie is not read.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int CleanupAtExit(void* cookie) {
		_exit_callback();
		aea = false;
		if (aed) {
			_cexit();
			__scrt_current_native_startup_state = 0;
			aed = false;
		};
		aeg = false;
		return 0;
	}
	[SecurityCritical]
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnUnloadEvent(object A_0, EventArgs A_1) {
		if (pendingUnloads != 0 && Interlocked.Exchange(ref unloadHandled, 1) == 0) {
			bool c = Interlocked.Decrement(ref aeb) == 0;
			RunAppExitCallback();
			if (c) {
				apn();
			}
		};
	}
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal static unsafe void ReleaseOnFailure(b.LanguageSupport* c, Exception innerException) {
		try {
			bool s = Interlocked.Decrement(ref aeb) == 0;
			RunAppExitCallback();
			if (s) {
				apn();
			};
		}
		catch (Exception i) {
			ThrowNestedModuleLoadError(innerException, i);
		}
		catch {
			ThrowNestedModuleLoadError(innerException, null);
		};
	}
	[SecurityCritical]
	internal static unsafe b.LanguageSupport* AllocateHandle(b.LanguageSupport* c) {
		AllocGcHandle((NativeHandleBlock*)c);
		return c;
	}
	[SecurityCritical]
	internal static unsafe void FreeHandle(b.LanguageSupport* c) => 
		FreeGcHandle((NativeHandleBlock*)c);
	[DebuggerStepThrough]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void InitializeNativeModule(b.LanguageSupport* c) {
		bool i = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try {
			WriteErrorMessage((NativeHandleBlock*)c, "The C++ module failed to load.\n");
			// The increment and the flag set sit in the finally block of an empty try inside a
			// constrained region, so a thread abort cannot land between them. Either both happen
			// or neither does, and the catch blocks can rely on i.
			RuntimeHelpers.PrepareConstrainedRegions();
			try {
			}
			finally {
				Interlocked.Increment(ref aeb);
				i = true;
			};
			apk(c);
		}
		catch (Exception s) {
			if (i) {
				ReleaseOnFailure(c, s);
			};
			// ReadErrorMessage returns the latest text written to c. This is the default set above
			// unless later code replaced it.
			ThrowModuleLoadError(ReadErrorMessage((NativeHandleBlock*)c), s);
		}
		catch {
			if (i) {
				ReleaseOnFailure(c, null);
			};
			ThrowModuleLoadError(ReadErrorMessage((NativeHandleBlock*)c), (Exception)null);
		};
	}
	/// <summary>
	/// The first 8 bytes of the block hold a GCHandle as an integer; this rebuilds the handle and
	/// returns its target as a string. The handle must come from AllocGcHandle and must not yet be
	/// freed, and its target must be a string or null.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe string ReadErrorMessage(NativeHandleBlock* c) {
		nint i = new IntPtr(*(long*)c);
		GCHandle s = (GCHandle)i;
		return (string)s.Target;
	}
	/// <summary>
	/// Replaces the target of the same handle. The block itself is unchanged, so the pointer is
	/// returned for chaining.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe NativeHandleBlock* WriteErrorMessage(NativeHandleBlock* c, string t) {
		nint i = new IntPtr(*(long*)c);
		GCHandle s = (GCHandle)i;
		s.Target = t;
		return c;
	}
	/// <summary>
	/// Frees the handle, then zeroes the slot so the block does not keep a stale handle value.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(NativeHandleBlock* c) {
		nint i = new IntPtr(*(long*)c);
		GCHandle s = (GCHandle)i;
		s.Free();
		*(ulong*)c = 0ul;
	}
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe NativeHandleBlock* AllocGcHandle(NativeHandleBlock* c) {
		nint i = (nint)GCHandle.Alloc(null);
		*(long*)c = (long)i;
		return c;
	}
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ValueType GetStoredObject() {
		if (storedObjectPointer != null) {
			nint c = new IntPtr(storedObjectPointer);
			return (ValueType)GCHandle.FromIntPtr(c);
		};
		return null;
	}
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void StoreObject(object value) {
		storedObjectPointer = null;
		apz(value);
	}
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasLockObject() {
		int c;
		if (aqa() == null) {
			c = 0;
		}
		else {
			c = 1;
		};
		return (byte)c != 0;
	}
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterLockScope() {
		if (!HasLockObject()) {
			StoreObject(new object());
			lockDepth = 0;
		};
		lockDepth = lockDepth + 1;
	}
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitLockScope() {
		lockDepth = lockDepth + -1;
		if (lockDepth == 0) {
			aqb();
		}
	}
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterLock() => 
		Monitor.Enter(aqa());
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitLock() => 
		Monitor.Exit(aqa());
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock() {
		bool c = false;
		if (HasLockObject()) {
			EnterLock();
			c = true;
		};
		return c;
	}
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock() {
		bool c = false;
		if (HasLockObject()) {
			ExitLock();
			c = true;
		};
		return c;
	}
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnterAndCheckLock() {
		EnterLockScope();
		return HasLockObject();
	}
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLockScope() => 
		ExitLockScope();
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_m() {
		bool s = true;
		int i = 0;
		if (EnterAndCheckLock() == s) {
			nint c = Marshal.AllocHGlobal(256);
			aga = (delegate*<void>*)EncodePointer(c.ToPointer());
			agb = 32ul;
			age = aga;
			i = 1;
		};
		return i;
	}
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_app_domain() {
		bool i = true;
		if (EnterAndCheckLock() == i) {
			nint c = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(c.ToPointer());
			__exit_list_size_app_domain = 32ul;
			__onexitend_app_domain = __onexitbegin_app_domain;
		};
		return 1;
	}
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle() => 
		typeof(b.ThisModule).Module.ModuleHandle;
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {
		nint c;
		System.RuntimeMethodHandle i;
		ModuleHandle s = GetThisModuleHandle();
		i = s.ResolveMethodHandle((int)(nint)methodToken);
		c = i.GetFunctionPointer();
		return (delegate*<void*>)c.ToPointer();
	}
}
