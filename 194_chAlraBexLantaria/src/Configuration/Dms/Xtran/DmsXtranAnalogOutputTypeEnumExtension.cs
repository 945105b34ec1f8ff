using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

/// <summary>
/// Provides extensions methods to deal with <see cref="DmsXtranAnalogOutputType"/> enum.
/// </summary>
public static class DmsXtranAnalogOutputTypeEnumExtension
{
    /// <summary>
    /// Gets a localized string value of the specified <see cref="DmsXtranAnalogOutputType"/>.
    /// </summary>
    /// <param name="analogOutputType">The Analog Output Type.</param>
    /// <returns>Localized string of the specified <see cref="DmsXtranAnalogOutputType"/>.</returns>
    /// <exception cref="NotSupportedException">
    /// Thrown when <see cref="DmsXtranAnalogOutputType"/> is not supported.
    /// </exception>
    public static string ToLocalizedString(this DmsXtranAnalogOutputType analogOutputType)
    {
        // Only Ac and Dc are mapped to resource strings; any other value throws, so a new analog
        // output type must be added here before it is shown.
        switch (analogOutputType)
        {
            case DmsXtranAnalogOutputType.Ac:
                return Lantaria.Properties.Resources.DmsXtranAnalogOutputType_AC;
            case DmsXtranAnalogOutputType.Dc:
                return Lantaria.Properties.Resources.DmsXtranAnalogOutputType_DC;
            default:
                throw new NotSupportedException();
        }
    }
}
