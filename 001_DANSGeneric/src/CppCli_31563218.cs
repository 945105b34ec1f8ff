/*
 * Connects a native server core with a managed plug-in. AppWrapper's static mci methods take raw
 * pointers from the native side, forward the call to the plug-in held in m_drv, and copy results
 * back into native memory. AppCallback's instance methods go the other way: they are handed to the
 * plug-in as delegates so it can reach the native side through Module1. mciInit must run first to
 * create m_drv, then mciCreateDelegates and createDlg2 register the callbacks. The static
 * inShutdown flag is shared by both classes; once mciShutdownSignal sets it, the state,
 * shutdown-request and item-value callbacks stop reaching the native side.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using vc.cppcli.attributes.g;
using vc.cppcli.attributes.h;
using vc.cppcli.attributes.i;
using vc.cppcli.attributes.j;
using vc.cppcli.attributes.k;
using vc.cppcli.attributes.m;
using vc.cppcli.attributes.n;
using vc.cppcli.attributes.o;
using e;

public partial class AppCallback
{
    //globals
    public static bool inShutdown = false;

    //Methods and delegates
    public int mDeleteItem(int AppItemHandle)
    {
        // Returns the same fixed negative status for every handle, and the status checks in this
        // file treat a negative value as failure.
        return -1073478650;
    }

    /// <summary>
    /// newState is cast straight to tagOPCSERVERSTATE, so it must already hold one of that enum's
    /// values; the new state is applied to the object returned by Module1.GetCache().
    /// </summary>
    public unsafe void mSetServerState(int newState)
    {
        if (!inShutdown)
        {
            Module1.SetServerState2(Module1.GetCache(), (tagOPCSERVERSTATE)newState);
        }
    }

    public unsafe void mShutDownRequest(string reason)
    {
        if (!inShutdown)
        {
            // The reason text is copied into unmanaged memory with StringToHGlobalAuto, so
            // Module1.ShutdownServer receives a native character pointer rather than a managed
            // string.
            Module1.ShutdownServer((char*)(void*)Marshal.StringToHGlobalAuto(reason), true);
        }
    }

    public int mSetItemValue(int AppItemHandle, object Value, short quality, DateTime timestamp)
    {
        // After mciShutdownSignal has set inShutdown, every write is refused with this fixed
        // negative status and never reaches mSetItemValueDaOnly.
        if (inShutdown) return -2146959352;
        return mSetItemValueDaOnly(AppItemHandle, Value, quality, timestamp);
    }

    /// <summary>
    /// Like the two info callbacks below it, this returns a fixed negative status and leaves its
    /// ref arguments as the caller passed them.
    /// </summary>
    public int mGetRefreshNeed(int mode, int maxAge, ref int numHnd, ref IntPtr AppItemHandles)
    {
        return -1073478650;
    }

    public int mGetServerInfo(ref int state, ref int InstanceCount, ref IntPtr groupCounts)
    {
        return -1073478650;
    }

    public int mGetServerInstanceInfo(int clientHandle, ref int count, ref IntPtr info)
    {
        return -1073478650;
    }
}
public partial class AppWrapper
{
    public static bool ServerItemsAreCreated = false;
    public static bool DelegatesAreCreated = false;

    //globals
    public static QuaveTo.AppPlugin m_drv = null;
    public static AppCallback appCB = null;
    public static QuaveTo.AddItem dlgCreateOneItem;
    public static bool hasWriteItems2 = true;
    public static bool hasValidateItems2 = true;
    //Methods and delegates
    public static void mciInit()
    {
        // Creates the plug-in only once; the methods that call m_drv depend on this having run
        // first.
        if (m_drv == null)
        {
            m_drv = new QuaveTo.AppPlugin();
        }
    }

    public static void mciCreateDelegates()
    {
        if (!DelegatesAreCreated)
        {
            // The flag is set before any delegate is built, so a second call registers nothing,
            // even if the first call stopped part way.
            DelegatesAreCreated = true;
            appCB = new AppCallback();
            QuaveTo.AddItem dlgCreateOneItem = new QuaveTo.AddItem(appCB.mAddItem);
            QuaveTo.DeleteItem dlgDeleteOneItem = new QuaveTo.DeleteItem(appCB.mDeleteItem);
            QuaveTo.ShutDownRequest dlgShutDownReason = new QuaveTo.ShutDownRequest(appCB.mShutDownRequest);
            QuaveTo.SetItemValue dlgSetOneItemValue = new QuaveTo.SetItemValue(appCB.mSetItemValue);
            QuaveTo.GetRefreshNeed dlgGetRefreshRate = new QuaveTo.GetRefreshNeed(appCB.mGetRefreshNeed);
            QuaveTo.SetServerState dlgSetServerState = new QuaveTo.SetServerState(appCB.mSetServerState);
            QuaveTo.GetServerInfo dlgGetServerInfo = new QuaveTo.GetServerInfo(appCB.mGetServerInfo);
            QuaveTo.GetItemInfo dlgGetItemInfo = new QuaveTo.GetItemInfo(appCB.mGetItemInfo);
            // All eight delegates reach the plug-in in one call, and m_drv must already exist from
            // mciInit.
            m_drv.DefineCallbacks(dlgCreateOneItem, dlgDeleteOneItem, dlgShutDownReason, dlgSetOneItemValue, dlgGetRefreshRate, dlgSetServerState, dlgGetServerInfo, dlgGetItemInfo);
        }
    }

    /// <summary>
    /// Registers the instance-info callback separately from mciCreateDelegates, and binds it to the
    /// AppCallback passed in rather than to appCB.
    /// </summary>
    public static void createDlg2(AppCallback ci)
    {
        QuaveTo.GetServerInstanceInfo dlgGetServerInstanceInfo = new QuaveTo.GetServerInstanceInfo(ci.mGetServerInstanceInfo);
        m_drv.DefineCallbacks2(dlgGetServerInstanceInfo);
    }

    public static unsafe int mciGetServerParameters(int* UpdatePeriod, int* BrowseMode, int* ValidateMode, char* SepChar)
    {
        char sep;
        int ValidateMode1;
        int BrowseMode1;
        int UpdatePeriod1;
        // The plug-in fills locals because out arguments cannot target the native pointers. All
        // four values are copied back whatever the returned status, so every pointer must be
        // writable.
        int status = m_drv.GetServerParameters(out UpdatePeriod1, out BrowseMode1, out ValidateMode1, out sep);
        *UpdatePeriod = UpdatePeriod1;
        *BrowseMode = BrowseMode1;
        *ValidateMode = ValidateMode1;
        *SepChar = sep;
        return status;
    }

    public static unsafe int mciLogEvent(int type, char* txt)
    {
        return hlpLogEvent(type, txt);
    }

    public static void mciShutdownSignal()
    {
        if (!AppCallback.inShutdown)
        {
            // The flag is raised before ShutdownSignal, so callbacks made while the plug-in shuts
            // down already see it; a second call does nothing.
            AppCallback.inShutdown = true;
            m_drv.ShutdownSignal();
        }
    }

    public static unsafe int mciWriteItems(int clientAppHnd, int numItems, uint* appHandles, tagOPCITEMVQT* values, int** errors)
    {
        // Everything except clientAppHnd is passed on: the item count, the handles, the values and
        // the error-array pointer.
        return hlpWriteItems(numItems, appHandles, values, errors);
    }

    public static unsafe int mciGetPropertyValue(uint ItemHandle, uint PropID, tagVARIANT* Value)
    {
        int status;
        object tmpObj = null;
        status = m_drv.GetPropertyValue((int)ItemHandle, (int)PropID, ref tmpObj);
        // A negative status or a null value leaves Value untouched, and the plug-in's status is
        // returned as it is.
        if (status >= 0 && tmpObj != null)
        {
            IntPtr ptr = new IntPtr(Value);
            // Writes the plug-in's object into the caller's buffer as a native VARIANT.
            Marshal.GetNativeVariantForObject(tmpObj, ptr);
            switch (PropID)
            {
                case 0x1:
                    {
                        // For property 1, any success status is reduced to 0. For example, a
                        // plug-in status of 1 returns 0 here, while for property 5 it would stay
                        // 1.
                        status = 0;
                        break;
                    }

                // For property 4, the first two bytes of the converted VARIANT (its type field)
                // are overwritten with 64, and the status becomes 0.
                case 0x4:
                    {
                        *(short*)Value = 64;
                        status = 0;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }
        return status;
    }

    public static unsafe char* mciLookupItemID(int clientAppHnd, char* FullItemId, int propertyID)
    {
        // FullItemId must be null-terminated. The returned text is a new unmanaged copy made by
        // StringToHGlobalAuto, and the native caller is left to release it.
        return (char*)(void*)Marshal.StringToHGlobalAuto(m_drv.LookupItemID(clientAppHnd, new string(FullItemId), propertyID));
    }

    public static unsafe int mciBrowseGetFullItemID(char* szItemDataID, COpcString* currentBranch, char** szItemID)
    {
        IntPtr p;
        string s = null;
        int status;
        // An empty branch reaches the plug-in as an empty string; otherwise the branch text is
        // read through Module1.GetBranchText.
        if (Module1.IsBranchEmpty(currentBranch))
        {
            status = m_drv.BrowseGetFullItemID(new string(szItemDataID), "", ref s);
        }
        else
        {
            status = m_drv.BrowseGetFullItemID(new string(szItemDataID), new string(Module1.GetBranchText(currentBranch)), ref s);
        }
        // A null result from the plug-in becomes IntPtr.Zero. The pointer is stored into szItemID
        // as a 64-bit value, and the status is returned even when it signals failure.
        p = Marshal.StringToHGlobalAuto(s);
        *(long*)szItemID = (long)p;
        return status;
    }
}
