using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils.Csv;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Event raised when properties used during runtime should be updated on data producers.
    /// </summary>
    public class EntityControllersPropertiesChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the controller that want to update properties.
        /// </summary>
        public IEntityController DataProviderEntityController { get; }

        /// <summary>
        /// Gets or sets the value indicating the new minimum update rate required by the consumer attached to the provider.
        /// </summary>
        public TimeSpan DataEntityControllersRequiredUpdateRate { get; set; }

        /// <summary>
        /// Union of the notification kinds the used consumers need; only state provider controllers
        /// fill it, and it stays null otherwise.
        /// </summary>
        public IEnumerable<LantariaItemNotificationType> StateEntityControllersRequiredNotificationTypes { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityControllersPropertiesChangedEventArgs"/> class.
        /// </summary>
        /// <param name="dataProviderEntityController">The data provider controller for which the event args will be used.</param>
        public EntityControllersPropertiesChangedEventArgs(IEntityController dataProviderEntityController) {
            // The update rate and notification kinds are not set here; the provider fills them in
            // through SetDefaultPropertiesValuesToSourceControllers.
            this.DataProviderEntityController = dataProviderEntityController;
        }
    }
}
