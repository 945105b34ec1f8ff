/*
 * Holds one shared component identifier for the DMS server driver, built from a fixed GUID, the
 * driver category and the localized component name.
 */
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Driver.Dms.Properties;
using System;


namespace ch.AlraBex.Lantaria.Server.Driver.Dms
{
    internal static class DmsServerDriverHelper
    {
        /// <summary>
        /// Static readonly, so DmsServerDriver.ComponentId returns this same instance on every
        /// read.
        /// </summary>
        public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(Guid.Parse("E0F214A3-3BAA-4C6B-AE5A-852E8DAC332D"), ComponentIdentifierProvider.Driver, Properties.Resources.Component_Name, true);
    }
}
