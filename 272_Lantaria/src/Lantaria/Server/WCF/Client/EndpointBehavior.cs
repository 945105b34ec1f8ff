/*
 * Endpoint behavior that adds one client message inspector to a channel's runtime when WCF applies
 * client behaviors. It keeps a reference to the runtime's inspector collection, so callers can
 * check what that collection already holds. Only ApplyClientBehavior does work; the other
 * interface methods do nothing.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Lantaria.Server.WCF.Client
{
    public class EndpointBehavior : IEndpointBehavior
    {
        #region Constructors

        public EndpointBehavior(IClientMessageInspector inspector)
        {
            _Inspector = inspector;
        }

        #endregion


        #region Fields

        private readonly IClientMessageInspector _Inspector;

        #endregion


        #region Properties

        public IClientMessageInspector MessageInspector
        {
            get { return _Inspector; }
        }

        /// <summary>
        /// Null until ApplyClientBehavior runs; after that it is the runtime's own collection
        /// rather than a copy, so later additions show through it.
        /// </summary>
        public SynchronizedCollection<IClientMessageInspector> MessageInspectorStack { get; private set; }

        #endregion


        #region Methods

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {

        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            MessageInspectorStack = clientRuntime.MessageInspectors;
            // Appended after any inspectors the runtime already holds.
            clientRuntime.MessageInspectors.Add(_Inspector);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {

        }

        public void Validate(ServiceEndpoint endpoint)
        {

        }

        #endregion
    }
}
