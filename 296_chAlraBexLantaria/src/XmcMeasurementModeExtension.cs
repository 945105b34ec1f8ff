/*
 * Turns an Xmc measurement mode into its localized resource text; each of the four known modes
 * maps to one resource string.
 */
using XmcProperties = ch.AlraBex.Lantaria.Xmc.Properties;

namespace ch.AlraBex.Lantaria
{
    public static class XmcMeasurementModeExtension
    {
        #region Methods

        public static string ToLocalizedString(this XmcMeasurementMode measurementMode)
        {
            switch (measurementMode)
            {
                case XmcMeasurementMode.Unknown:
                    return XmcProperties.Resources.XmcMeasurementMode_Unknown;
                case XmcMeasurementMode.Principal:
                    return XmcProperties.Resources.XmcMeasurementMode_Principal;
                case XmcMeasurementMode.Auxiliary:
                    return XmcProperties.Resources.XmcMeasurementMode_Auxiliary;
                case XmcMeasurementMode.Direct:
                    return XmcProperties.Resources.XmcMeasurementMode_Direct;
            }
            // Any other value, such as an undefined cast number, falls out of the switch and
            // throws NotSupportedException instead of returning a text.
            throw new System.NotSupportedException();
        }

        #endregion //Methods
    }
}
