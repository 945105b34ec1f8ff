using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.InputChannels.ValidationRules;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    /// <summary>
    /// An input channel for a dynamic reference.
    /// </summary>
    [LocalizedDisplayName(typeof(global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx), "XmxDynamicInputChannelReference_ClassName")]
    public class XmxDynamicInputChannelReference : XmxInputChannelReference, IXmxDynamicInputChannel
    {
        #region Static Fields and Constants

        /// <summary>The Persistance definition</summary>
        public static readonly PersistedElementDefinition<XmxDynamicInputChannelReference> PersistanceDefinition;

        #endregion

        #region Interface IVm600InputChannel

        /// <summary>
        /// Explicit implementation so callers holding the card-level interface get the card itself
        /// through the shared Device property.
        /// </summary>
        IVm600Card IVm600InputChannel.Device
        {
            get
            {
                return Device;
            }
        }

        #endregion

        #region IXmxDynamicInputChannel Members

        /// <inheritdoc cref="IXmxDynamicInputChannel.Vm600DynamicInputChannel" />
        public IVm600DynamicInputChannel Vm600DynamicInputChannel
        {
            get
            {
                // Direct cast rather than "as": a referenced channel that is not dynamic throws
                // InvalidCastException here instead of yielding null, so the null-conditional
                // getters below only cover an unlinked reference.
                return (IVm600DynamicInputChannel)Vm600InputChannel;
            }
        }
        /// <inheritdoc />
        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        #endregion

        /// <summary>
        /// The AC Input Range.
        /// </summary>
        public PhysicalValue AcInputRange
        {
            get
            {
                return Vm600DynamicInputChannel?.AcInputRange;
            }
            set
            {
                // The range is owned by the referenced channel; this reference only reads it, so
                // any write throws.
                throw new NotSupportedException("Not implemented / not supported");
            }
        }

        /// <summary>
        /// The AC Input Ranges.
        /// </summary>
        public IEnumerable<PhysicalValue> AcInputRanges
        {
            get
            {
                return Vm600DynamicInputChannel?.AcInputRanges;
            }
        }

        /// <summary>
        /// Corresponding high pass analog filter.
        /// </summary>
        public PhysicalValue HighPassAnalogFilter
        {
            get
            {
                return Vm600DynamicInputChannel?.HighPassAnalogFilter;
            }
        }

        /// <inheritdoc cref="XmxInputChannelReference.InputId" />
        public override XmxInputId? InputId
        {
            get
            {
                return GetInputId();
            }
        }

        /// <summary>
        /// Returns the range of the input channel (for use in the GUI).
        /// The returned unit is the engineering unit of the acquired value.
        /// </summary>
        public PhysicalValueRange EngineeringAcMeasurementRange
        {
            get
            {
                return Vm600DynamicInputChannel?.EngineeringAcMeasurementRange;
            }
        }

        /// <summary>
        /// Returns the electrical range of the input channel (for use in the Engine).
        /// The returned unit is the electrical unit of the acquired value.
        /// </summary>
        public PhysicalValueRange ElectricalAcMeasurementRange
        {
            get
            {
                return Vm600DynamicInputChannel?.ElectricalAcMeasurementRange;
            }
        }

        /// <summary>
        /// Whether the sensor supports an optional high pass filter.
        /// </summary>
        public bool HasHighPassAnalogFilter
        {
            get
            {
                // An unlinked reference reports no high pass filter instead of throwing.
                return Vm600DynamicInputChannel?.HasHighPassAnalogFilter ?? false;
            }
        }

        #region Constructor

        /// <summary>
        /// XmxDynamicInputChannelReference constructor. This class is a reference for dynamic input channel instances.
        /// </summary>
        /// <param name="referencedInputChannel">the IVm600DynamicInputChannel which is referenced</param>
        public XmxDynamicInputChannelReference(IVm600DynamicInputChannel referencedInputChannel) : base(referencedInputChannel)
        {
        }

        /// <summary>
        /// XmxDynamicInputChannelReference constructor.
        /// </summary>
        /// <param name="id">the unique id of the element</param>
        public XmxDynamicInputChannelReference(Guid id) : base(id)
        {
        }

        #endregion

        /// <summary>
        /// Gets validation rules defined for this object
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            // The base rules are passed along to the new set rather than merged here, so the
            // data-sharing check is added on top of every inherited rule.
            ValidationRuleSet baseRules = base.GetValidationRules();
            List<IValidationRule> rules = new List<IValidationRule>
            {
                new CompatibleDataSharingRule()
            };

            return new ValidationRuleSet(GetType(), rules, baseRules);
        }

        #region Private methods

        /// <summary>
        /// Returns the InputId computed from the referenced card and slot. That InputId is unique within the reference in which this reference is embedded.
        /// The InputId is null if the reference was not yet linked to a card and a slot.
        /// </summary>
        /// <returns>the computed inputId</returns>
        private XmxInputId? GetInputId()
        {
            // When the referenced channel lives on the same device and is itself an input, its own
            // id wins over the slot position.
            if (IsReferencedChannelOnTheSameDevice)
            {
                if (Vm600DynamicInputChannel is IXmxInputChannel xmxInput)
                {
                    return xmxInput.InputId;
                }
            }

            // No slot, or a slot index of -1 (not yet placed), falls back to the first dynamic
            // input rather than null, despite the summary saying null.
            if (Channel?.Slot == null || Channel.Slot.Index == -1)
                return XmxInputId.DynInput1;

            // The slot index is cast straight to the enum, so index 0 maps to the member with
            // value 0, and so on; an index with no matching member still produces an unnamed enum
            // value.
            return (XmxInputId)Channel.Slot.Index;
        }

        /// <inheritdoc />
        protected override void HandleInputChannelPropertyChanged(string propertyName)
        {
            // Base handling runs first so inherited properties are notified before the dynamic
            // ones.
            base.HandleInputChannelPropertyChanged(propertyName);

            // Only these two channel properties are forwarded; other changes such as the
            // measurement ranges raise nothing from this class.
            switch (propertyName)
            {
                case "AcInputRange":
                    RaisePropertyChanged("AcInputRange");
                    break;
                case "HighPassAnalogFilter":
                    RaisePropertyChanged("HighPassAnalogFilter");
                    break;
            }
        }

        #endregion

        static XmxDynamicInputChannelReference()
        {
            // No properties of its own are persisted; everything comes from the parent definition,
            // and the factory rebuilds an instance from its id alone.
            PersistanceDefinition = new PersistedElementDefinition<XmxDynamicInputChannelReference>(
                    "XmxDynamicInputChannelReference",
                    new IPropertyDefinition<XmxDynamicInputChannelReference>[]
                    {
                    }, id => new XmxDynamicInputChannelReference(id), XmxInputChannelReference.PersistanceDefinition);
        }
    }
}
