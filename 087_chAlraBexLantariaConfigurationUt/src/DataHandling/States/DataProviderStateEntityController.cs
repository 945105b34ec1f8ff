/*
 * Provider-side controller for a state entity that keeps the union of the notification types
 * required by its used consumers. Registering or unregistering a consumer, HandleIsUsedChanged and
 * a consumer's RequiredNotificationTypesChanged all rebuild the union. When the union changes,
 * RequiredNotificationTypesChanged is raised, and on the consumer-event path HandlePropertyChanged
 * is also called. SetDefaultPropertiesValuesToSourceControllers copies the current union into the
 * properties args.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States {
    public class DataProviderStateEntityController : DataProviderEntityController<IDataConsumerStateEntityController>, IDataProviderStateEntityController {
        private IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaItemNotificationType> _requiredNotificationTypes;

        public event ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IStateEntityController, ch.AlraBex.Lantaria.EventArgs<System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaItemNotificationType>>> RequiredNotificationTypesChanged;

        /// <summary>
        /// Gets the encapsulated state entity.
        /// </summary>
        public ILantariaStateEntity Entity { get; }

        /// <summary>
        /// Gets the entity identifier.
        /// </summary>
        public ILantariaStateEntityIdentifier EntityIdentifier => Entity.Identifier;

        /// <summary>
        /// Gets or sets the type of notifications the controller need to work properly.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaItemNotificationType> RequiredNotificationTypes {
            get => _requiredNotificationTypes;
            // The field changes only through UpdateRequiredNotificationTypes; assigning the
            // property throws.
            set => throw new System.NotSupportedException(); // set by consumer
        }

        public DataProviderStateEntityController(ILantariaStateEntity stateEntity, IDataProvider dataProvider, IEnumerable<IDataConsumerEntityController> dataConsumerSourceControllers)
            : base(stateEntity, dataProvider, dataConsumerSourceControllers) {
            Entity = stateEntity;
            // Starts empty, so until a used consumer registers, the provider requires no
            // notification type.
            _requiredNotificationTypes = System.Array.Empty<ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaItemNotificationType>();
        }

        protected override void Register(IDataConsumerStateEntityController controller) {
            // The union is rebuilt at once so the new consumer's types count immediately. The
            // return value is ignored here, so HandlePropertyChanged is not called from this path.
            controller.RequiredNotificationTypesChanged += OnControllerRequiredNotificationTypesChanged;
            UpdateRequiredNotificationTypes();
        }

        protected override void Unregister(IDataConsumerStateEntityController controller) {
            controller.RequiredNotificationTypesChanged -= OnControllerRequiredNotificationTypesChanged;
            UpdateRequiredNotificationTypes();
        }

        protected override void HandleIsUsedChanged() {
            UpdateRequiredNotificationTypes();
        }

        protected override void SetDefaultPropertiesValuesToSourceControllers(EntityControllersPropertiesChangedEventArgs args) {
            args.StateEntityControllersRequiredNotificationTypes = RequiredNotificationTypes;
        }

        private bool UpdateRequiredNotificationTypes() {
            IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaItemNotificationType> updatedRequiredNotificationTypes;
            lock (ConsumerEntityControllers) {
                // ToArray materializes the query inside the lock, so the deferred Distinct and the
                // consumers' own deferred sets are enumerated while the dictionary is locked.
                // Example: one used consumer needing types a and b, another needing b and c, and
                // an unused one needing d give a, b and c, once each.
                updatedRequiredNotificationTypes = (from consumerControllers in ConsumerEntityControllers.Values
                                                    from controller in consumerControllers
                                                    where controller.IsUsed
                                                    from notificationType in controller.RequiredNotificationTypes
                                                    select notificationType)
                                                    .Distinct()
                                                    .ToArray();
            }

            // The event is raised outside the lock and only when the contents differ. The return
            // value tells the caller whether to propagate the change.
            if (!_requiredNotificationTypes.ContentEquals(updatedRequiredNotificationTypes)) {
                _requiredNotificationTypes = updatedRequiredNotificationTypes;
                RequiredNotificationTypesChanged?.Invoke(this, new ch.AlraBex.Lantaria.EventArgs<System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaItemNotificationType>>(_requiredNotificationTypes));
                return true;
            }

            return false;
        }

        private void OnControllerRequiredNotificationTypesChanged(IStateEntityController sender, ch.AlraBex.Lantaria.EventArgs<System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaItemNotificationType>> args) {
            // Only a real change of the union leads to HandlePropertyChanged.
            if (UpdateRequiredNotificationTypes()) {
                HandlePropertyChanged();
            }
        }
    }
}
