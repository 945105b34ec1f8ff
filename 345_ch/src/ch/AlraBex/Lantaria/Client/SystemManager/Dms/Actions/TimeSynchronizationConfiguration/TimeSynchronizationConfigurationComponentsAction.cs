/*
 * Carries out time synchronization reads and writes for one module over an XNP TCP socket. Every
 * method opens a new socket with the subclass factory and connects to the subclass end point.
 * Reading first checks firmware compatibility through the subclass. Each of the four writes first
 * requests pairing with a text naming this computer and user, then sends one
 * TimeSynchronizationConfiguration. Each call disposes its socket at the end, so no connection is
 * shared between calls.
 */
using System;
using System.Net;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.TimeSynchronizationConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Localization.Packages.Dms;
using ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.SetTimeSynchronizationConfiguration;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.RequestPairing;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Dms.Xnp.Redbox.MainService;
using ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService;

using TimeSynchronizationConfig = ch.AlraBex.Lantaria.Xnp.TimeSynchronizationConfiguration;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.TimeSynchronizationConfiguration
{
    internal abstract class TimeSynchronizationConfigurationComponentsAction : TimeSynchronizationConfigurationAction
    {
        protected abstract IPEndPoint GetEndPoint(ISystemManagerNode node);

        protected abstract IXnpMessageFactory GetMessageFactory();

        protected abstract bool IsFirmwareCompatible(IXnpSocket socket, ISystemManagerNode device, out CompatibilityResult compatibilityResult);

        protected TimeSynchronizationConfigurationComponentsAction(ISystemManagerNode[] devices)
            : base(devices)
        {
        }

        protected override TimeSynchronizationConfig GetTimeSynchronizationConfiguration(ISystemManagerNode node)
        {
            using (XnpTcpSocket socket = new XnpTcpSocket(GetMessageFactory()))
            {
                // Connect must come first, because IsFirmwareCompatible queries the device over
                // this socket.
                socket.Connect(GetEndPoint(node));
                
                // On a mismatch the read stops with ApplicationException, so nothing is read from
                // an incompatible module. The localized template receives node.Text and the
                // lowercased localized result.
                if (!IsFirmwareCompatible(socket, node, out CompatibilityResult compatibilityResult))
                    throw new ApplicationException(string.Format(ch.AlraBex.Lantaria.Localization.Packages.Dms.Firmware.ThisActionCannotBePerformedBecauseOfTheModuleFirmareCompatibility, node.Text, compatibilityResult.ToLocalizedString().ToLower()));

                // Reading needs no pairing request, unlike the setters below.
                return ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetTimeSynchronizationConfiguration.GetTimeSynchronizationConfiguration.Execute(socket);
            }
        }

        protected override void SetPtpParameters(ISystemManagerNode node, decimal domain, TimeSynchronizationTransport transport, TimeSynchronizationDelayMechanism delayMechanism, decimal offsetCompensation)
        {
            using (var socket = new XnpTcpSocket(GetMessageFactory()))
            {
                socket.Connect(GetEndPoint(node));
                // The pairing text is built from the local machine and user names, for example
                // "Computer: PC1, user: operator". On failure the returned errorMessage goes into
                // the InvalidOperationException and no configuration is sent.
                if (!RequestPairing.Execute(socket, "Computer: " + Environment.MachineName + ", user: " + Environment.UserName, out string errorMessage))
                    throw new InvalidOperationException("Cannot request pairing: " + errorMessage);
                // The four PTP values are wrapped unchanged in one PtpConfiguration.
                SetTimeSynchronizationConfiguration.Execute(socket, new TimeSynchronizationConfig(new PtpConfiguration(domain, transport, delayMechanism, offsetCompensation)));
            }
        }

        protected override void SetNtpConfiguration(ISystemManagerNode node, string ntpIpAddress)
        {
            using (var socket = new XnpTcpSocket(GetMessageFactory()))
            {
                socket.Connect(GetEndPoint(node));
                if (!RequestPairing.Execute(socket, "Computer: " + Environment.MachineName + ", user: " + Environment.UserName, out string errorMessage))
                    throw new InvalidOperationException("Cannot request pairing: " + errorMessage);
                // The given address is sent unchanged, and the second NtpConfiguration argument is
                // fixed to true.
                SetTimeSynchronizationConfiguration.Execute(socket, new TimeSynchronizationConfig(new NtpConfiguration(ntpIpAddress, true)));
            }
        }

        protected override void SetDisabled(ISystemManagerNode node)
        {
            using (var socket = new XnpTcpSocket(GetMessageFactory()))
            {
                socket.Connect(GetEndPoint(node));
                // This is the same pairing step as in SetPtpParameters, repeated because each
                // setter opens its own connection.
                if (!RequestPairing.Execute(socket, "Computer: " + Environment.MachineName + ", user: " + Environment.UserName, out string errorMessage))
                    throw new InvalidOperationException("Cannot request pairing: " + errorMessage);
                // Disabled mode carries no parameters, so only the mode is sent.
                SetTimeSynchronizationConfiguration.Execute(socket, new TimeSynchronizationConfig(TimeSynchronizationMode.Disabled));
            }
        }

        protected override void SetRedboxSynchronizationMode(ISystemManagerNode node)
        {
            using (var socket = new XnpTcpSocket(GetMessageFactory()))
            {
                socket.Connect(GetEndPoint(node));
                if (!RequestPairing.Execute(socket, "Computer: " + Environment.MachineName + ", user: " + Environment.UserName, out string errorMessage))
                    throw new InvalidOperationException("Cannot request pairing: " + errorMessage);
                // Redbox mode is sent the same way, as a mode without parameters.
                SetTimeSynchronizationConfiguration.Execute(socket, new TimeSynchronizationConfig(TimeSynchronizationMode.Redbox));
            }
        }
    }
}
