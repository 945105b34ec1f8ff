/*
 * Serves analysis parameters to callers and pushes change notifications to subscribers. Reads keep
 * only the requested identifiers the manager knows, then fetch those in one batch. Saves and
 * deletes pass the item straight to the manager. The constructor attaches to the manager's change
 * event, and each change is forwarded through a notification handler to the streams opened by
 * SubscribeToAnalysisParametersChanges. Dispose disposes that handler and detaches from the event.
 */
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.AnalysisParameters;
using ProtoBuf.Grpc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.AnalysisParameters
{
    public class AnalysisParametersService : global::ch.AlraBex.Lantaria.Communication.Service, IAnalysisParametersService
    {
		readonly IAnalysisParametersManager _analysisParametersManager;

		public string ServiceName => nameof(IAnalysisParametersService);

		/// <summary>
		/// One handler per service instance holds all subscriptions, keyed by the subscription
		/// identifiers that callers pass in.
		/// </summary>
		readonly NotificationsHandler<AnalysisParameterItemChangedNotification> _analysisParametersNotificationsHandler = new NotificationsHandler<AnalysisParameterItemChangedNotification>(nameof(AnalysisParameterItemChangedNotification));

		public AnalysisParametersService (ICoreManager coreManager)
		{
			_analysisParametersManager = coreManager.GetManager <IAnalysisParametersManager>();


            // From here until Dispose removes the handler, the manager holds a reference to this
            // service and calls it on every parameter change.
            _analysisParametersManager.AnalysisParameterItemChanged += OnAnalysisParameterItemChanged;
		}

		public GetAnalysisParametersReply GetAnalysisParameters(GetAnalysisParametersRequest request)
		{
			return ExecuteServerMethodSafely(nameof(GetAnalysisParameters), ()
				=>
			{
				if (request == null)
				{
					throw new ArgumentNullException(nameof(request));
				}

				// Count() walks Identifiers once to size the lists, and the foreach walks it
				// again. The size is only an upper bound because null and unknown identifiers are
				// skipped.
				int count = request.Identifiers.Count();
				var analysisParameterTypes = new List<AnalysisParameterType>(count);
				var nodeIds = new List<Guid>(count);
				var definitionIds = new List<Guid>(count);
				foreach (var identifier in request.Identifiers)
				{
					// Example: with three identifiers, one null and one the manager has no entity
					// for, all three lists end with one entry.
					if (identifier != null)
					{
						var entity = _analysisParametersManager.GetAnalysisParameterEntity(identifier);
						if (entity != null)
						{
							analysisParameterTypes.Add(entity.Type);
							nodeIds.Add(identifier.ConfigurationNodeId);
							definitionIds.Add(identifier.DefinitionId);
						}
					}
				}
				// The three arrays line up by index, so position i in each describes the same
				// parameter. When nothing matched, the manager is not called and an empty sequence
				// is returned.
				var analysisParameters = analysisParameterTypes.Count > 0
					? _analysisParametersManager.GetAnalysisParameters(analysisParameterTypes.ToArray(), nodeIds.ToArray(), definitionIds.ToArray())
					: Enumerable.Empty<IAnalysisParameterItem>();

				return new GetAnalysisParametersReply(analysisParameters);
			});
		}

		public void SaveAnalysisParameter (SaveAnalysisParameterRequest request)
		{
			ExecuteServerMethodSafely (nameof (SaveAnalysisParameter), () =>
			{
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }
                _analysisParametersManager.SaveAnalysisParameter(request.Item);
			});
		}

        public void DeleteAnalysisParameter(DeleteAnalysisParameterRequest request)
        {
            ExecuteServerMethodSafely(nameof(DeleteAnalysisParameter), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }
                _analysisParametersManager.DeleteAnalysisParameter(request.Item);
            });
        }

        public IAsyncEnumerable<AnalysisParameterItemChangedNotification> SubscribeToAnalysisParametersChanges(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
        {
            // The returned async stream is tied to the call context. The same subscriptions
            // identifier must later be passed to UnsubscribeFromAnalysisParametersChanges.
            return ExecuteServerMethodSafely(nameof(SubscribeToAnalysisParametersChanges), () => _analysisParametersNotificationsHandler.Subscribe(subscriptionsIdentifier, callContext));
        }

        public void UnsubscribeFromAnalysisParametersChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            ExecuteServerMethodSafely(nameof(UnsubscribeFromAnalysisParametersChanges), () => _analysisParametersNotificationsHandler.Unsubscribe(subscriptionsIdentifier));
        }

        public override void Dispose()
        {
            base.Dispose();

            _logger.Debug($"the {nameof(AnalysisParametersService)} is disposed");

            // Disposing the handler ends its subscriptions for this instance.
            _analysisParametersNotificationsHandler.Dispose();

            // Detaching stops the manager from calling OnAnalysisParameterItemChanged on this
            // service.
            _analysisParametersManager.AnalysisParameterItemChanged -= OnAnalysisParameterItemChanged;
        }

        private void OnAnalysisParameterItemChanged(object sender, EventArgs<AnalysisParameterItemChangedNotification> args)
        {
            // Raised by the manager's event. Only the payload args.Data reaches the handler,
            // inside ExecuteCallbackSafely instead of the server-method wrapper.
            ExecuteCallbackSafely(nameof(OnAnalysisParameterItemChanged), () => _analysisParametersNotificationsHandler.Notify(args.Data));
        }

        static readonly Logger _logger = LoggerProvider.GetLogger(nameof(AnalysisParametersService));
    }
}
