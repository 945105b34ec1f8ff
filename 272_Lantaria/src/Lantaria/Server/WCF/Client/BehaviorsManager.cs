namespace Lantaria.Server.WCF.Client
{
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.ServiceModel.Dispatcher;

    /// <summary>
    /// Adds the error-handling inspector to an endpoint at most once, as far as the check below can
    /// see.
    /// </summary>
    public static class BehaviorsManager
    {
        public static void InjectErrorHandling(ServiceEndpoint endpoint)
        {
            // The stack is filled only once ApplyClientBehavior has run; before that an existing
            // behavior is taken as already present and nothing is added.
            EndpointBehavior existing = endpoint.Behaviors.Find<EndpointBehavior>();
            if (existing != null)
            {
                if (existing.MessageInspectorStack == null)
                    return;
                foreach (IClientMessageInspector inspection in existing.MessageInspectorStack)
                {
                    if (inspection is InspectorBehavior)
                        return;
                }
            }

            endpoint.Behaviors.Add(new EndpointBehavior(new InspectorBehavior()));
        }
    }
}
