/*
 * Provides the quad-channel counterpart of the sensor-chain selection page, with four items A to
 * D, each tied to a sensor family that a subclass supplies. At construction it gathers the active
 * single channels whose chain matches any of the four families. It then seeds each item's own
 * sensor chain from the channel in its slot when the families match. Each of the four slot
 * positions is mapped to the family of whichever item currently holds that slot, through
 * GetChannelFamily, and the matching copy-from list filters the gathered channels by that family.
 * While the page is active, changes on QuadChannelProperties are routed either to
 * orientation-delta hooks or to HandleChannelChanged, which re-raises every computed property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.Channel;
using ch.AlraBex.Lantaria.Units;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing
{
    /// <summary>
    /// TChannel must be a reference type that is both a channel and a slot element, and the wizard
    /// model must carry channel information for that type.
    /// </summary>
    public abstract class QuadChannelWithSensorChainsSelectionWizardViewModel<TChannel, TNewChannelInformation> 
        : QuadChannelWizardViewModel<TChannel, TNewChannelInformation>
        where TChannel : class, IChannel, ISlotElement
        where TNewChannelInformation : NewChannelInformation<TChannel>
    {

        protected QuadChannelWithSensorChainsSelectionWizardViewModel(LantariaWizardViewModel<TNewChannelInformation> parentViewModel)
            : base(parentViewModel)
        {
            // This deferred query keeps a channel only if its chain belongs to one of the four
            // families. The abstract family overrides are called here during base-class
            // construction, before any subclass constructor body runs.
            SingleChannelsToCopyFrom = QuadChannelSlot.OwningCollection.ActiveElements.OfType<ISingleChannel>()
                .Where(s => s.InputChannel?.SensorChain != null
                            && (s.InputChannel.SensorChain.SensorFamily.Equals(ChannelASensorFamily)
                                || s.InputChannel.SensorChain.SensorFamily.Equals(ChannelBSensorFamily)
                                || s.InputChannel.SensorChain.SensorFamily.Equals(ChannelCSensorFamily)
                                || s.InputChannel.SensorChain.SensorFamily.Equals(ChannelDSensorFamily)));

            // Runs once, so slots reassigned later are not re-seeded from their channels.
            InitializeSensorChains();
        }


        #region Properties

        /// <summary>
        /// Read during construction and on every enumeration of the copy-from lists, so each
        /// override should return a stable value.
        /// </summary>
        public abstract SensorFamily ChannelASensorFamily { get; }

        public abstract SensorFamily ChannelBSensorFamily { get; }

        public abstract SensorFamily ChannelCSensorFamily { get; }

        public abstract SensorFamily ChannelDSensorFamily { get; }

        /// <summary>
        /// Getter-only property holding the query built in the constructor. It is re-evaluated each
        /// time a copy-from list is enumerated.
        /// </summary>
        public IEnumerable<ISingleChannel> SingleChannelsToCopyFrom { get; }

        public IEnumerable<ISingleChannel> FirstSlotSingleChannelsToCopyFrom 
        {
            // FirstSlotSensorFamily is evaluated inside the lambda for each element. An empty
            // source therefore never calls GetChannelFamily, and a NotSupportedException from it
            // surfaces only when the list is enumerated, not when it is read.
            get { return SingleChannelsToCopyFrom.Where(c => c.InputChannel.SensorChain.SensorFamily.Equals(FirstSlotSensorFamily)); }
        }

        public IEnumerable<ISingleChannel> SecondSlotSingleChannelsToCopyFrom 
        {
            // Same filter for the second slot position.
            get { return SingleChannelsToCopyFrom.Where(c => c.InputChannel.SensorChain.SensorFamily.Equals(SecondSlotSensorFamily)); }
        }
        public IEnumerable<ISingleChannel> ThirdSlotSingleChannelsToCopyFrom
        {
            // Same filter for the third slot position.
            get { return SingleChannelsToCopyFrom.Where(c => c.InputChannel.SensorChain.SensorFamily.Equals(ThirdSlotSensorFamily)); }
        }
        public IEnumerable<ISingleChannel> FourthSlotSingleChannelsToCopyFrom 
        {
            // Same filter for the fourth slot position.
            get { return SingleChannelsToCopyFrom.Where(c => c.InputChannel.SensorChain.SensorFamily.Equals(FourthSlotSensorFamily)); }
        }

        public SensorFamily FirstSlotSensorFamily
        {
            // The family follows whichever item holds this position's slot, not a fixed letter, so
            // it changes when slots are swapped.
            get { return GetChannelFamily(QuadChannelProperties.FirstSlotChannelItem); }
        }

        public SensorFamily SecondSlotSensorFamily
        {
            get { return GetChannelFamily(QuadChannelProperties.SecondSlotChannelItem); }
        }

        public SensorFamily ThirdSlotSensorFamily
        {
            get { return GetChannelFamily(QuadChannelProperties.ThirdSlotChannelItem); }
        }

        public SensorFamily FourthSlotSensorFamily
        {
            get { return GetChannelFamily(QuadChannelProperties.FourthSlotChannelItem); }
        }

        #endregion


        #region LantariaWizardPageandKeyViewModel<NewChannelInformation<TChannel>,NewChannelInformation<TChannel>> Overrides

        public override void Activate()
        {
            base.Activate();

            // Subscribed only while the page is active and removed in Deactivate, so Activate and
            // Deactivate must stay paired.
            QuadChannelProperties.PropertyChanged += OnQuadChannelPropertyChanged;
        }

        public override void Deactivate()
        {
            base.Deactivate();

            QuadChannelProperties.PropertyChanged -= OnQuadChannelPropertyChanged;
        }

        #endregion


        #region Protected Methods

        /// <summary>
        /// Empty hook for a change in the proximity-probe orientation delta.
        /// </summary>
        protected virtual void HandleProximityProbeSensorsOrientationDeltaInDegreesChanged()
        {
        }

        /// <summary>
        /// Empty hook for a change in the velocity or accelerometer orientation delta.
        /// </summary>
        protected virtual void HandleVelocityOrAccelerometerSensorsOrientationDeltaInDegreesChanged()
        {
        }
        
        /// <summary>
        /// Empty hook for the X-pair orientation delta.
        /// </summary>
        protected virtual void HandleXProximityProbeXVelocityOrAccelerometerSensorsOrientationDeltaInDegreesChanged()
        {
        }

        /// <summary>
        /// Empty hook for the Y-pair orientation delta.
        /// </summary>
        protected virtual void HandleYProximityProbeYVelocityOrAccelerometerSensorsOrientationDeltaInDegreesChanged()
        {
        }
        
        /// <summary>
        /// Raises thirteen notifications, because every family, copy-from list and orientation here
        /// is computed on read.
        /// </summary>
        protected override void HandleChannelChanged()
        {
            base.HandleChannelChanged();

            RaisePropertyChanged(nameof(ChannelAOrientation));
            RaisePropertyChanged(nameof(ChannelBOrientation));
            RaisePropertyChanged(nameof(ChannelCOrientation));
            RaisePropertyChanged(nameof(ChannelDOrientation));
            RaisePropertyChanged(nameof(FirstSlotSensorFamily));
            RaisePropertyChanged(nameof(SecondSlotSensorFamily));
            RaisePropertyChanged(nameof(ThirdSlotSensorFamily));
            RaisePropertyChanged(nameof(FourthSlotSensorFamily));
            RaisePropertyChanged(nameof(FirstSlotSingleChannelsToCopyFrom));
            RaisePropertyChanged(nameof(SecondSlotSingleChannelsToCopyFrom));
            RaisePropertyChanged(nameof(ThirdSlotSingleChannelsToCopyFrom));
            RaisePropertyChanged(nameof(FourthSlotSingleChannelsToCopyFrom));
            // This name is a string literal with no matching member in this class, so the compiler
            // cannot check it against the property a binding uses.
            RaisePropertyChanged("ShowXProximityProbeYVelocityOrAccelerometerMenu");
        }

        /// <summary>
        /// The items are checked in the order A, B, C, D, and the first item whose slot equals the
        /// given item's slot wins. For example, if C and D held the same slot, C's family would be
        /// returned. If no item matches, a NotSupportedException is thrown whose message is the
        /// text "slotChannelItem". A null argument fails on the Slot access first.
        /// </summary>
        private SensorFamily GetChannelFamily(SingleChannelItem slotChannelItem)
        {
            if (slotChannelItem.Slot.Equals(QuadChannelProperties.ChannelItemA.Slot))
            {
                return ChannelASensorFamily;
            }
            
            if (slotChannelItem.Slot.Equals(QuadChannelProperties.ChannelItemB.Slot))
            {
                return ChannelBSensorFamily;
            }
            
            if (slotChannelItem.Slot.Equals(QuadChannelProperties.ChannelItemC.Slot))
            {
                return ChannelCSensorFamily;
            }
            
            if (slotChannelItem.Slot.Equals(QuadChannelProperties.ChannelItemD.Slot))
            {
                return ChannelDSensorFamily;
            }

            throw new NotSupportedException(nameof(slotChannelItem));
        }
        
        #endregion


        #region Private Methods

        /// <summary>
        /// Orientation deltas each go to their own hook. Any change to an item or slot-position
        /// property goes to HandleChannelChanged, and any other property name is ignored.
        /// </summary>
        private void OnQuadChannelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(QuadChannelProperties.ProximityProbeSensorsOrientationDeltaInDegrees):
                    HandleProximityProbeSensorsOrientationDeltaInDegreesChanged();
                    break;
                case nameof(QuadChannelProperties.VelocityOrAccelerometerSensorsOrientationDeltaInDegrees):
                    HandleVelocityOrAccelerometerSensorsOrientationDeltaInDegreesChanged();
                    break;
                case nameof(QuadChannelProperties.XProximityProbeXVelocityOrAccelerometerSensorsOrientationDeltaInDegrees):
                    HandleXProximityProbeXVelocityOrAccelerometerSensorsOrientationDeltaInDegreesChanged();
                    break;
                case nameof(QuadChannelProperties.YProximityProbeYVelocityOrAccelerometerSensorsOrientationDeltaInDegrees):
                    HandleYProximityProbeYVelocityOrAccelerometerSensorsOrientationDeltaInDegreesChanged();
                    break;
                case nameof(QuadChannelProperties.ChannelItemA):
                case nameof(QuadChannelProperties.ChannelItemB):
                case nameof(QuadChannelProperties.ChannelItemC):
                case nameof(QuadChannelProperties.ChannelItemD):
                case nameof(QuadChannelProperties.FirstSlotChannelItem):
                case nameof(QuadChannelProperties.SecondSlotChannelItem):
                case nameof(QuadChannelProperties.ThirdSlotChannelItem):
                case nameof(QuadChannelProperties.FourthSlotChannelItem):
                    HandleChannelChanged();
                    break;
            }
        }

        /// <summary>
        /// For each of A to D, the item's properties are cloned, given the slot channel's chain as
        /// OwnSensorChain, and assigned back as a new instance. Items whose slot holds no single
        /// channel, or a chain of another family, keep their current properties.
        /// </summary>
        private void InitializeSensorChains()
        {
            var aSensorChain = (QuadChannelProperties?.ChannelItemA?.Slot?.Object as ISingleChannel)?.InputChannel?.SensorChain;
            if (aSensorChain != null && aSensorChain.SensorFamily.Equals(ChannelASensorFamily))
            {
                var aChannelItemProperties = QuadChannelProperties.ChannelItemA.Properties.Clone();
                aChannelItemProperties.OwnSensorChain = aSensorChain;
                QuadChannelProperties.ChannelItemA.Properties = aChannelItemProperties;
            }

            // Same seeding for B, using B's expected family.
            var bSensorChain = (QuadChannelProperties?.ChannelItemB?.Slot?.Object as ISingleChannel)?.InputChannel?.SensorChain;
            if (bSensorChain != null && bSensorChain.SensorFamily.Equals(ChannelBSensorFamily))
            {
                var bChannelItemProperties = QuadChannelProperties.ChannelItemB.Properties.Clone();
                bChannelItemProperties.OwnSensorChain = bSensorChain;
                QuadChannelProperties.ChannelItemB.Properties = bChannelItemProperties;
            }
            
            // Same seeding for C, using C's expected family.
            var cSensorChain = (QuadChannelProperties?.ChannelItemC?.Slot?.Object as ISingleChannel)?.InputChannel?.SensorChain;
            if (cSensorChain != null && cSensorChain.SensorFamily.Equals(ChannelCSensorFamily))
            {
                var cChannelItemProperties = QuadChannelProperties.ChannelItemC.Properties.Clone();
                cChannelItemProperties.OwnSensorChain = cSensorChain;
                QuadChannelProperties.ChannelItemC.Properties = cChannelItemProperties;
            }
            
            // Same seeding for D, using D's expected family.
            var dSensorChain = (QuadChannelProperties?.ChannelItemD?.Slot?.Object as ISingleChannel)?.InputChannel?.SensorChain;
            if (dSensorChain != null && dSensorChain.SensorFamily.Equals(ChannelDSensorFamily))
            {
                var dChannelItemProperties = QuadChannelProperties.ChannelItemD.Properties.Clone();
                dChannelItemProperties.OwnSensorChain = dSensorChain;
                QuadChannelProperties.ChannelItemD.Properties = dChannelItemProperties;
            }
        }

        #endregion
    }
}
