/*
 * Describes a Modbus connection over a TCP network as a configuration node holding a host name or
 * address and a port. Both values go through the base node's GetValue and SetValue under string
 * keys, and PersistanceDefinition maps the same names for storage. Copying, validation and
 * defaults are hooks that the ConfigurationNode base calls.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Modbus;

/// <summary>
///     ModbusConnectionInfo for TCP using a socket connection
/// </summary>
public class NetworkModbusConnectionInfo : ConfigurationNode
{
    #region fields

    /// <summary>
    /// Extends ConfigurationNode.PersistanceDefinition with the two properties, and rebuilds
    /// instances through the Guid constructor. The property names here must match the keys used by
    /// the accessors below.
    /// </summary>
    public static readonly PersistedElementDefinition<NetworkModbusConnectionInfo> PersistanceDefinition =
        new PersistedElementDefinition<NetworkModbusConnectionInfo>(
            "NetworkModbusConnectionInfo",
            new IPropertyDefinition<NetworkModbusConnectionInfo>[]
            {
                new ObjectDefinition<NetworkModbusConnectionInfo, string>("HostNameOrAddress",
                    i => i.HostNameOrAddress,
                    (i, v) => i.HostNameOrAddress = v,
                    true),
                new ObjectDefinition<NetworkModbusConnectionInfo, int>("Port",
                    i => i.Port,
                    (i, v) => i.Port = v,
                    true)
            },
            id => new NetworkModbusConnectionInfo(id),
            ConfigurationNode.PersistanceDefinition,
            null);

    #endregion

    #region properties

    /// <summary>
    ///     Gets the type of the node.
    /// </summary>
    protected override ConfigurationNodeType NodeType =>
        ModbusConfigurationNodeTypeProvider.NetworkModbusConnectionInfo;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public string HostNameOrAddress
    {
        // The key must match the "HostNameOrAddress" entry in PersistanceDefinition; renaming one
        // without the other splits persisted and live values.
        get => GetValue<string>("HostNameOrAddress");
        set => SetValue(value, "HostNameOrAddress");
    }

    public int Port
    {
        get => GetValue<int>("Port");
        set => SetValue(value, "Port");
    }

    #endregion

    #region constructors

    /// <summary>
    /// Both constructors run Initialize, so every instance starts with Port 502 until a setter or
    /// the persisted Port value replaces it.
    /// </summary>
    public NetworkModbusConnectionInfo()
    {
        Initialize();
    }

    public NetworkModbusConnectionInfo(Guid id) : base(id)
    {
        Initialize();
    }

    #endregion

    #region ConfigurationNode overrides

    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
        // Base fields are copied first. Port and host are copied only when the source is also a
        // NetworkModbusConnectionInfo; otherwise only base data is taken.
        base.CopyFrom(sourceNode, cloneManager);
        if (sourceNode is NetworkModbusConnectionInfo info)
        {
            Port = info.Port;
            HostNameOrAddress = info.HostNameOrAddress;
        }
    }

    /// <summary>
    /// Left empty because this node has no child configuration nodes.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
    }

    /// <summary>
    /// The host name is checked twice, once against the empty string and once against null, and
    /// both checks report HostNameEmpty under the key "NoHostName". Port is checked against 0 to
    /// ushort.MaxValue (65535), so a value such as 70000 gives PortOutOfRange.
    /// </summary>
    protected override void ValidateNode(ValidationResultCollection results)
    {
        base.ValidateNode(results);

        // HostNameOrAddress
        this.ValidateProperty(s => s.HostNameOrAddress,
            ValidationResultLevel.ActivationError,
            ModbusValidationResultMessageProvider.HostNameEmpty,
            "NoHostName",
            new ComparisonValidator<NetworkModbusConnectionInfo, string>(ComparisonOperator.NotEqual, string.Empty),
            results);

        // HostNameOrAddress
        this.ValidateProperty(s => s.HostNameOrAddress,
            ValidationResultLevel.ActivationError,
            ModbusValidationResultMessageProvider.HostNameEmpty,
            "NoHostName",
            new NotNullValidator<NetworkModbusConnectionInfo, string>(),
            results);

        // Port
        this.ValidateProperty(s => s.Port,
            ValidationResultLevel.ActivationError,
            ModbusValidationResultMessageProvider.PortOutOfRange,
            "PortOutOfRange",
            new RangeValidator<NetworkModbusConnectionInfo, int>(0, false, ushort.MaxValue, false),
            results);
    }

    #endregion

    #region private methods

    /// <summary>
    ///     Initializes the default values.
    /// </summary>
    private void Initialize()
    {
        // Sets the default port. This goes through SetValue like any later assignment.
        Port = 502;
    }

    #endregion
}
