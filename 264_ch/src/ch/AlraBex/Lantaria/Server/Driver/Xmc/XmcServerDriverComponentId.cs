namespace ch.AlraBex.Lantaria.Server.Driver.Xmc
{
    using System;
    using ch.AlraBex.Lantaria.Server.Driver.Xmc.Properties;

    /// <summary>
    /// This class is used to identify the component and not use Magic GUID/LogicalName.
    /// </summary>
    internal static class XmcServerDriverComponentId
    {
        /// <summary>
        /// The Magic GUID this Xm.n server driver
        /// </summary>
        public static readonly ComponentIdentifier ComponentId =
            new ComponentIdentifier(new Guid("4e60078d-c14f-4f52-84fc-d1530a8c0e87"), ch.AlraBex.Lantaria.Server.Common.ComponentIdentifierProvider.Driver, Resource.Component_Name, true);
    }
}
