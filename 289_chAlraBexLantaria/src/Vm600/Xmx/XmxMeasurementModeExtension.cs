using static ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx;

namespace ch.AlraBex.Lantaria.Vm600.Xmx
{
    /// <summary>
    /// Static classes providing extension methods for XmxMeasurementMode
    /// </summary>
    public static class XmxMeasurementModeExtension
    {
        /// <summary>
        /// Converts an LantariaMeasurementMode to its localized description.
        /// </summary>
        /// <param name="measurementMode">Measurement mode.</param>
        public static string ToLocalizedString(this XmxMeasurementMode measurementMode)
        {
            // Each mode maps onto its localized resource string; a mode added later without its
            // own case here will throw.
            switch (measurementMode)
            {
                case XmxMeasurementMode.Unknown:
                    return XmxMeasurementMode_Unknown;

                case XmxMeasurementMode.Principal:
                    return XmxMeasurementMode_Principal;

                case XmxMeasurementMode.Auxiliary:
                    return XmxMeasurementMode_Auxiliary;

                case XmxMeasurementMode.Direct:
                    return XmxMeasurementMode_Direct;

                // Values outside the four known modes, including undefined casts, throw instead of
                // returning a fallback text.
                default:
                    throw new System.NotSupportedException();
            }
        }
    }
}
