/*
 * Extends auxiliary dynamic processing with a demodulation provider whose source is the block
 * itself. New blocks create the provider disabled, and loaded blocks receive it from persistence.
 * Each assignment wires the provider back to this block and merges its data entities. When the
 * parent chain changes, the block re-checks whether the monitored physical quantity allows
 * demodulation and switches the provider off if it does not. Entity collection, child nodes,
 * validation rules and the persistence definition each extend the base versions with the provider.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing
{
    public class XmxDemodulationAuxiliaryDynamicProcessing : XmxAuxiliaryDynamicProcessing, IDemodulationSource
    {
        #region Class members

        #region Persisted members

        public DemodulationProvider DemodulationProvider
        {
            get { return GetValue<DemodulationProvider>(nameof(DemodulationProvider)); }
            set { SetValue(value, nameof(DemodulationProvider)); }
        }

        #endregion

        [DependsOnProperty("Waveform")]
        public bool IsDemodulationPossible
        {
            get
            {
                // A missing monitoring section gives null, which matches neither quantity, so
                // demodulation then counts as impossible.
                var pq = MonitoringSection?.PhysicalQuantity;

                return pq == SystemUnitsProvider.PhysicalQuantities.Acceleration || pq == SystemUnitsProvider.PhysicalQuantities.DynamicPressure;
            }
        }

        #endregion

        #region Interface implementation

        #region IDemodulationSource interface implementation

        /// <summary>
        /// These explicit members expose inherited values under the IDemodulationSource names.
        /// </summary>
        IScalarDataEntity IDemodulationSource.SpeedReference => SpeedReference;
        ProcessingBlock IDemodulationSource.ProcessingBlock => ProcessingBlock;
        IWaveformDataEntity IDemodulationSource.Waveform => Waveform;
        
        /// <summary>
        /// Null when no frequency span parameters are set.
        /// </summary>
        public PhysicalValue Bandwidth => FrequencySpanParameters?.Bandwidth;

        public PhysicalQuantity PhysicalQuantity => TimeDomainPhysicalQuantity;

        #endregion

        #endregion

        #region Constructor

        public XmxDemodulationAuxiliaryDynamicProcessing(Rectifier spectrumDefaultPreferredRectifier) : base(spectrumDefaultPreferredRectifier)
        {
            // The provider gets this block as its source in HandleAfterNewValueSet when the
            // property is assigned.
            DemodulationProvider = new DemodulationProvider(this)
            {
                // Ensure it is INITIALLY disabled
                IsDisabled = true
            };
        }

        /// <summary>
        /// Loaded blocks receive their provider through the persistence definition instead of
        /// creating one here.
        /// </summary>
        public XmxDemodulationAuxiliaryDynamicProcessing(Guid id) : base(id)
        {
        }

        #endregion

        #region Methods

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // Base handling runs first. Then a DemodulationProvider assignment points the provider
            // at this block and adds its data entities to this block's collection. A null value
            // skips both steps.
            base.HandleAfterNewValueSet<T>(propertyName, previousValue, newValue);

            if (propertyName == nameof(DemodulationProvider))
            {
                // Initialize DemodulationProvider with source information
                if (newValue is DemodulationProvider demodulator)
                {
                    demodulator.DemodulationSource = this;

                    DataEntities.AddCollection(demodulator.DataEntities);
                }
            }
        }

        public override void HandleParentChainChanged()
        {
            // Call base to actualize this.Parent
            base.HandleParentChainChanged();

            // Handle IsDemodulationPossible
            RaisePropertyChanged(nameof(IsDemodulationPossible));

            // The provider is switched off only when a physical quantity is known. An acceleration
            // or dynamic pressure section leaves the provider as configured, while any other
            // section with a set quantity forces it off.
            if (!IsDemodulationPossible && PhysicalQuantity != null)
            {
                DemodulationProvider.IsEnabled = false;
            }
        }

        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            // Base entities are collected first, then the provider's entities go into the same
            // dictionary.
            base.GetEntities(entities);

            DemodulationProvider.GetEntities<TEntity>(entities);
        }

        public override ValidationRuleSet GetValidationRules()
        {
            var baseRules = base.GetValidationRules();

            // Each rule is a warning that takes the provider's IsEnabled as its condition. The
            // first compares the sampling mode with FixedFrequency and reports that acquisition
            // should be fixed frequency. The second checks IsDemodulationPossible and passes when
            // it is true.
            var rules = new List<IValidationRule>
            {
                new ValueComparisonValidationRule<XmxDemodulationAuxiliaryDynamicProcessing>(
                         ValidationResultLevel.Warning,
                         p => p.Sampling.Mode,
                         p => SamplingMode.FixedFrequency,
                         ValueComparisonType.NotEquals,
                         a => Localization.Packages.Demodulation.Demodulation.ErrorAcquisitionShouldBeFixedFrequencyForDemodulation,
                         p => p.DemodulationProvider.IsEnabled,
                         p => p.Sampling
                     ),

                new GenericRule<XmxDemodulationAuxiliaryDynamicProcessing, bool>(         
                         ValidationResultLevel.Warning,
                         a => Localization.Packages.Vm600.ProcessingBlocks.DemodulationRequireSpecificPhysicalQuantity,
                         p => p.IsDemodulationPossible,
                         (a, demodulationPossible) => demodulationPossible,
                         n => n.DemodulationProvider.IsEnabled
                     )
            };

            // Combines these warnings with the base rules, keyed by the runtime type.
            return new ValidationRuleSet(GetType(), rules, baseRules);
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // The provider is listed ahead of the base children.
            children.Add(DemodulationProvider);

            base.GetChildren(children);
        }

        #endregion

        #region Persistance

        #region Definition

        /// <summary>
        /// Adds only the provider to persistence and chains the auxiliary definition as parent, so
        /// the inherited properties come from there.
        /// </summary>
        static XmxDemodulationAuxiliaryDynamicProcessing()
        {
            var properties = new IPropertyDefinition<XmxDemodulationAuxiliaryDynamicProcessing>[]
            {
                new ObjectDefinition<XmxDemodulationAuxiliaryDynamicProcessing, DemodulationProvider>(nameof(DemodulationProvider),                p => p.DemodulationProvider,                                        (p, v) => p.DemodulationProvider = v,                                           true),
            };

            PersistanceDefinition = new PersistedElementDefinition<XmxDemodulationAuxiliaryDynamicProcessing>
            (
                nameof(XmxDemodulationAuxiliaryDynamicProcessing),
                properties,
                id => new XmxDemodulationAuxiliaryDynamicProcessing(id),
                XmxAuxiliaryDynamicProcessing.PersistanceDefinition
            );
        }

        /// <summary>
        /// Hides the base field. The ElementDefinition override is needed because the base property
        /// would otherwise return the auxiliary definition for this type as well.
        /// </summary>
        public new static readonly PersistedElementDefinition<XmxDemodulationAuxiliaryDynamicProcessing> PersistanceDefinition;
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #endregion
    }
}
