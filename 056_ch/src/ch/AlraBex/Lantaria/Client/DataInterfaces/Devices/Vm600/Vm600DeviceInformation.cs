using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;

using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600;

/// <summary>
/// Holds one configuration read back from a VM600 card, together with the ids and minimum schema
/// used to check whether it can be accepted.
/// </summary>
public sealed class Vm600DeviceInformation : IDeviceInformation<Vm600ConnectableCard>
{
    /// <summary>
    /// Only the two strings inside the split configuration are kept, so a null configuration throws
    /// here.
    /// </summary>
    public Vm600DeviceInformation(Vm600DeviceSubDataInterface source, string name, DeviceSplitConfigurationInfo configuration, int protectionConfigurationId, int monitoringConfigurationId, int minExpectedSchema)
    {
        DeviceSubDataInterface = source;
        Name = name;
        DeviceConfiguration = configuration.DeviceConfiguration;
        CymeDorConfiguration = configuration.CymedorConfiguration;
        ProtectionConfigurationId = protectionConfigurationId;
        MonitoringConfigurationId = monitoringConfigurationId;
        MinExpectedSchema = minExpectedSchema;
    }

    public string Name { get; }

    public string DeviceConfiguration { get; }

    public string CymeDorConfiguration { get; }

    public object Source => DeviceSubDataInterface;

    public Vm600DeviceSubDataInterface DeviceSubDataInterface { get; }

    /// <summary>
    /// Gets or sets CymeDor DeviceConfiguration for platform from MPC V2
    /// </summary>
    public XDocument CymeDorDeviceConfiguration { get; private set; }

    /// <summary>
    /// Gets the read device.
    /// </summary>
    /// <value>The read device.</value>
    public Vm600ConnectableCard ReadDevice { get; set; }

    /// <summary>
    /// Gets the read system.
    /// </summary>
    /// <value>The read system.</value>
    public Vm600Rack ReadSystem { get; internal set; }

    /// <summary>
    /// Gets or sets the activation date time.
    /// </summary>
    /// <value>The activation date time.</value>
    public DateTime ActivationDateTime { get; internal set; }

    /// <summary>
    /// Gets or sets the device slot number.
    /// </summary>
    /// <value>The device slot number.</value>
    public int DeviceSlotNumber { get; internal set; }

    public int DeviceSerializationVersion { get; internal set; }

    public int MinExpectedSchema { get; }

    public int ProtectionConfigurationId { get; }

    public int MonitoringConfigurationId { get; }

    /// <summary>
    /// Gets or sets the device sensor chains.
    /// </summary>
    /// <value>The device sensor chains.</value>
    public ICollection<ISensorChain> SensorChains { get; internal set; }

    /// <summary>
    /// Parses the read-back configuration. Returns false with configTooOld set when the card's
    /// configuration predates what this client accepts. Returns false with configTooOld cleared on
    /// any other failure, including bad XML or a null CymeDor string.
    /// </summary>
    internal bool TryExtractConfiguration(out bool configTooOld)
    {
        try
        {
            // A missing device configuration skips the age checks, but the CymeDor
            // configuration is still required below.
            if (DeviceConfiguration is not null)
            {
                using (var deviceConfigStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(DeviceConfiguration)))
                {
                    var deviceConfigDocument = XDocument.Load(deviceConfigStream);
                    // The age attributes are read from the first child element of the first
                    // top-level node. A leading comment or processing instruction makes this null,
                    // and the checks are then skipped.
                    var deviceConfigurationElement = deviceConfigDocument.FirstNode as XElement;
                    var rack = deviceConfigDocument.Root;
                    if (rack is not null)
                    {
                        var deviceConfigElement = deviceConfigurationElement?.FirstNode as XElement;
                        if (deviceConfigElement is not null)
                        {
                            var deviceSubTypeAttribute = deviceConfigElement.Attribute(DeviceSubType);
                            // A DeviceSubType that is not an integer is treated as an older format
                            // rather than as corrupt input.
                            if (deviceSubTypeAttribute is not null && !int.TryParse(deviceSubTypeAttribute.Value, out _))
                            {
                                configTooOld = true;
                                return false;
                            }

                            var schemaVersionAttribute = deviceConfigElement.Attribute(SchemaVersion);
                            // A missing SchemaVersion passes the check. A non-numeric one throws
                            // and lands in the catch, so it is reported as a failure rather than
                            // as too old. For example, with MinExpectedSchema 5, a value of 4 is
                            // rejected as too old and 5 is accepted.
                            if (schemaVersionAttribute is not null && int.Parse(schemaVersionAttribute.Value) < MinExpectedSchema)
                            {
                                configTooOld = true;
                                return false;
                            }
                        }
                    }
                }   
            }

            using (var cymeDorConfigStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(CymeDorConfiguration)))
            {
                var cymeDorDocument = XDocument.Load(cymeDorConfigStream);
                // CymeDorDeviceConfiguration is only assigned on this path, so it stays unset
                // whenever this method returns false earlier.
                CymeDorDeviceConfiguration = Mpc4g2SerializationHelper.ExtractCymeDorConfiguration(cymeDorDocument);
            }

            configTooOld = false;
            return true;
        }
        catch
        {
            configTooOld = false;
            return false;
        }
    }
}
