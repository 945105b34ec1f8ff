/*
 * Binds the clear-configuration steps to XTran cards. Replies are read with the Xtran response
 * factory, and each node is reached at the first responding endpoint of its main service. The null
 * check runs only after the base constructor has stored the sequence.
 */
using System;
using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.ClearConfiguration
{
    internal class XTranClearConfigurationNodeAction : ClearConfigurationNodeAction
    {
        protected override Xnp.IXnpMessageFactory XnpMessageFactory => XtranMessageFactory.ResponseFactory;

        public XTranClearConfigurationNodeAction(IEnumerable<XtranModuleNode> deviceNodes) : base(deviceNodes)
        {
            if (deviceNodes == null)
            {
                throw new ArgumentNullException(nameof(deviceNodes));
            }
        }

        protected override IPEndPoint GetEndPoint(ISystemManagerNode node) =>
            ((XtranModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
    }
}
