/*
 * Builds one shared, read-only component identifier, set up once when the class is first used,
 * from a fixed GUID and the Gateway provider.
 */
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Gateway.Csv.Properties;
using System;

namespace ch.AlraBex.Lantaria.Server.Gateway.Csv
{
    internal static class ResourcesProvider
    {
        #region Fields

        /// <summary>
        /// The display name is read from the resources once and kept.
        /// </summary>
        public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(new Guid("5B18296C-C527-4B55-AF90-ED1E72494548"), ComponentIdentifierProvider.Gateway,
            Properties.Resources.Component_Name, true);

        #endregion Fields
    }
}
