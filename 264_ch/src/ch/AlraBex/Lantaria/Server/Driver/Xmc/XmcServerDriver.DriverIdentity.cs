using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Driver.Xmc;
using ch.AlraBex.Lantaria.Server.Driver.Xmc.Properties;

namespace ch.AlraBex.Lantaria.Server.Driver.Xmc
{
    /// <summary>
    /// Represents a server driver for the Xm.n server.
    /// </summary>
    public partial class XmcServerDriver
    {
        #region IDriver

        /// <summary>
        /// Gets the component identifier.
        /// </summary>
        /// <value>
        /// The component id.
        /// </value>
        public override ComponentIdentifier ComponentId => XmcServerDriverComponentId.ComponentId;

        /// <summary>
        /// Gets the package identifier.
        /// </summary>
        public override PackageIdentifier Package => XmcGlobalProvider.PackageId;

        /// <summary>
        /// Created once per driver instance. Every device driver this driver creates is given this
        /// same value, so they share one pairing identity until the driver is recreated.
        /// </summary>
        private readonly Guid _pairingIdentifier = Guid.NewGuid();

        protected override bool SupportPreLoggingRequest { get; } = true;

        /// <summary>
        /// Gets the identifier of this data handler.
        /// </summary>
        public override DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(new Guid("c7b83b86-f30a-4475-8af9-593c59e084c3"));

        /// <summary>
        /// Represents the list of component this one is depending on to run.
        /// </summary>
        public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } =
            new ComponentIdentifier[]
            {
                ch.AlraBex.Lantaria.Server.Common.ComponentIdentifierProvider.ConfigurationManager,
                ch.AlraBex.Lantaria.Server.Common.ComponentIdentifierProvider.ServerConfigurationManager
            };
        /// <summary>
        /// Gets the name to display for this driver
        /// </summary>
        /// <value>
        /// The name to display for this driver.
        /// </value>
        public override string Name { get; } = Resource.Component_DisplayName;

        #endregion
    }
}
