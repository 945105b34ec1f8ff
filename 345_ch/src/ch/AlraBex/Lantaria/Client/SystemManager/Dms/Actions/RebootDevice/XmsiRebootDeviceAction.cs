/*
 * Supplies the Xmsi response factory and each node's first responding main-service endpoint, so
 * the reboot steps work with Xmsi cards. The constructor rejects a null sequence after the base
 * has stored it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.RebootDevice
{
    internal class XmsiRebootDeviceAction : RebootDeviceAction
    {
        protected override Xnp.IXnpMessageFactory XnpMessageFactory => XmsiMessageFactory.ResponseFactory;

        public XmsiRebootDeviceAction(IEnumerable<XmsiModuleNode> deviceNodes) : base(deviceNodes)
        {
            if (deviceNodes == null)
            {
                throw new ArgumentNullException(nameof(deviceNodes));
            }
        }

        protected override IPEndPoint GetEndPoint(ISystemManagerNode node) =>
            ((XmsiModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
    }
}
