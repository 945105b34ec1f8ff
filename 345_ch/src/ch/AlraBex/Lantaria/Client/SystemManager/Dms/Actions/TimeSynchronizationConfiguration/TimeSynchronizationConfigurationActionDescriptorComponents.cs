/*
 * Supplies three time synchronization actions and their descriptors, registered under
 * "DN2SSM-Components", "Redbox" and "SPM-Components". Each descriptor turns the selection into an
 * array and builds its action. Each action picks a node type, the first responding main service
 * end point, a response factory and a device information query for the firmware check. Each also
 * sets the two flags for PTP and redbox synchronization support.
 * TimeSynchronizationConfigurationComponentsAction does the socket work with these pieces.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;

using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.TimeSynchronizationConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Dms.Xnp.Redbox.MainService;
using ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.TimeSynchronizationConfiguration
{
    internal class TimeSynchronizationConfigurationDn2ssmAction : TimeSynchronizationConfigurationComponentsAction
    {
        public TimeSynchronizationConfigurationDn2ssmAction(ISystemManagerNode[] devices)
            : base(devices)
        {
            // The Dn2ssm and Redbox actions set the same pair of flags; only the spectrum
            // measurement action sets PTP to true.
            IsPtpSynchronizationSupported = false;
            IsRedboxSynchronizationSupported = true;
        }

        protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
        {
            // The hard cast throws InvalidCastException if the node is not an XtranModuleNode.
            // The descriptor must only hand over nodes of that type.
            return ((XtranModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }

        /// <summary>
        /// This is the Xtran factory, matching the XtranGetDeviceInfo query in
        /// IsFirmwareCompatible.
        /// </summary>
        protected override IXnpMessageFactory GetMessageFactory()
        {
            return XtranMessageFactory.ResponseFactory;
        }

        protected override bool IsFirmwareCompatible(IXnpSocket socket, ISystemManagerNode device, out CompatibilityResult compatibilityResult)
        {
            // GetDeviceInformation fills compatibilityResult through its out parameter, using the
            // already connected socket. Only CompatibilityResult.Compatible yields true; any other
            // value makes the base action throw, with that value in the message.
            XtranGetDeviceInfo.Instance.GetDeviceInformation(socket, out compatibilityResult);
            return compatibilityResult == CompatibilityResult.Compatible;
        }
    }

    internal class TimeSynchronizationConfigurationDn2ssmActionDescriptor : TimeSynchronizationConfigurationActionDescriptor
    {
        public TimeSynchronizationConfigurationDn2ssmActionDescriptor()
            : base("DN2SSM-Components")
        {
        }

        protected override TimeSynchronizationConfigurationAction CreateAction(IEnumerable<ISystemManagerNode> nodes)
        {
            // ToArray takes one snapshot of the selection, so a lazy sequence is enumerated only
            // once here. An empty selection gives an empty array.
            return new TimeSynchronizationConfigurationDn2ssmAction(nodes.ToArray());
        }
    }

    internal class TimeSynchronizationConfigurationRedboxAction : TimeSynchronizationConfigurationComponentsAction
    {
        public TimeSynchronizationConfigurationRedboxAction(ISystemManagerNode[] devices)
            : base(devices)
        {
            IsPtpSynchronizationSupported = false;
            IsRedboxSynchronizationSupported = true;
        }

        protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
        {
            // Throws InvalidCastException unless the node is a XmsiModuleNode.
            return ((XmsiModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }

        protected override IXnpMessageFactory GetMessageFactory()
        {
            // Replies are decoded with the Xmsi factory, matching the Xmsi device information
            // query below.
            return XmsiMessageFactory.ResponseFactory;
        }

        protected override bool IsFirmwareCompatible(IXnpSocket socket, ISystemManagerNode device, out CompatibilityResult compatibilityResult)
        {
            // The Xmsi query decides compatibility the same way as the Xtran one: true only when
            // the result is Compatible.
            XmsiGetDeviceInfo.Instance.GetDeviceInformation(socket, out compatibilityResult);
            return compatibilityResult == CompatibilityResult.Compatible;
        }
    }

    internal class TimeSynchronizationConfigurationRedboxActionDescriptor : TimeSynchronizationConfigurationActionDescriptor
    {
        public TimeSynchronizationConfigurationRedboxActionDescriptor()
            : base("Redbox")
        {
        }

        protected override TimeSynchronizationConfigurationAction CreateAction(IEnumerable<ISystemManagerNode> nodes)
        {
            // This takes the same snapshot of the selection as the Dn2ssm descriptor.
            return new TimeSynchronizationConfigurationRedboxAction(nodes.ToArray());
        }
    }

    internal class TimeSynchronizationConfigurationSpectrumMeasurementAction : TimeSynchronizationConfigurationComponentsAction
    {
        public TimeSynchronizationConfigurationSpectrumMeasurementAction(ISystemManagerNode[] devices)
            : base(devices)
        {
            // This is the only action here that sets PTP to supported and redbox synchronization
            // to unsupported.
            IsPtpSynchronizationSupported = true;
            IsRedboxSynchronizationSupported = false;
        }

        protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
        {
            // Throws InvalidCastException unless the node is a RedboxModuleNode.
            return ((RedboxModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }

        protected override IXnpMessageFactory GetMessageFactory()
        {
            // This is the fully qualified name of the same Xmsi factory that the redbox action
            // uses.
            return ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService.XmsiMessageFactory.ResponseFactory;
        }

        protected override bool IsFirmwareCompatible(IXnpSocket socket, ISystemManagerNode device, out CompatibilityResult compatibilityResult)
        {
            // Compatibility is read with the Redbox device information query, which matches the
            // RedboxModuleNode cast in GetEndPoint.
            RedboxGetDeviceInfo.Instance.GetDeviceInformation(socket, out compatibilityResult);
            return compatibilityResult == CompatibilityResult.Compatible;
        }
    }

    internal class TimeSynchronizationConfigurationSpectrumMeasurementActionDescriptor : TimeSynchronizationConfigurationActionDescriptor
    {
        public TimeSynchronizationConfigurationSpectrumMeasurementActionDescriptor()
            : base("SPM-Components")
        {
        }

        protected override TimeSynchronizationConfigurationAction CreateAction(IEnumerable<ISystemManagerNode> nodes)
        {
            // Each call builds a new action from a fresh array of the selected nodes.
            return new TimeSynchronizationConfigurationSpectrumMeasurementAction(nodes.ToArray());
        }
    }

}
