/*
 * Defines the abstract configuration base for Mpc4g2 connectors on the Vm600 device family. It
 * reports the Mpc4g2 device node type and exposes a persisted element definition. That definition
 * adds no properties of its own and builds on the Vm600 connector definition.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2;

public abstract class Mpc4g2DataInterfaceConnectorConfiguration : Vm600DataInterfaceConnectorConfiguration
{
    #region "Constructors and Destructor"
    /// <summary>
    /// Forwards the network device identifier to the Vm600 base unchanged.
    /// </summary>
    protected Mpc4g2DataInterfaceConnectorConfiguration(NetworkDeviceIdentifier networkDeviceIdentifier) : base(networkDeviceIdentifier)
    {
    }

    protected Mpc4g2DataInterfaceConnectorConfiguration()
    {
    }
    #endregion

    #region Properties
    public override ConfigurationNodeType SupportedConfigurationNodeType
        => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2Device;

    public override IElementDefinition ElementDefinition { get => PersistanceDefinition; }

    #endregion
    #region Variables
    /// <summary>
    /// The property list is empty, so all persisted state comes from the Vm600 parent definition.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2DataInterfaceConnectorConfiguration> PersistanceDefinition = new(
       "Mpc4g2DataInterfaceConnectorConfiguration",
        new IPropertyDefinition<Mpc4g2DataInterfaceConnectorConfiguration>[]
        { },
       Vm600DataInterfaceConnectorConfiguration.PersistanceDefinition        
        );
    #endregion
}
