using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

/// <summary>
/// Provides extensions methods to deal with <see cref="DmsXtranDcOutputBehaviour"/> enum.
/// </summary>
public static class DmsXtranDmsXtranDcOutputBehaviourEnumExtension
{
    /// <summary>
    /// Gets a localized string value of the specified <see cref="DmsXtranDcOutputBehaviour"/>.
    /// </summary>
    /// <param name="dcOutputBehaviour">The DC Output Behaviour.</param>
    /// <returns>Localized string of the specified <see cref="DmsXtranDcOutputBehaviour"/>.</returns>
    /// <exception cref="NotSupportedException">
    /// Thrown when <see cref="DmsXtranDcOutputBehaviour"/> is not supported.
    /// </exception>
    public static string ToLocalizedString(this DmsXtranDcOutputBehaviour dcOutputBehaviour)
    {
        // Only Mode1 and Mode2 have a localized resource; any other value, including a cast
        // integer that is not a declared member, falls to the default and throws rather than
        // returning an empty or raw name.
        switch (dcOutputBehaviour)
        {
            case DmsXtranDcOutputBehaviour.Mode1:
                return Lantaria.Properties.Resources.DmsXtranDcOutputBehaviour_Mode1;
            case DmsXtranDcOutputBehaviour.Mode2:
                return Lantaria.Properties.Resources.DmsXtranDcOutputBehaviour_Mode2;
            // Adding a member to the enum requires a matching case and resource entry here,
            // otherwise display of that value throws.
            default:
                throw new NotSupportedException();
        }
    }
}
