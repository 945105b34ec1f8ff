/*
 * Filters items for a consumer of one data entity. An item passes when the base checks pass, its
 * entity identifier matches, its creation flag is among the consumed types and its timestamp falls
 * on the grid of the required update rate. Rate changes are announced through
 * RequiredUpdateRateChanged; DataProviderDataEntityController listens to it and recomputes its own
 * rate from the used consumers.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data {
    public class DataConsumerDataEntityController : DataConsumerEntityController, IDataConsumerDataEntityController {
        private TimeSpan m_requiredUpdateRate;

        /// <summary>
        /// Event raised when the required update rate changes.
        /// </summary>
        public event ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataEntityController, ch.AlraBex.Lantaria.EventArgs<System.TimeSpan>> RequiredUpdateRateChanged;

        /// <summary>
        /// Gets the entity identifier.
        /// </summary>
        public ILantariaDataEntityIdentifier EntityIdentifier { get; }

        /// <summary>
        /// Gets or sets the maximum time span between two updates of the parameter the consumer is applied to.
        /// </summary>
        public TimeSpan RequiredUpdateRate {
            get => m_requiredUpdateRate;
            set {
                // Assigning the current value again raises no event, so listeners recompute only
                // on a real change.
                if (m_requiredUpdateRate == value) {
                    return;
                }
                m_requiredUpdateRate = value;
                RequiredUpdateRateChanged?.Invoke(this, new ch.AlraBex.Lantaria.EventArgs<System.TimeSpan>(m_requiredUpdateRate));
            }
        }

        /// <summary>
        /// Gets the data type consumed by this controller.
        /// </summary>
        public DataCreationFlag ConsumedDataType { get; }

        public DataConsumerDataEntityController(IDataProvider dataProvider, IDataConsumerController dataConsumerController, ILantariaDataEntityIdentifier dataEntityIdentifier, DataCreationFlag consumedDataType = DataCreationFlag.StandardRateData | DataCreationFlag.PreBufferedData)
            : base(dataConsumerController, dataProvider, dataEntityIdentifier) {
            EntityIdentifier = dataEntityIdentifier;
            ConsumedDataType = consumedDataType;
        }

        public override bool AskedByConsumer(DataCreationFlag dataCreationFlag, ILantariaItem item, IItemNotificationInformation itemNotificationInformation) {

            // The item must be an ILantariaDataItem; any other item type makes this cast throw
            // InvalidCastException.
            var dataItem = (ILantariaDataItem)item;
            // HasFlag needs every bit of the passed flag set in ConsumedDataType. A rate of zero
            // means no limit and also keeps the modulo from dividing by zero. With a one-second
            // rate, only timestamps on a whole second pass, because their ticks are multiples of
            // 10,000,000.
            return base.AskedByConsumer(dataCreationFlag, item, itemNotificationInformation)
                   && Equals(dataItem.EntityIdentifier, EntityIdentifier)
                   && ConsumedDataType.HasFlag(dataCreationFlag)
                   && (RequiredUpdateRate.Ticks == 0 || dataItem.TimeStamp.Ticks % RequiredUpdateRate.Ticks == 0);
        }
    }
}
