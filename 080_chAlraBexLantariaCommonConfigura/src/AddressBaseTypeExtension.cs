/*
 * Maps each AddressBaseType value to a boolean flag, a byte modifier and a localized display
 * string; all three methods accept only ZeroBased and OneBased and throw NotSupportedException for
 * any other value, such as an undefined cast integer.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration;


using ch.AlraBex.Lantaria.Common.Configuration.Properties;

using System;

/// <summary>
/// An extension class for <see cref="AddressBaseType"/>.
/// </summary>
public static class AddressBaseTypeExtension
{
    #region Methods

    /// <summary>
    /// Returns true only for OneBased and false only for ZeroBased.
    /// </summary>
    public static bool ToBoolean(this AddressBaseType addressType)
    {
        switch (addressType)
        {
            case AddressBaseType.ZeroBased:
                return false;

            case AddressBaseType.OneBased:
                return true;

            default:
                throw new NotSupportedException("Undefined address type.");
        }
    }

    /// <summary>
    /// Yields the base as a number: 1 for OneBased and 0 for ZeroBased.
    /// </summary>
    public static byte ToAddressModifier(this AddressBaseType addressType)
    {
        switch (addressType)
        {
            case AddressBaseType.OneBased:
                return 1;

            case AddressBaseType.ZeroBased:
                return 0;

            default:
                throw new NotSupportedException("Undefined address type.");
        }
    }

    /// <summary>
    /// Picks the resource text for the base, so the result follows the current UI culture of the
    /// resource lookup.
    /// </summary>
    public static string ToLocalizedString(this AddressBaseType addressType)
    {
        switch (addressType)
        {
            case AddressBaseType.ZeroBased:
                return Resources.Address_ZeroBased;

            case AddressBaseType.OneBased:
                return Resources.Address_OneBased;

            default:
                throw new NotSupportedException("Undefined address type.");
        }
    }
    #endregion
}
