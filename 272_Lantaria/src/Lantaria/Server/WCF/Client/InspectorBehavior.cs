/*
 * Client message inspector that leaves requests and replies unchanged; BeforeSendRequest returns
 * null, so AfterReceiveReply always gets a null correlation state from it.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Text;
using Lantaria.Logging;

namespace Lantaria.Server.WCF.Client
{
    public class InspectorBehavior : BaseDisposable, IClientMessageInspector
    {
        public StringBuilder Xml { get; private set; }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }
    }

    internal struct IntPair
    {
        /// <summary>
        /// Plain pair of integers with no behavior of its own.
        /// </summary>
        public int First;
        public int Second;
    }
}
