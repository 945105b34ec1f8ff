/*
 * Maps ComponentState and LicenseMode values to localized display strings from the project's
 * resources. Each switch names every member it supports and throws NotSupportedException for any
 * other value, such as an undefined integer cast to the enum.
 */
#region Using Directives

using System;

using ch.AlraBex.Lantaria.Licensing;

using LANTARIA = ch.AlraBex.Lantaria;

#endregion

namespace ch.AlraBex.Lantaria;

public static class EnumExtension
{
    #region Public Methods and Operators

    /// <summary>
    /// A new ComponentState member needs both a case here and a resource entry, or it throws at run
    /// time.
    /// </summary>
    public static string ToLocalizedString(this ComponentState state)
    {
        switch(state)
        {
            case ComponentState.NotInitialized:
                return LANTARIA.Properties.Resources.ComponentState_NotInitialized;
            case ComponentState.Initializing:
                return LANTARIA.Properties.Resources.ComponentState_Initializing;
            case ComponentState.Stopped:
                return LANTARIA.Properties.Resources.ComponentState_Stopped;
            case ComponentState.Starting:
                return LANTARIA.Properties.Resources.ComponentState_Starting;
            case ComponentState.Running:
                return LANTARIA.Properties.Resources.ComponentState_Running;
            case ComponentState.Stopping:
                return LANTARIA.Properties.Resources.ComponentState_Stopping;
            case ComponentState.Disposing:
                return LANTARIA.Properties.Resources.ComponentState_Disposing;
            case ComponentState.Disposed:
                return LANTARIA.Properties.Resources.ComponentState_Disposed;
            default:
                // Also reached by integers outside the defined members.
                throw new NotSupportedException();
        }
    }

    /// <summary>
    /// LicenseMode.OutOfDate maps to the resource key LicenseMode_OutofDate, which is spelled with
    /// a different case.
    /// </summary>
    public static string ToLocalizedString(this LicenseMode licenseMode)
    {
        switch(licenseMode)
        {
            case LicenseMode.Demo:
                return LANTARIA.Properties.Resources.LicenseMode_Demo;
            case LicenseMode.Invalid:
                return LANTARIA.Properties.Resources.LicenseMode_Invalid;
            case LicenseMode.Licensed:
                return LANTARIA.Properties.Resources.LicenseMode_Licensed;
            case LicenseMode.OutOfDate:
                return LANTARIA.Properties.Resources.LicenseMode_OutofDate;
            case LicenseMode.Expired:
                return LANTARIA.Properties.Resources.LicenseMode_Expired;
            default:
                throw new NotSupportedException();
        }
    }
    #endregion
}
