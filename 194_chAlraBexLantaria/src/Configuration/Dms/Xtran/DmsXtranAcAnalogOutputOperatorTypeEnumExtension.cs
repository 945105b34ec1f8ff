using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

/// <summary>
/// Provides extensions methods to deal with <see cref="DmsXtranAcAnalogOutputOperator"/> enum.
/// </summary>
public static class DmsXtranAcAnalogOutputOperatorTypeEnumExtension
{
    /// <summary>
    /// Gets a localized string value of the specified <see cref="DmsXtranAcAnalogOutputOperator"/>.
    /// </summary>
    /// <param name="analogOutputOperator">The AC Analog Output Operator.</param>
    /// <returns>Localized string of the specified <see cref="DmsXtranAcAnalogOutputOperator"/>.</returns>
    /// <exception cref="NotSupportedException">
    /// Thrown when <see cref="DmsXtranAcAnalogOutputOperator"/> is not supported.
    /// </exception>
    public static string ToLocalizedString(this DmsXtranAcAnalogOutputOperator analogOutputOperator)
    {
        // Only Plus and Minus have a localized resource; every other value, including an
        // undeclared cast integer, throws NotSupportedException instead of yielding text.
        switch (analogOutputOperator)
        {
            case DmsXtranAcAnalogOutputOperator.Plus:
                return Lantaria.Properties.Resources.DmsXtranAnalogOutput_Plus;
            case DmsXtranAcAnalogOutputOperator.Minus:
                return Lantaria.Properties.Resources.DmsXtranAnalogOutput_Minus;
            // A new operator added to the enum needs its own case and resource string, or callers
            // that display it will throw.
            default:
                throw new NotSupportedException();
        }
    }
}
