using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using System;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    /// <summary>
    /// Extends the XmxDynamicInputChannel enum to improve string output
    /// </summary>
    public static class XmxDynamicInputEnumExtension
    {
        /// <summary>
        /// Converts the given input to localized string
        /// </summary>
        /// <param name="inputId">the id</param>
        /// <returns>localized string</returns>
        public static string ToLocalizedString(this XmxInputId inputId)
        {
            // Only the two dynamic inputs have display names.
            switch (inputId)
            {
                case XmxInputId.DynInput1:
                    return global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx.XmxDynamicInputId_Channel1;

                case XmxInputId.DynInput2:
                    return global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx.XmxDynamicInputId_Channel2;

                default:
                    // Any other input id, including one cast from an unexpected slot index,
                    // throws.
                    throw new NotSupportedException();
            }
        }
    }
}
