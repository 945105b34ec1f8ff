/*
 * Models a two-channel configuration built from two SingleChannelItem objects, X and Y, each
 * wrapping a SingleChannelProperties. When an item property is replaced, the change subscription
 * moves from the old item to the new one. The handler forwards every item change through
 * ChannelItemPropertyChanged and then recomputes derived values. A Slot change re-sorts the items
 * into FirstSlotChannelItem and SecondSlotChannelItem by slot index, and a Properties change
 * recomputes the orientation delta between the two sensors. The constructor sets both items before
 * running either computation, since each reads both items.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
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
    public class DualChannelProperties : ChannelProperties
    {
        [Required(ErrorMessageResourceType = typeof (SensorChains), ErrorMessageResourceName = "SensorChainRequiredValidation")]
        [ChildErrorAware]
        public SingleChannelItem ChannelItemX
        {
            get => GetValue<SingleChannelItem>();
            // Init-only, so X and Y are fixed once the constructor has set them; later changes
            // come only through each item's own Slot or Properties.
            private init => SetValue(value);
        }

        [Required(ErrorMessageResourceType = typeof (SensorChains), ErrorMessageResourceName = "SensorChainRequiredValidation")]
        [ChildErrorAware]
        public SingleChannelItem ChannelItemY
        {
            get => GetValue<SingleChannelItem>();
            private init => SetValue(value);
        }

        /// <summary>
        /// Derived by UpdateSlotChannelItems and always one of X or Y; the private setter keeps
        /// outside code from assigning it.
        /// </summary>
        public SingleChannelItem FirstSlotChannelItem { get => GetValue<SingleChannelItem>(); private set => SetValue(value); }

        public SingleChannelItem SecondSlotChannelItem { get => GetValue<SingleChannelItem>(); private set => SetValue(value); }

        /// <summary>
        /// Builds a new two-element array on each read, always X then Y; this order is the
        /// tie-break when both slot indexes are equal.
        /// </summary>
        public IEnumerable<SingleChannelItem> ChannelItems => [ChannelItemX, ChannelItemY];

        /// <summary>
        /// Recomputed whenever an item's Properties is replaced; a value set from outside lasts
        /// only until the next recomputation.
        /// </summary>
        public float SensorOrientationDeltaInDegrees
        {
            get => GetValue<float>(); set => SetValue(value);
        }

        public override ChannelType ChannelType { get => ChannelType.Dual; }

        public DualChannelProperties() : this(new SingleChannelProperties(), new SingleChannelProperties())
        {
        }

        /// <summary>
        /// Assigning X and Y through their setters is what reaches HandleAfterNewValueSet and
        /// subscribes to each item; the slot sort and the delta run only after both items exist.
        /// </summary>
        public DualChannelProperties(SingleChannelProperties channelXProperties, SingleChannelProperties channelYProperties)
        {
            ChannelItemX = new SingleChannelItem(channelXProperties);
            ChannelItemY = new SingleChannelItem(channelYProperties);
            UpdateSlotChannelItems();
            RefreshSensorOrientationDelta();
        }

        /// <summary>
        /// Resets each channel's properties in place; the items, their slots and the subscriptions
        /// stay as they are.
        /// </summary>
        public override void ResetSensorChainParameters()
        {
            ChannelItemX.Properties.ResetSensorChainParameters();
            ChannelItemY.Properties.ResetSensorChainParameters();
        }

        /// <summary>
        /// Moves the subscription from the replaced item to the new one, so a discarded item no
        /// longer drives this object; a null previous or new value fails the pattern match and is
        /// skipped.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            if (propertyName == nameof(ChannelItemX) || propertyName == nameof(ChannelItemY))
            {
                if (previousValue is SingleChannelItem previousChannel)
                {
                    previousChannel.PropertyChanged -= HandleChannelPropertyChange;
                }
                if (newValue is SingleChannelItem newChannel)
                {
                    newChannel.PropertyChanged += HandleChannelPropertyChange;
                }
            }
        }

        /// <summary>
        /// Forwards the change first, so listeners see it before the slot items or the delta are
        /// updated; property names other than Slot and Properties are only forwarded.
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
            // A null Slot counts as index 0, and OrderBy is stable, so ties keep X before Y.
            // Example: X in slot 5 and Y in slot 2 give First = Y and Second = X; with no slots
            // assigned both keys are 0 and First = X.
            var previousSlots = ChannelItems.OrderBy(channelItem => channelItem.Slot?.Index ?? 0).ToArray();
            FirstSlotChannelItem = previousSlots[0];
            SecondSlotChannelItem = previousSlots[1];
        }

        private void RefreshSensorOrientationDelta()
        {
            // If either orientation is missing the delta is 0 rather than a partial result; in
            // referenced mode the orientation comes from the referenced input channel, so a
            // channel without one yields 0 here.
            if (ChannelItemX?.Properties?.SensorOrientation == null || ChannelItemY?.Properties?.SensorOrientation == null)
            {
                SensorOrientationDeltaInDegrees = 0;
                return;
            }
            // Both angles are brought to the reference convention before converting to degrees, so
            // the two are compared in the same convention and unit.
            var channelXOrientationInDegrees = ChannelItemX?.Properties?.SensorOrientation?.ConvertTo(AngleConvention.ReferenceConvention).ConvertTo(SystemUnitsProvider.Units.Degree);
            var channelYOrientationInDegrees = ChannelItemY?.Properties?.SensorOrientation?.ConvertTo(AngleConvention.ReferenceConvention).ConvertTo(SystemUnitsProvider.Units.Degree);
            SensorOrientationDeltaInDegrees = LantariaMath.CalculateAbsoluteDifferenceBetweenAnglesInDegrees(channelXOrientationInDegrees?.Value??0, channelYOrientationInDegrees?.Value??0);
        }
    }
}
