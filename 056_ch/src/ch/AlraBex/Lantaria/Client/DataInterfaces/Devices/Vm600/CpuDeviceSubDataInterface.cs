using System;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Cpu;
using ch.AlraBex.Lantaria.Vm600.Driver.Cpu;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600
{
    /// <summary>
    /// Valid sub-device interface for CPUs.
    /// </summary>
    internal class CpuDeviceSubDataInterface : Vm600DeviceSubDataInterface
    {

        #region public override string Name

        public sealed override string Name => Resources.Vm600Device_Name;

        #endregion public override string Name        

        internal CpuDeviceSubDataInterface(Common.Configuration.DataInterfaces.Devices.IConnectorConfiguration connectorConfiguration)
            : base(connectorConfiguration)
        {
        }

        #region Connection management

        #region public T Execute<T>(Func<IXnpSocket, T> function)

        /// <summary>
        /// Routes one socket operation to the device by whichever identity the connector carries.
        /// </summary>
        public T Execute<T>(Func<Xnp.IXnpSocket, T?> function,
                            CancellationToken cancellationToken = default)
        {
            // Pattern matching picks the first case that fits, so a connector that implements both
            // interfaces is treated as manual.
            switch (ConnectorConfiguration)
            {
                case Client.DataInterfaces.Devices.IManualDataInterfaceConnectorConfiguration dataInterfaceConnectorConfigurationManual:
                    {
                        return CpuDeviceDriver.Execute(function,
                                                                this.HostNameOrIpAddress,
                                                                cancellationToken);
                    }
                case Client.DataInterfaces.Devices.IDiscoveredDataInterfaceConnectorConfiguration dataInterfaceConnectorConfigurationDiscovered:
                    {
                        // A live discovered node is used directly when present; otherwise, for
                        // example after loading a saved configuration, only the persisted
                        // identifier is available.
                        if (this.NetworkNode != null)
                        {
                            return CpuDeviceDriver.Execute(function,
                                                           this.NetworkNode,
                                                           cancellationToken);
                        }
                        else
                        {
                            return CpuDeviceDriver.Execute(function,
                                                           this.NetworkNodeIdentifier,
                                                           cancellationToken);
                        }
                    }
                default:
                    // Any connector type other than manual or discovered is rejected here.
                    throw new NotSupportedException(Resources.UnsupportedConfigurationNodeType);
            }
        }

        #endregion public T Execute<T>(Func<IXnpSocket, T> function)

        #endregion Connection management

        /// <summary>
        /// Gets the CompatibilityResult
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override CompatibilityResult GetCompatibilityResult(CancellationToken cancellationToken)
        {
            return Execute(CpuDeviceDriver.GetCompatibilityResult,
                           cancellationToken);
        }

        #region public override DeviceSplitConfigurationInfo GetSplitConfigurations()

        /// <summary>
        /// Gets the split configurations that are stored on the device.
        /// </summary>
        /// <returns>The configurations for AC, protection</returns>
        public override DeviceSplitConfigurationInfo GetSplitConfigurations(bool getProtectionConfigurationOnly,
                                                                                     CancellationToken cancellationToken)
        {
            // The case order matches Execute: manual first, then a discovered connector with a
            // live node, then one with only an identifier.
            string? data;
            switch (ConnectorConfiguration)
            {
                case IManualDataInterfaceConnectorConfiguration dataInterfaceConnectorConfigurationManual:
                {
                    data = CpuDeviceDriver.ReadStringConfiguration(this.HostNameOrIpAddress,
                                                                            cancellationToken);
                    break;
                }
                // The when guard must come before the unguarded discovered case, or that case
                // would catch every discovered connector.
                case IDiscoveredDataInterfaceConnectorConfiguration dataInterfaceConnectorConfigurationDiscovered when
                        this.NetworkNode != null:
                {
                    data = CpuDeviceDriver.ReadStringConfiguration(this.NetworkNode,
                                                                            cancellationToken);
                    break;
                }
                case IDiscoveredDataInterfaceConnectorConfiguration dataInterfaceConnectorConfigurationDiscovered:
                {
                    data = CpuDeviceDriver.ReadStringConfiguration(this.NetworkNodeIdentifier,
                                                                            cancellationToken);
                    break;
                }
                default:
                    throw new NotSupportedException(Resources.UnsupportedConfigurationNodeType);
            }


            // Only the middle slot is filled with the CPU's stored configuration; the other two
            // are always null for this device.
            return new DeviceSplitConfigurationInfo(null,
                                                                    data,
                                                                    null);
        }

        #endregion public override DeviceSplitConfigurationInfo GetSplitConfigurations()

        #region public override DeviceStatus GetDeviceStatus()

        /// <summary>
        /// Returns the device status.
        /// </summary>
        /// <returns>Current device status.</returns>
        public override DeviceStatus GetDeviceStatus(CancellationToken cancellationToken)
        {
            // Fixed values: -1 for both configuration ids, and protection is always reported as
            // equal, so no device call is made.
            return new DeviceStatus
                   {
                           ConfigId = -1,
                           CmConfigId = -1,
                           ProtectionConfigurationStatus = Mpc4g2ConfigurationStatus.Equal
                   };
        }

        #endregion public override DeviceStatus GetDeviceStatus()

        #region public override void SendCommand(ICommandItem commandItem)

        /// <summary>
        /// Command execution is not supported for this device.
        /// </summary>
        /// <param name="commandItem">Command information</param>
        public override void SendCommand(ICommandItem commandItem)
        {
            throw new NotSupportedException(
                "The command execution needs to be adapted with a modification of this method and the ICommandItem-interface and corresponding ViewModel for the CPU");
        }

        public static IEnumerable<CommandDefinition> GetManagedCommands()
        {
            // Empty, to match SendCommand, which supports no command.
            return [];
        }

        #endregion public override void SendCommand(ICommandItem commandItem)

        #region public override int GetDeviceSerializationVersionForReadback()

        /// <summary>
        /// Gets the device's serialization version for readback
        /// </summary>
        /// <returns></returns>
        public override int GetDeviceSerializationVersionForReadback()
        {
            // Fixed at 1 for every CPU readback.
            return 1;
        }

        #endregion

        #region public override int GetMinimumSchemaVersionForReadback()

        /// <summary>
        /// Gets the device's minimum schema version for readback
        /// </summary>
        /// <returns></returns>
        public override int GetMinimumSchemaVersionForReadback()
        {
            // -1 is returned as the minimum schema version for readback.
            return -1;
        }

        #endregion

        #region protected override IDeviceDriver CreateDeviceDriver(IDevice device, IDriverConnectionConfiguration driverConnectionConfiguration)

        protected override Common.Driver.IDeviceDriver CreateDeviceDriver(IDevice device, IDriverConnectionConfiguration driverConnectionConfiguration)
        {
            // All three identities are passed as they stand, so the driver receives NetworkNode,
            // NetworkNodeIdentifier and HostNameOrIpAddress even when some of them are null.
            return new CpuDeviceDriver(device, 
                                     this.NetworkNode,
                                     this.NetworkNodeIdentifier,
                                     this.HostNameOrIpAddress,
                                     ConfigurationReadStatus);
        }

        #endregion

    }

}
