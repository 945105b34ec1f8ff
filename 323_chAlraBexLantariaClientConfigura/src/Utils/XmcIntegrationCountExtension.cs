using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Utils
{
    /// <summary>
    /// A collection of extension methods for the <see cref="XmcIntegrationCount"/> enumeration.
    /// </summary>
    public static class XmcIntegrationCountExtension
    {
        /// <summary>
        /// Converts an <see cref="XmcIntegrationCount"/> to a localized string.
        /// </summary>
        /// <param name="integrationCount">The integration count.</param>
        /// <returns>The localized string.</returns>
        public static string ToLocalizedString(this XmcIntegrationCount integrationCount)
        {
            // Each defined integration count maps to its own localized resource string.
            switch (integrationCount)
            {
                case XmcIntegrationCount.None:
                    return Properties.Resources.XmcIntegrationCount_None;
                case XmcIntegrationCount.Single:
                    return Properties.Resources.XmcIntegrationCount_Single;
                case XmcIntegrationCount.Double:
                    return Properties.Resources.XmcIntegrationCount_Double;
                default:
                    // Values outside the three defined counts are rejected, not shown as text.
                    throw new System.NotSupportedException();
            }
        }
    }
}
