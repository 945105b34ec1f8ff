using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data {
    /// <summary>
    /// Provider side of a data entity: its rate is the greatest common divisor of the used
    /// consumers' rates, so that every consumer's grid falls on its grid; below the provider
    /// minimum it is raised to its smallest multiple at or above that minimum.
    /// </summary>
    public class DataProviderDataEntityController : DataProviderEntityController<IDataConsumerDataEntityController>, IDataProviderDataEntityController {
        private TimeSpan m_requiredUpdateRate;

        /// <summary>
        /// Event raised when the required update rate changes.
        /// </summary>
        public event ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataEntityController, ch.AlraBex.Lantaria.EventArgs<System.TimeSpan>> RequiredUpdateRateChanged;

        /// <summary>
        /// Gets the encapsulated data entity.
        /// </summary>
        public IDataEntity Entity { get; }

        /// <summary>
        /// Gets the entity identifier.
        /// </summary>
        public Common.Configuration.Items.Data.ILantariaDataEntityIdentifier EntityIdentifier => Entity.Identifier;

        /// <summary>
        /// Gets or sets the maximum time span between two updates of the parameter the consumer is applied to.
        /// </summary>
        public TimeSpan RequiredUpdateRate {
            // set by consumer
            get => m_requiredUpdateRate;
            // The rate is derived from the consumers and the provider minimum, so assigning it
            // directly always throws.
            set => throw new System.NotSupportedException();
        }

        public DataProviderDataEntityController(IDataEntity dataEntity, IDataProvider dataProvider, IEnumerable<IDataConsumerEntityController> dataConsumerSourceEntityControllers)
            : base(dataEntity, dataProvider, dataConsumerSourceEntityControllers) {
            Entity = dataEntity;
            // The rate is also kept in step with changes to the provider minimum; Dispose removes
            // this handler.
            DataProvider.MinimumUpdateRateChanged += OnDataProviderMinimumUpdateRateChanged;
        }

        public bool MatchRequiredUpdateRate(DateTime timeStamp) {
            // This is the same multiple-of-rate test that the consumers apply, with zero meaning
            // every timestamp.
            return RequiredUpdateRate.Ticks == 0 || timeStamp.Ticks % RequiredUpdateRate.Ticks == 0;
        }

        public override void Dispose() {
            DataProvider.MinimumUpdateRateChanged -= OnDataProviderMinimumUpdateRateChanged;
            base.Dispose();
        }

        protected override void Register(IDataConsumerDataEntityController controller) {
            controller.RequiredUpdateRateChanged += OnDataConsumerRequiredUpdateRateChanged;
            UpdateRequiredUpdateRate();
        }

        protected override void Unregister(IDataConsumerDataEntityController controller) {
            controller.RequiredUpdateRateChanged -= OnDataConsumerRequiredUpdateRateChanged;
            UpdateRequiredUpdateRate();
        }

        protected override void HandleIsUsedChanged() {
            UpdateRequiredUpdateRate();
        }

        protected override void SetDefaultPropertiesValuesToSourceControllers(EntityControllersPropertiesChangedEventArgs args) {
            args.DataEntityControllersRequiredUpdateRate = RequiredUpdateRate;
        }

        private bool UpdateRequiredUpdateRate() {
            var updatedRequiredUpdateRate = TimeSpan.Zero;
            lock (ConsumerEntityControllers) {
                var requiredUpdateRates = (from consumerControllers in ConsumerEntityControllers.Values
                                           from controller in consumerControllers
                                           where controller.IsUsed
                                           select controller.RequiredUpdateRate);
                // Example: consumer rates of 2 s and 3 s give 1 s, so both of their grids are
                // covered.
                updatedRequiredUpdateRate = ComputeGreatestCommonUpdateRate(requiredUpdateRates);
            }

            if (m_requiredUpdateRate != updatedRequiredUpdateRate) {
                m_requiredUpdateRate = updatedRequiredUpdateRate;
                RequiredUpdateRateChanged?.Invoke(this, new ch.AlraBex.Lantaria.EventArgs<System.TimeSpan>(m_requiredUpdateRate));
                return true;
            }

            return false;
        }

        /// <summary>
        /// No used consumers gives zero. A zero rate from any consumer also gives zero, because
        /// that consumer wants every sample.
        /// </summary>
        private TimeSpan ComputeGreatestCommonUpdateRate(IEnumerable<TimeSpan> inputTimestamps) {
            long greatestCommonDivider = 0;
            if (inputTimestamps.Any()) {
                var inputTimestampsArray = inputTimestamps.ToArray();
                greatestCommonDivider = inputTimestampsArray.First().Ticks;
                for (var inputTimestampIndex = 0; inputTimestampIndex < inputTimestampsArray.Length - 1; inputTimestampIndex++) {
                    var t = inputTimestampsArray.ElementAt(inputTimestampIndex + 1).Ticks;
                    // Once zero has been reached the result stays zero, which means no thinning.
                    if (t == 0 || greatestCommonDivider == 0) {
                        greatestCommonDivider = 0;
                        break;
                    }
                    greatestCommonDivider = ComputeGreatestCommonDivider(greatestCommonDivider, t);
                }
            }

            var requiredRate = TimeSpan.FromTicks(greatestCommonDivider);
            // The result is raised to the provider minimum. With the minimum above zero, even a
            // zero from the consumers becomes that minimum; any other result becomes its smallest
            // multiple at or above the minimum, so it stays on the consumers' grid. Example: a
            // consumer rate of 1 s with a 1.5 s minimum gives 2 s.
            if (requiredRate < DataProvider.MinimumUpdateRate) {
                requiredRate = greatestCommonDivider == 0
                    ? DataProvider.MinimumUpdateRate
                    : TimeSpan.FromTicks((DataProvider.MinimumUpdateRate.Ticks + greatestCommonDivider - 1) / greatestCommonDivider * greatestCommonDivider);
            }
            return requiredRate;
        }

        /// <summary>
        /// Euclid's algorithm. Example: gcd(20 000 000, 30 000 000) gives 10 000 000 ticks, which
        /// is 1 s.
        /// </summary>
        private static long ComputeGreatestCommonDivider(long a, long b) {
            while (b != 0) {
                var temp = a % b;
                // Swap to allow arbitrary inputs
                a = b;
                b = temp;
            }
            return a;
        }

        private void OnDataConsumerRequiredUpdateRateChanged(ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataEntityController sender, ch.AlraBex.Lantaria.EventArgs<System.TimeSpan> args) {
            if (UpdateRequiredUpdateRate()) {
                HandlePropertyChanged();
            }
        }

        private void OnDataProviderMinimumUpdateRateChanged(object sender, EventArgs eventArgs) {
            if (UpdateRequiredUpdateRate()) {
                HandlePropertyChanged();
            }
        }
    }
}
