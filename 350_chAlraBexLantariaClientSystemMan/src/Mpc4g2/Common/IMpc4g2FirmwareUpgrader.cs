/*
 * Declares the steps of a firmware upgrade for a group of device nodes: the chosen firmware with
 * its folder and file filter, type and version compatibility checks, then reading versions,
 * connecting, pairing, upgrading and waiting for devices to come back. Each check returns a bool
 * and gives an error message through an out parameter. Each Try step lists the modules that failed
 * through out parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Firmware;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common
{
    internal interface IMpc4g2FirmwareUpgrader
    {
        Mpc4g2DeviceFirmware Firmware { get; set; }

        string FirmwareFolder { get; }

        string FirmwareFileFilter { get; }

        bool IsModuleTypeCompatibleWithFirmware(out string errorMessage);

        bool IsModuleVersionCompatibleWithFirmware(XnpDeviceVersions deviceVersions, out string errorMessage);

        bool TryGetFirmwareVersions(out IEnumerable<Tuple<IMpc4g2DeviceNode, XnpDeviceVersions>> deviceVersions, out IEnumerable<IMpc4g2DeviceNode> modulesWhereGettingFirmwareVersionFailed);

        bool TryConnectToModules(out IEnumerable<IMpc4g2DeviceNode> modulesWhereConnectionFailed);

        bool TryPairToModules(out IEnumerable<IMpc4g2DeviceNode> modulesWherePairingFailed, out IEnumerable<Tuple<IMpc4g2DeviceNode, string>> alreadyPairedModules);

        bool TryUpgradeModules(out IEnumerable<Tuple<IMpc4g2DeviceNode, string>> modulesWhereUpgradingFirmwareFailedAndErrorIfKnown);

        /// <summary>
        /// Takes a cancellation token and reports two lists: module names where an unknown error
        /// occurred, and upgraded modules with their versions.
        /// </summary>
        void WaitOnDevicesReconnection(CancellationToken cancellationToken, out IEnumerable<string> modulesNameWhereUnknownErrorOccured, out IEnumerable<Tuple<string, XnpDeviceVersions>> modulesUpgraded);
    }
}
