/*
 * Maps Xmv and Xmvs network node providers, network nodes and devices to the shared descriptors in
 * XmxDeviceTypes. The node-based IsApplicable checks first match the concrete provider or node
 * type and then also require a main network service that reports compatibility with software
 * generation 2. The GetDeviceTypeInformation overloads handle only the Xmv and Xmvs cases and
 * throw NotSupportedException for anything else, so callers have to check IsApplicable first. A
 * single shared instance is exposed through Instance.
 */
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using System;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx
{
    public class XmxDeviceTypeInformationProvider : IDeviceTypeInformationProvider
    {
        #region Static
        public static XmxDeviceTypeInformationProvider Instance = new XmxDeviceTypeInformationProvider();

        #endregion // Static

        #region IDeviceTypeInformationProvider Members

        public int Priority
        {
            // The provider reports a fixed priority of 2048.
            get { return 2048; }
        }

        /// <summary>
        /// The provider's type only picks out Xmv or Xmvs; whether the node qualifies still depends
        /// on the software-generation check.
        /// </summary>
        public bool IsApplicable(INetworkNodeProvider<INetworkNode> networkNodeProvider, INetworkNode networkNode)
        {
            var isApplicable = networkNodeProvider is XmvDeviceNetworkNodeProvider || networkNodeProvider is XmvsDeviceNetworkNodeProvider;
            return isApplicable && IsCompatibleWithSoftwareGeneration2(networkNode);
        }

        public bool IsApplicable(INetworkNode networkNode)
        {
            var isApplicable = networkNode is XmvDeviceNetworkNode || networkNode is XmvsDeviceNetworkNode;
            return isApplicable && IsCompatibleWithSoftwareGeneration2(networkNode);
        }

        /// <summary>
        /// Matches any XmxDevice, with no software-generation check.
        /// </summary>
        public bool IsApplicable(IDevice device)
        {
            return device is XmxDevice;
        }

        [SuppressMessage("ReSharper", "SwitchStatementHandlesSomeKnownEnumValuesWithDefault")]
        public DeviceTypeInformation GetDeviceTypeInformation(INetworkNodeProvider<INetworkNode> networkNodeProvider)
        {
            // Pattern matching on the concrete provider type; an Xmc provider or any other type
            // goes to the default branch and throws.
            switch (networkNodeProvider)
            {
                case XmvDeviceNetworkNodeProvider _:
                {
                    return XmxDeviceTypes.XmvType;
                }

                case XmvsDeviceNetworkNodeProvider _:
                {
                    return XmxDeviceTypes.XmvsType;
                }

                default:
                {
                    throw new NotSupportedException($"Unsupported type {networkNodeProvider.GetType().Name}");
                }
            }
        }

        [SuppressMessage("ReSharper", "SwitchStatementHandlesSomeKnownEnumValuesWithDefault")]
        public DeviceTypeInformation GetDeviceTypeInformation(INetworkNode networkNode)
        {
            // Same mapping as the provider overload, keyed on the concrete node type; any other
            // node type throws.
            switch (networkNode)
            {
                case XmvDeviceNetworkNode _:
                {
                    return XmxDeviceTypes.XmvType;
                }

                case XmvsDeviceNetworkNode _:
                {
                    return XmxDeviceTypes.XmvsType;
                }

                default:
                {
                    throw new NotSupportedException($"Unsupported type {networkNode.GetType().Name}");
                }
            }
        }

        [SuppressMessage("ReSharper", "SwitchStatementHandlesSomeKnownEnumValuesWithDefault")]
        public DeviceTypeInformation GetDeviceTypeInformation(IDevice device, Guid networkNodeIdentifier)
        {
            switch (device)
            {
                case XmvDevice _:
                {
                    return XmxDeviceTypes.XmvType;
                }

                case XmvsDevice _:
                {
                    return XmxDeviceTypes.XmvsType;
                }

                default:
                {
                    throw new NotSupportedException($"Unsupported type {device.GetType().Name}");
                }
            }
        }

        #endregion

        /// <summary>
        /// Flattens the network services of all the node's services and takes the first
        /// IMainNetworkService it finds. If there is none, the null-conditional gives null, which
        /// '?? false' turns into false. The result is true only when the node is an
        /// XmxDeviceNetworkNode and that service reports compatibility with software generation 2.
        /// NetworkNodeServices must not be null, or the LINQ call throws.
        /// </summary>
        private static bool IsCompatibleWithSoftwareGeneration2(INetworkNode networkNode)
        {
            var mainNetworkService = networkNode.NetworkNodeServices.SelectMany(x => x.NetworkServices).OfType<IMainNetworkService>().FirstOrDefault();

            return networkNode is XmxDeviceNetworkNode && (mainNetworkService?.IsCompatibleWithSoftwareGeneration2 ?? false);
        }
    }
}
