/*
 * Provides the wizard-page logic for a dual channel whose X and Y items each expect a sensor
 * family that a subclass supplies. At construction it collects the active single channels in the
 * dual slot's collection whose sensor chain matches either family. It also seeds each item's own
 * sensor chain from the channel already in that item's slot, when that chain has the expected
 * family. The first and second slot family properties map each slot position to the X or Y family,
 * and the copy-from lists filter the collected channels by that family. While the page is active,
 * changes to DualChannelProperties are routed to hooks that re-raise these computed properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.Channel;
using ch.AlraBex.Lantaria.Units;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing
{
    public abstract class DualChannelWithSensorChainsSelectionWizardViewModel<TChannel, TNewChannelInformation> 
        : DualChannelWizardViewModel<TChannel, TNewChannelInformation>
        where TChannel : class, IChannel, ISlotElement
        where TNewChannelInformation : NewChannelInformation<TChannel>
    {
        #region Constructor

        protected DualChannelWithSensorChainsSelectionWizardViewModel(LantariaWizardViewModel<TNewChannelInformation> parentViewModel)
            : base(parentViewModel)
        {
            // The query is not materialized, so each enumeration runs the filter again over the
            // sequence ActiveElements returned here. The family properties are therefore also read
            // again on every enumeration.
            _singleChannelsToCopyFrom = DualChannelSlot.OwningCollection.ActiveElements.OfType<ISingleChannel>()
                .Where(s => s.InputChannel?.SensorChain != null
                            && (s.InputChannel.SensorChain.SensorFamily.Equals(ChannelXSensorFamily)
                                || s.InputChannel.SensorChain.SensorFamily.Equals(ChannelYSensorFamily)));

            // Seeding happens only once, at construction, so slots that are reassigned later do
            // not get their sensor chain copied.
            InitializeSensorChains();
        }

        #endregion


        #region Properties

        /// <summary>
        /// Subclass overrides run during this base constructor, before any subclass constructor
        /// body, so they must not depend on fields that the subclass sets there.
        /// </summary>
        public abstract SensorFamily ChannelXSensorFamily { get; }

        public abstract SensorFamily ChannelYSensorFamily { get; }

        public IEnumerable<ISingleChannel> FirstSlotSingleChannelsToCopyFrom
        {
            // Relies on the constructor query having already dropped channels without an
            // InputChannel or SensorChain, so no null checks are needed here.
            get { return _singleChannelsToCopyFrom.Where(c => c.InputChannel.SensorChain.SensorFamily.Equals(FirstSlotSensorFamily)); }
        }

        public IEnumerable<ISingleChannel> SecondSlotSingleChannelsToCopyFrom
        {
            get { return _singleChannelsToCopyFrom.Where(c => c.InputChannel.SensorChain.SensorFamily.Equals(SecondSlotSensorFamily)); }
        }

        public SensorFamily FirstSlotSensorFamily
        {
            // If the first slot item holds the same slot as ChannelItemX, it takes X's family. Any
            // other case, including matching neither item, falls through to Y's family.
            get { return DualChannelProperties.FirstSlotChannelItem.Slot.Equals(DualChannelProperties.ChannelItemX.Slot) ? ChannelXSensorFamily : ChannelYSensorFamily; }
        }

        public SensorFamily SecondSlotSensorFamily
        {
            // Same mapping for the second slot position: X's family only on a slot match with
            // ChannelItemX, otherwise Y's.
            get { return DualChannelProperties.SecondSlotChannelItem.Slot.Equals(DualChannelProperties.ChannelItemX.Slot) ? ChannelXSensorFamily : ChannelYSensorFamily; }
        }

        #endregion


        #region LantariaWizardPageandKeyViewModel<NewChannelInformation<TChannel>,NewChannelInformation<TChannel>> Overrides

        public override void Activate()
        {
            base.Activate();

            // Subscribed only while the page is active and removed in Deactivate. Each Activate
            // must be balanced by a Deactivate, or the handler would run once per extra
            // subscription.
            DualChannelProperties.PropertyChanged += OnDualChannelPropertyChanged;
        }

        public override void Deactivate()
        {
            base.Deactivate();

            DualChannelProperties.PropertyChanged -= OnDualChannelPropertyChanged;
        }

        #endregion


        #region Protected Methods

        /// <summary>
        /// Empty hook that subclasses override to react to a change in the orientation delta.
        /// </summary>
        protected virtual void HandleSensorOrientationDeltaInDegreesChanged()
        {
        }

        /// <summary>
        /// The families, copy-from lists and orientations are computed getters with no stored
        /// value, so bound views only refresh when these notifications are raised.
        /// </summary>
        protected override void HandleChannelChanged()
        {
            base.HandleChannelChanged();

            RaisePropertyChanged(nameof(ChannelXOrientation));
            RaisePropertyChanged(nameof(ChannelYOrientation));
            RaisePropertyChanged(nameof(FirstSlotSensorFamily));
            RaisePropertyChanged(nameof(SecondSlotSensorFamily));
            RaisePropertyChanged(nameof(FirstSlotSingleChannelsToCopyFrom));
            RaisePropertyChanged(nameof(SecondSlotSingleChannelsToCopyFrom));
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Routes by property name. The multiple-trigger names are string literals that the
        /// compiler cannot check, and any other name is ignored.
        /// </summary>
        private void OnDualChannelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(DualChannelProperties.SensorOrientationDeltaInDegrees):
                    HandleSensorOrientationDeltaInDegreesChanged();
                    break;
                case "UseMulTrigRates":
                case "MulTrigRatePreset":
                case "MulTrigRate":
                case "MulTrig1Rate":
                    HandleChannelChanged();
                    break;
            }
        }

        /// <summary>
        /// For each of X and Y, the item's properties are cloned, given the slot channel's chain as
        /// OwnSensorChain, and assigned back as a new instance rather than edited in place. Items
        /// whose slot holds no single channel, or a chain of the other family, keep their current
        /// properties.
        /// </summary>
        private void InitializeSensorChains()
        {
            var xSensorChain = (DualChannelProperties?.ChannelItemX?.Slot?.Object as ISingleChannel)?.InputChannel?.SensorChain;
            if (xSensorChain != null && xSensorChain.SensorFamily.Equals(ChannelXSensorFamily))
            {
                var xChannelItemProperties = DualChannelProperties.ChannelItemX.Properties.Clone();
                xChannelItemProperties.OwnSensorChain = xSensorChain;
                DualChannelProperties.ChannelItemX.Properties = xChannelItemProperties;
            }

            var ySensorChain = (DualChannelProperties?.ChannelItemY?.Slot?.Object as ISingleChannel)?.InputChannel?.SensorChain;
            if (ySensorChain != null && ySensorChain.SensorFamily.Equals(ChannelYSensorFamily))
            {
                var yChannelItemProperties = DualChannelProperties.ChannelItemY.Properties.Clone();
                yChannelItemProperties.OwnSensorChain = ySensorChain;
                DualChannelProperties.ChannelItemY.Properties = yChannelItemProperties;
            }
        }

        #endregion


        #region Private Fields

        /// <summary>
        /// Deferred query over the owning collection, built in the constructor and shared by both
        /// copy-from lists.
        /// </summary>
        private readonly IEnumerable<ISingleChannel> _singleChannelsToCopyFrom;

        #endregion
    }
}
