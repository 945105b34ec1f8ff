/*
 * Models a four-channel configuration from four SingleChannelItem objects, A to D, each wrapping a
 * SingleChannelProperties. Replacing an item property moves the change subscription to the new
 * item. The handler forwards every item change through ChannelItemPropertyChanged and then reacts
 * to two property names. A Slot change re-sorts the four items into the First to Fourth slot
 * properties by slot index. A Properties change recomputes four pairwise orientation deltas: A
 * with C, B with D, A with B and C with D. The constructor creates all four items before running
 * either computation, since both read every item.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Units;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core
{
    public class QuadChannelProperties : ChannelProperties
    {
        [Required(ErrorMessageResourceType = typeof (SensorChains), ErrorMessageResourceName = "SensorChainRequiredValidation")]
        [ChildErrorAware]
        public SingleChannelItem ChannelItemA { get => GetValue<SingleChannelItem>(); private set => SetValue(value); }

        [Required(ErrorMessageResourceType = typeof (SensorChains), ErrorMessageResourceName = "SensorChainRequiredValidation")]
        [ChildErrorAware]
        public SingleChannelItem ChannelItemB { get => GetValue<SingleChannelItem>(); private set => SetValue(value); }

        [Required(ErrorMessageResourceType = typeof (SensorChains), ErrorMessageResourceName = "SensorChainRequiredValidation")]
        [ChildErrorAware]
        public SingleChannelItem ChannelItemC { get => GetValue<SingleChannelItem>(); private set => SetValue(value); }

        [Required(ErrorMessageResourceType = typeof (SensorChains), ErrorMessageResourceName = "SensorChainRequiredValidation")]
        [ChildErrorAware]
        public SingleChannelItem ChannelItemD { get => GetValue<SingleChannelItem>(); private set => SetValue(value); }

        /// <summary>
        /// First to Fourth are filled only by UpdateSlotChannelItems, each holding one of A to D
        /// sorted by slot index.
        /// </summary>
        public SingleChannelItem FirstSlotChannelItem { get => GetValue<SingleChannelItem>(); private set => SetValue(value); }

        public SingleChannelItem SecondSlotChannelItem { get => GetValue<SingleChannelItem>(); private set => SetValue(value); }

        public SingleChannelItem ThirdSlotChannelItem { get => GetValue<SingleChannelItem>(); private set => SetValue(value); }

        public SingleChannelItem FourthSlotChannelItem { get => GetValue<SingleChannelItem>(); private set => SetValue(value); }

        /// <summary>
        /// New array on each read in fixed A, B, C, D order; this order decides ties between equal
        /// slot indexes.
        /// </summary>
        public IEnumerable<SingleChannelItem> ChannelItems => [ChannelItemA, ChannelItemB, ChannelItemC, ChannelItemD];

        /// <summary>
        /// Absolute difference of the A and C orientations in degrees.
        /// </summary>
        public float ProximityProbeSensorsOrientationDeltaInDegrees { get => GetValue<float>(); set => SetValue(value); }

        /// <summary>
        /// Absolute difference of the B and D orientations in degrees.
        /// </summary>
        public float VelocityOrAccelerometerSensorsOrientationDeltaInDegrees { get => GetValue<float>(); set => SetValue(value); }

        /// <summary>
        /// Absolute difference of the A and B orientations in degrees.
        /// </summary>
        public float XProximityProbeXVelocityOrAccelerometerSensorsOrientationDeltaInDegrees { get => GetValue<float>(); set => SetValue(value); }

        /// <summary>
        /// Absolute difference of the C and D orientations in degrees; all four deltas are
        /// overwritten on each recomputation, so values set from outside do not last.
        /// </summary>
        public float YProximityProbeYVelocityOrAccelerometerSensorsOrientationDeltaInDegrees { get => GetValue<float>(); set => SetValue(value); }

        public override ChannelType ChannelType { get => ChannelType.Quad; }

        public QuadChannelProperties() : this(new SingleChannelProperties(), new SingleChannelProperties(), new SingleChannelProperties(), new SingleChannelProperties())
        {
        }

        /// <summary>
        /// Setting all four items through their setters subscribes to each of them; the slot sort
        /// needs all four present, because it indexes the sorted array from 0 to 3.
        /// </summary>
        public QuadChannelProperties(SingleChannelProperties channelAProperties, SingleChannelProperties channelBProperties, SingleChannelProperties channelCProperties, SingleChannelProperties channelDProperties)
        {
            ChannelItemA = new SingleChannelItem(channelAProperties);
            ChannelItemB = new SingleChannelItem(channelBProperties);
            ChannelItemC = new SingleChannelItem(channelCProperties);
            ChannelItemD = new SingleChannelItem(channelDProperties);
            UpdateSlotChannelItems();
            RefreshSensorOrientationDelta();
        }

        /// <summary>
        /// Resets each of the four channels' properties in place; items, slots and subscriptions
        /// are kept.
        /// </summary>
        public override void ResetSensorChainParameters()
        {
            ChannelItemA.Properties.ResetSensorChainParameters();
            ChannelItemB.Properties.ResetSensorChainParameters();
            ChannelItemC.Properties.ResetSensorChainParameters();
            ChannelItemD.Properties.ResetSensorChainParameters();
        }

        /// <summary>
        /// Only the four item properties are handled; a null previous or new value is skipped, so
        /// no unsubscribe or subscribe is attempted on null.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            if (propertyName == nameof(ChannelItemA) || propertyName == nameof(ChannelItemB) || propertyName == nameof(ChannelItemC) || propertyName == nameof(ChannelItemD))
            {
                if (previousValue is SingleChannelItem previousChannelItem)
                {
                    previousChannelItem.PropertyChanged -= HandleChannelPropertyChange;
                }
                if (newValue is SingleChannelItem newChannelItem)
                {
                    newChannelItem.PropertyChanged += HandleChannelPropertyChange;
                }
            }
        }

        /// <summary>
        /// Forwarding happens before recomputation, so listeners of ChannelItemPropertyChanged see
        /// the raw item change before the slot items and deltas are updated.
        /// </summary>
        private void HandleChannelPropertyChange(object sender, PropertyChangedEventArgs e)
        {
            ChannelItemPropertyChanged?.Invoke(sender, e);
            if (e.PropertyName == nameof(SingleChannelItem.Slot))
            {
                UpdateSlotChannelItems();
            }
            if (e.PropertyName == nameof(SingleChannelItem.Properties))
            {
                RefreshSensorOrientationDelta();
            }
        }

        public event EventHandler<PropertyChangedEventArgs> ChannelItemPropertyChanged;

        private void UpdateSlotChannelItems()
        {
            // A null Slot counts as index 0, and the stable sort keeps A, B, C, D order on ties.
            // Example: slot indexes A = 3, B = null, C = 1, D = 3 give keys 3, 0, 1, 3 and the
            // order B, C, A, D.
            var previousSlots = ChannelItems.OrderBy(channelItem => channelItem.Slot?.Index ?? 0).ToArray();
            FirstSlotChannelItem = previousSlots[0];
            SecondSlotChannelItem = previousSlots[1];
            ThirdSlotChannelItem = previousSlots[2];
            FourthSlotChannelItem = previousSlots[3];
        }

        private void RefreshSensorOrientationDelta()
        {
            // All four orientations must be present; one missing one sets all four deltas to 0,
            // including pairs it is not part of.
            if (ChannelItemA?.Properties?.SensorOrientation == null ||
                ChannelItemB?.Properties?.SensorOrientation == null ||
                ChannelItemC?.Properties?.SensorOrientation == null ||
                ChannelItemD?.Properties?.SensorOrientation == null)
            {
                ProximityProbeSensorsOrientationDeltaInDegrees = 0;
                VelocityOrAccelerometerSensorsOrientationDeltaInDegrees = 0;
                XProximityProbeXVelocityOrAccelerometerSensorsOrientationDeltaInDegrees = 0;
                YProximityProbeYVelocityOrAccelerometerSensorsOrientationDeltaInDegrees = 0;
                return;
            }
            // Each angle is converted to the reference convention and then to degrees, so every
            // pair is compared in the same convention and unit.
            var channelAOrientationInDegrees = ChannelItemA?.Properties?.SensorOrientation?.ConvertTo(AngleConvention.ReferenceConvention).ConvertTo(SystemUnitsProvider.Units.Degree);
            var channelBOrientationInDegrees = ChannelItemB?.Properties?.SensorOrientation?.ConvertTo(AngleConvention.ReferenceConvention).ConvertTo(SystemUnitsProvider.Units.Degree);
            var channelCOrientationInDegrees = ChannelItemC?.Properties?.SensorOrientation?.ConvertTo(AngleConvention.ReferenceConvention).ConvertTo(SystemUnitsProvider.Units.Degree);
            var channelDOrientationInDegrees = ChannelItemD?.Properties?.SensorOrientation?.ConvertTo(AngleConvention.ReferenceConvention).ConvertTo(SystemUnitsProvider.Units.Degree);
            // A plain absolute difference without wrap-around: A at 90° and C at 270° give |90 −
            // 270| = 180, and A at 350° with C at 10° give 340.
            ProximityProbeSensorsOrientationDeltaInDegrees = Math.Abs((channelAOrientationInDegrees?.Value ?? 0) - (channelCOrientationInDegrees?.Value ?? 0));
            VelocityOrAccelerometerSensorsOrientationDeltaInDegrees = Math.Abs((channelBOrientationInDegrees?.Value ?? 0) - (channelDOrientationInDegrees?.Value ?? 0));
            XProximityProbeXVelocityOrAccelerometerSensorsOrientationDeltaInDegrees = Math.Abs((channelAOrientationInDegrees?.Value ?? 0) - (channelBOrientationInDegrees?.Value ?? 0));
            YProximityProbeYVelocityOrAccelerometerSensorsOrientationDeltaInDegrees = Math.Abs((channelCOrientationInDegrees?.Value ?? 0) - (channelDOrientationInDegrees?.Value ?? 0));
        }
    }
}
