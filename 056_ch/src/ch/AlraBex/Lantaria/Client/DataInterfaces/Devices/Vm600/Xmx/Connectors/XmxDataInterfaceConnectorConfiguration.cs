/*
 * Provides the abstract base shared by manual and discovered Xmx connector configurations under
 * Vm600. It reports the generic Xmx device node type, which the XMV subclasses override. Its
 * persisted definition carries no properties and chains to the Vm600 connector definition.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors;

public abstract class XmxDataInterfaceConnectorConfiguration : Vm600DataInterfaceConnectorConfiguration
{
    #region "Constructors and Destructor"
    protected XmxDataInterfaceConnectorConfiguration(NetworkDeviceIdentifier networkDeviceIdentifier) : base(networkDeviceIdentifier)
    {
    }

    protected XmxDataInterfaceConnectorConfiguration()
    {
    }
    #endregion

    #region Properties
    /// <summary>
    /// The XMV manual and discovered subclasses replace this with XmvDevice.
    /// </summary>
    public override ConfigurationNodeType SupportedConfigurationNodeType
        => XmxConfigurationNodeTypeProvider.XmxDevice;

    public override IElementDefinition ElementDefinition { get => PersistanceDefinition; }

    #endregion
    #region Variables
    /// <summary>
    /// This name is the first old type name the 1.0 to 1.1 upgrade rewrites to the manual connector
    /// definition.
    /// </summary>
    public static readonly PersistedElementDefinition<XmxDataInterfaceConnectorConfiguration> PersistanceDefinition = new(
       "Xmx_DataInterfaceConnector",
        new IPropertyDefinition<XmxDataInterfaceConnectorConfiguration>[]
        { },
       Vm600DataInterfaceConnectorConfiguration.PersistanceDefinition        
        );
    #endregion
}
