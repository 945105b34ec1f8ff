/*
 * Exposes managed plugin, browser and callback objects to native code as opaque handles. Each
 * factory allocates a GCHandle so the object stays alive while native code holds only the integer.
 * Every other entry point turns that integer back into a handle and casts its Target to the
 * expected type. Plugin handles come from NewPlugin and are released once through
 * mciReleasePlugin; browser handles come from NewBrowser and go back through ReleaseBrowser.
 * Strings returned to native code are unmanaged copies.
 */
using HDAPlugin;
using I_HDAPlugin;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static System.IntPtr;
using static System.Runtime.InteropServices.Marshal;

class AppWrapper
{
    public AppPlugin m_drv;

    public static nint NewPlugin(int mode)
    {
        GCHandle value = GCHandle.Alloc(new AppPlugin(mode));
        return (IntPtr)value;
    }

    /// <summary>
    /// Runs the plugin's shutdown signal only when asked, then frees the handle; after that the
    /// same integer no longer refers to the plugin, so native code must release each plugin exactly
    /// once.
    /// </summary>
    public static void mciReleasePlugin(nint PluginHnd, [MarshalAs(UnmanagedType.U1)] bool shsutdownNeeded)
    {
        if (shsutdownNeeded)
        {
            GCHandle gcHandle = (GCHandle)(IntPtr)PluginHnd;
            AppPlugin appPlugin = (AppPlugin)gcHandle.Target;
            if (appPlugin != null)
            {
                appPlugin.ShutdownSignal();
            }
        }
        GCHandle handle = (GCHandle)(IntPtr)PluginHnd;
        handle.Free();
    }

    /// <summary>
    /// Binds a new callback object to the plugin behind PluginHnd and to the native server and
    /// connection point, returning a separate handle that keeps that callback alive.
    /// </summary>
    public unsafe static nint Advise(nint PluginHnd, PELBEDORServer* ownerServer, IConnectionPoint2* owner)
    {
        GCHandle gcHandle = (GCHandle)(IntPtr)PluginHnd;
        AppCallback appCallback = new AppCallback((AppPlugin)gcHandle.Target, ownerServer, owner);
        GCHandle value = GCHandle.Alloc(appCallback);
        return (IntPtr)value;
    }

    public static int NewBrowser()
    {
        AppBrowser appBrowser = new AppBrowser();
        GCHandle value = GCHandle.Alloc(appBrowser);
        return (int)(IntPtr)value;
    }

    public static void ReleaseBrowser(nint PluginHnd)
    {
        GCHandle handle = (GCHandle)(IntPtr)PluginHnd;
        handle.Free();
    }

    public static void mciShutdownSignal(nint PluginHnd)
    {
        GCHandle gcHandle = (GCHandle)(IntPtr)PluginHnd;
        AppPlugin appPlugin = (AppPlugin)gcHandle.Target;
        if (appPlugin != null)
        {
            appPlugin.ShutdownSignal();
        }
    }

    public unsafe static int ChangeBrowsePosition(nint PluginHnd, tagOPCHDA_BROWSEDIRECTION dwBrowseDirection, char* pszBranchPos)
    {
        GCHandle gcHandle = (GCHandle)(IntPtr)PluginHnd;
        AppBrowser appBrowser = (AppBrowser)gcHandle.Target;
        string text = new string(pszBranchPos);
        return appBrowser.ChangeBrowsePosition(dwBrowseDirection, text);
    }

    /// <summary>
    /// Copies the native node name into a managed string and asks the browser for its item ID; only
    /// when the result is 0 does it write a newly allocated unmanaged copy to pszItemID, and on any
    /// other result the out pointer is left as it was.
    /// </summary>
    public unsafe static int GetItemID(nint PluginHnd, char* szNode, char** pszItemID)
    {
        GCHandle gcHandle = (GCHandle)(IntPtr)PluginHnd;
        AppBrowser appBrowser = (AppBrowser)gcHandle.Target;
        string text = new string(szNode);
        string text2 = null;
        int num = appBrowser.GetItemID(text, ref text2);
        if (num == 0)
        {
            IntPtr intPtr = Marshal.StringToHGlobalAuto(text2);
            *pszItemID = (char*)(IntPtr)intPtr;
        }
        return num;
    }

    public unsafe static int GetBranchPosition(nint PluginHnd, char** pszBranchPos)
    {
        GCHandle gcHandle = (GCHandle)(IntPtr)PluginHnd;
        AppBrowser appBrowser = (AppBrowser)gcHandle.Target;
        string text = null;
        int num = appBrowser.GetBranchPosition(ref text);
        if (num == 0)
        {
            IntPtr intPtr = Marshal.StringToHGlobalAuto(text);
            *pszBranchPos = (char*)(IntPtr)intPtr;
        }
        return num;
    }

    /// <summary>
    /// The cancel ID is reinterpreted without a range check, so 4294967295 reaches CancelAsyncRead
    /// as -1.
    /// </summary>
    public static int mciCancelAsyncRead(nint PluginHnd, uint dwCancelID)
    {
        GCHandle gcHandle = (GCHandle)(IntPtr)PluginHnd;
        AppPlugin appPlugin = (AppPlugin)gcHandle.Target;
        return appPlugin.CancelAsyncRead((int)dwCancelID);
    }
}
unsafe partial class AppCallback
{
    PELBEDORServer* m_ownerServer;

    IConnectionPoint2* m_owner;

    AppPlugin m_Plugin;

    /// <summary>
    /// Wraps this object's handler methods in delegates and registers them with the plugin, so the
    /// plugin's completion, data-change, cancel and thread-setup events call back into this
    /// instance, which holds the native server and connection point pointers.
    /// </summary>
    public AppCallback(AppPlugin plg, PELBEDORServer* ownerServer, IConnectionPoint2* owner)
    {
        m_ownerServer = ownerServer;
        m_owner = owner;
        m_Plugin = plg;
        OnReadAttributeComplete onReadAttributeComplete = new OnReadAttributeComplete(mOnReadAttributeComplete);
        OnReadModifiedComplete onReadModifiedComplete = new OnReadModifiedComplete(mOnReadModifiedComplete);
        OnReadComplete onReadComplete = new OnReadComplete(mOnReadComplete);
        OnDataChange onDataChange = new OnDataChange(mOnDataChange);
        OnCancelComplete onCancelComplete = new OnCancelComplete(mOnCancelComplete);
        CoInitForThread coInitForThread = new CoInitForThread(mCoInitForThread);
        ((GenericServer)plg).DefineCallbacks(onReadComplete, onReadModifiedComplete, onReadAttributeComplete, onDataChange, onCancelComplete, coInitForThread);
        GC.KeepAlive(this);
    }

    public void mCoInitForThread()
    {
        Module1.InitCOMForThread();
        GC.KeepAlive(this);
    }
}
