using System;
using System.Runtime.InteropServices;

namespace QuaveTo;

#region C-Style Functions types

/// <summary>
/// The numeric values are what crosses the boundary, so they must not change.
/// </summary>
public enum ExeStartMode
{
    Partial = 0,
    Full = 1,
}

// Data Types of the C Funktions

/// <summary>
/// GetSrvInfo: get server info
/// </summary>
public delegate int GetServerInfo(out int state, out int instanceCount, out IntPtr groupCount);

/// <summary>
/// GetTimeout: get UpdateRate
/// </summary>
/// <param name="mode">0 synchron 1 asynchron</param>
/// <param name="maxAge">minimum UpdateRate</param>
public delegate int GetRefreshNeed(int mode, int maxAge, out int numHandles, out IntPtr AppItemHandles);

/// <summary>
/// GetItemInfo: get ItemInfo
/// </summary>
public delegate int GetItemInfo(
    [MarshalAs(UnmanagedType.LPWStr)] [Out] string itemID,
    out int GroupLinkCounter,
    out int GroupActiveLinkCounter,
    out int AppHandle,
    out int ScanRate,
    out int SamplingRate,
    [MarshalAs(UnmanagedType.SysInt)] out Type DataType);

/// <summary>
/// GetSrvInstanceInfo : get info about the connected clients
/// </summary>
/// <param name="handle">client handle index 0..n connected clients info will be at n+1 element</param>
public delegate int GetServerInstanceInfo(int handle, out int num, out IntPtr info);

/// <summary>
/// This signature must match the native function in parameter order and marshaling. InitValue goes
/// across as a VARIANT, and quality is a short like OPCQuality.
/// </summary>
public delegate int AddItem(
    int AppItemHandle,
    [MarshalAs(UnmanagedType.LPWStr)] string ItemId,
    int AccessRights,
    [MarshalAs(UnmanagedType.Struct)] object? InitValue,
    short quality,
    DateTime timestamp,
    int scanRate);

/// <summary>
/// Callers treat any nonzero return as failure.
/// </summary>
public delegate int DeleteItem(int AppItemHandle);

#endregion C-Style Functions types
