/*
 * Represents a spectrum data entity in the Xmx configuration tree, taking most of its values from
 * the owner it reads through the "Parent" property: measurement mode, sampling settings, physical
 * quantity, integration count and default display limits. It stores a preferred rectifier, a
 * custom-range flag and two custom full-display limits in its property bag. The effective
 * Max/MinFullDisplayValue returns a custom limit only when the flag is on and that limit is set.
 * The static constructor builds the persistence definition that maps the stored properties and
 * creates instances through the Guid constructor. When the parent chain changes, the custom limits
 * are re-matched to the current physical quantity and change notifications are raised.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;
using CommonDataEntities = ch.AlraBex.Lantaria.Localization.Packages.Common.DataEntities;
using Vm600DataEntities = ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public class XmxSpectrumDataEntity : XmxDataEntity, IXmxSpectrumDataEntity
	{
		/// <summary>
		/// Assigned once in the static constructor and returned by ElementDefinition.
		/// </summary>
		public static readonly PersistedElementDefinition<XmxSpectrumDataEntity> PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxSpectrumDataEntity;

		public override DataDomain DataDomain => DataDomain.Measurement;

		/// <summary>
		/// Reads the owner from the "Parent" value, and the attribute links this property to
		/// "Parent"; most members below return null, zero or Unknown when the owner is absent.
		/// </summary>
		[DependsOnProperty("Parent")]
		public IXmxSpectrumDataEntityOwner EntityOwner => GetValue<IXmxSpectrumDataEntityOwner>("Parent");

		public override XmxMeasurementMode MeasurementMode => EntityOwner?.MeasurementMode ?? XmxMeasurementMode.Unknown;

		public int LineCount => EntityOwner.LineCount;

		public bool IsFullSpectrum => false;

		/// <summary>
		/// Null when the owner is missing, is not an ISamplingSettingsOwner, or its sampling is not
		/// XmxSamplingSettings.
		/// </summary>
		public XmxSamplingSettings Sampling => (EntityOwner as ISamplingSettingsOwner)?.Sampling as XmxSamplingSettings;

		/// <summary>
		/// Explicit interface member that exposes the same typed Sampling value through
		/// IDynamicDataEntity.
		/// </summary>
		Lantaria.Common.Configuration.SamplingSettings.ISamplingSettings Lantaria.Common.Configuration.DataEntities.IDynamicDataEntity.Sampling => Sampling;

		public override DataType DataType => DataType.Spectrum;

		/// <summary>
		/// Null without an owner, and UpdateFullDisplayRange then leaves the custom limits as they
		/// are.
		/// </summary>
		public override PhysicalQuantity PhysicalQuantity => EntityOwner?.FrequencyDomainPhysicalQuantity;

		[LocalizedDisplayName(typeof(Measurements), "Qualifier")]
		public override Rectifier PreferredRectifier
		{
			get
			{
				return GetValue<Rectifier>("PreferredRectifier");
			}
			set
			{
				SetValue(value, "PreferredRectifier");
			}
		}

		/// <summary>
		/// Shared default: it is MeasuredDataRectifier and also the initial PreferredRectifier for
		/// the parameterless and Guid constructors.
		/// </summary>
		private static readonly Rectifier _defaultMeasuredDataRectifier = SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak;

		public override Rectifier MeasuredDataRectifier => _defaultMeasuredDataRectifier;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Maps a sampling mode to the quantity for the frequency axis; any mode other than
		/// FixedFrequency or OrderTracked throws NotSupportedException.
		/// </summary>
		public PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
		{
			switch (samplingMode)
			{
				case SamplingMode.FixedFrequency:
					return SystemUnitsProvider.PhysicalQuantities.Frequency;

				case SamplingMode.OrderTracked:
					return SystemUnitsProvider.PhysicalQuantities.TrackedFrequency;

				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Fixed phase rectifier; the phase display bounds below are derived from it.
		/// </summary>
		public Rectifier PhasePreferredRectifier
		{
			get
			{
				return SystemRectifierProvider.Phase.PhaseCosLagAllPositive;
			}
		}

		public Rectifier PhaseMeasuredDataRectifier
		{
			get
			{
				return SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive;
			}
		}

		public bool HasPhase
		{
			get
			{
				return true;
			}
		}

		public string WindowTypeInfo
		{
			get
			{
				IXmxSpectrumDataEntityOwner entityOwner = EntityOwner;
				// Returns null instead of a localized window type when no owner is attached.
				if (entityOwner == null)
				{
					return null;
				}
				return entityOwner.WindowType.ToLocalizedString();
			}
		}

		public PhysicalValue PhaseMaxFullDisplayValue
		{
			get
			{
				// Converts the rectifier's maximum to the default phase unit, as the minimum below
				// does, so both phase bounds share one unit.
				return SystemRectifierProvider.Phase.GetMaximumValue(PhasePreferredRectifier).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);
			}
		}

		public PhysicalValue PhaseMinFullDisplayValue
		{
			get
			{
				return SystemRectifierProvider.Phase.GetMinimumValue(PhasePreferredRectifier).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);
			}
		}

		public int IntegrationCount
		{
			get
			{
				return EntityOwner?.IntegrationCount ?? 0;
			}
		}

		/// <summary>
		/// The owner computes the default maximum for this entity; null without an owner.
		/// </summary>
		public PhysicalValue DefaultMaxFullDisplayValue => EntityOwner?.GetMaxFullDisplayValue(this);

		public PhysicalValue DefaultMinFullDisplayValue
		{
			get
			{
				// The default minimum is always zero in the unit of the default maximum, so a
				// maximum of 10 in some unit gives 0 in that unit; a null maximum gives null.
				if (!(DefaultMaxFullDisplayValue == null))
				{
					return new PhysicalValue(0f, DefaultMaxFullDisplayValue.Unit);
				}
				return null;
			}
		}

		/// <summary>
		/// The upper frequency bound is the sampling bandwidth, or null when no typed sampling
		/// settings are available.
		/// </summary>
		public PhysicalValue FrequencyMaxFullDisplayValue => Sampling?.BandwidthPhysicalValue;

		public PhysicalValue FrequencyMinFullDisplayValue
		{
			get
			{
				if (EntityOwner != null)
				{
					// The lower bound is 0 Hz for fixed-frequency sampling and 0 orders for
					// order-tracked sampling; other modes throw NotSupportedException.
					switch (Sampling.Mode)
					{
						case SamplingMode.FixedFrequency:
							return new PhysicalValue(0f, SystemUnitsProvider.Units.Hertz);

						case SamplingMode.OrderTracked:
							return new PhysicalValue(0f, SystemUnitsProvider.Units.Orders);

						default:
							throw new NotSupportedException();
					}
				}
				return null;
			}
		}

		[LocalizedDisplayName(typeof(CommonDataEntities), "UseCustomFullDisplayRange")]
		public bool UseCustomFullDisplayValues
		{
			get
			{
				return GetValue<bool>("UseCustomFullDisplayValues");
			}
			set
			{
				SetValue(value, "UseCustomFullDisplayValues");
			}
		}

		[DependsOnProperty("DefaultMaxFullDisplayValue")]
		[DependsOnProperty("CustomMaxFullDisplayValue")]
		public PhysicalValue MaxFullDisplayValue
		{
			get
			{
				// Each bound is chosen on its own: with the flag on but no custom maximum, the
				// default maximum is returned, so a custom minimum can pair with a default
				// maximum.
				if (!(UseCustomFullDisplayValues && CustomMaxFullDisplayValue != null))
				{
					return DefaultMaxFullDisplayValue;
				}
				return CustomMaxFullDisplayValue;
			}
		}

		[DependsOnProperty("DefaultMinFullDisplayValue")]
		[DependsOnProperty("CustomMinFullDisplayValue")]
		public PhysicalValue MinFullDisplayValue
		{
			get
			{
				if (!(UseCustomFullDisplayValues && CustomMinFullDisplayValue != null))
				{
					return DefaultMinFullDisplayValue;
				}
				return CustomMinFullDisplayValue;
			}
		}

		[LocalizedDisplayName(typeof(CommonDataEntities), "CustomMinimumFullDisplayRangeValue")]
		public PhysicalValue CustomMinFullDisplayValue
		{
			get
			{
				return GetValue<PhysicalValue>("CustomMinFullDisplayValue");
			}
			set
			{
				SetValue(value, "CustomMinFullDisplayValue");
			}
		}

		[LocalizedDisplayName(typeof(CommonDataEntities), "CustomMaximumFullDisplayRangeValue")]
		public PhysicalValue CustomMaxFullDisplayValue
		{
			get
			{
				return GetValue<PhysicalValue>("CustomMaxFullDisplayValue");
			}
			set
			{
				SetValue(value, "CustomMaxFullDisplayValue");
			}
		}

		static XmxSpectrumDataEntity()
		{
			string packageId = "Lantaria.Vm600.Xmx.Configuration.FrequencyDomainToneDataEntity";
			// The first string of each definition is its persisted name, which differs from the C#
			// property name for the rectifier and the custom-range flag.
			IPropertyDefinition<XmxSpectrumDataEntity>[] properties = new IPropertyDefinition<XmxSpectrumDataEntity>[5]
			{
				new ObjectDefinition<XmxSpectrumDataEntity, Rectifier>("MeasurementQualifier", (XmxSpectrumDataEntity spectrumDataEntity) => spectrumDataEntity.PreferredRectifier, delegate(XmxSpectrumDataEntity spectrumDataEntity, Rectifier preferredRectifier)
				{
					spectrumDataEntity.PreferredRectifier = preferredRectifier;
				}),
				new ObjectDefinition<XmxSpectrumDataEntity, bool>("UseCustomFullDisplayRange", (XmxSpectrumDataEntity dataEntity) => dataEntity.UseCustomFullDisplayValues, delegate(XmxSpectrumDataEntity dataEntity, bool useCustomFullDisplayValues)
				{
					dataEntity.UseCustomFullDisplayValues = useCustomFullDisplayValues;
				}),
				new ObjectDefinition<XmxSpectrumDataEntity, bool>("UseCustomFullDisplayRange", (XmxSpectrumDataEntity dataEntity) => dataEntity.UseCustomFullDisplayValues, delegate(XmxSpectrumDataEntity dataEntity, bool useCustomFullDisplayValues)
				{
					dataEntity.UseCustomFullDisplayValues = useCustomFullDisplayValues;
				}),
				new ObjectDefinition<XmxSpectrumDataEntity, PhysicalValue>("CustomMinFullDisplayValue", (XmxSpectrumDataEntity dataEntity) => dataEntity.CustomMinFullDisplayValue, delegate(XmxSpectrumDataEntity dataEntity, PhysicalValue customMinFullDisplayValue)
				{
					dataEntity.CustomMinFullDisplayValue = customMinFullDisplayValue;
				}),
				new ObjectDefinition<XmxSpectrumDataEntity, PhysicalValue>("CustomMaxFullDisplayValue", (XmxSpectrumDataEntity dataEntity) => dataEntity.CustomMaxFullDisplayValue, delegate(XmxSpectrumDataEntity dataEntity, PhysicalValue customMaxFullDisplayValue)
				{
					dataEntity.CustomMaxFullDisplayValue = customMaxFullDisplayValue;
				})
			};
			// The factory passes the stored id to the Guid constructor, and XmxDataEntity's
			// definition is passed as the base so inherited properties are covered as well.
			PersistanceDefinition = new PersistedElementDefinition<XmxSpectrumDataEntity>(packageId, properties, (Guid id) => new XmxSpectrumDataEntity(id), XmxDataEntity.PersistanceDefinition);
		}

		/// <summary>
		/// Chains to the rectifier constructor with the shared default rectifier.
		/// </summary>
		public XmxSpectrumDataEntity()
			: this(_defaultMeasuredDataRectifier)
		{
		}

		public XmxSpectrumDataEntity(Rectifier preferredRectifier)
		{
			Initialize(preferredRectifier);
		}

		public XmxSpectrumDataEntity(Guid id)
			: base(id)
		{
			Initialize(_defaultMeasuredDataRectifier);
		}

		/// <summary>
		/// Writes through the property setter, so the rectifier is kept in the same property bag as
		/// the other stored values.
		/// </summary>
		private void Initialize(Rectifier preferredRectifier)
		{
			PreferredRectifier = preferredRectifier;
		}

		public override string GetDefaultName()
		{
			// An entity whose parent is auxiliary dynamic processing gets the auxiliary spectrum
			// default name; all others get the plain spectrum name.
			if (base.Parent is XmxAuxiliaryDynamicProcessing)
			{
				return Vm600DataEntities.DataEntityDefaultName_AuxSpectrum;
			}
			return Vm600DataEntities.DataEntityDefaultName_Spectrum;
		}

		public override void HandleParentChainChanged()
		{
			// Base handling runs first; a new parent can change the physical quantity and the
			// default limits, so the custom limits are re-matched and the effective maximum and
			// unit are announced afterwards.
			base.HandleParentChainChanged();
			UpdateFullDisplayRange();
			RaisePropertyChanged("MaxFullDisplayValue");
			RaisePropertyChanged("UnitOrNull");
		}

		public override ValidationRuleSet GetValidationRules()
		{
			ValidationRuleSet baseRules = base.GetValidationRules();
			List<IValidationRule> list = new List<IValidationRule>();
			// Checked only when both custom limits are set: the result of comparing their units
			// must equal true, otherwise an activation error reports that the units differ.
			list.Add(new ValueComparisonValidationRule<XmxSpectrumDataEntity>(ValidationResultLevel.ActivationError, (XmxSpectrumDataEntity p) => p.CustomMinFullDisplayValue.Unit.Equals(p.CustomMaxFullDisplayValue.Unit), (XmxSpectrumDataEntity p) => true, ValueComparisonType.Equals, (XmxSpectrumDataEntity _) => CommonDataEntities.CustomFullDisplayRangeValuesShouldHaveTheSameUnit, (XmxSpectrumDataEntity de) => de.CustomMinFullDisplayValue != null && de.CustomMaxFullDisplayValue != null));
			// Min must be less than max, checked only when both limits are set and share a unit,
			// so a unit mismatch reports only the rule above.
			list.Add(new ValueComparisonValidationRule<XmxSpectrumDataEntity>(ValidationResultLevel.ActivationError, (XmxSpectrumDataEntity p) => p.CustomMinFullDisplayValue, (XmxSpectrumDataEntity p) => p.CustomMaxFullDisplayValue, ValueComparisonType.Less, (XmxSpectrumDataEntity _) => CommonDataEntities.CustomMinFullDisplayRangeValueShouldLessThanCustomMaxFullDisplayRangeValue, (XmxSpectrumDataEntity de) => de.CustomMinFullDisplayValue != null && de.CustomMaxFullDisplayValue != null && de.CustomMinFullDisplayValue.Unit.Equals(de.CustomMaxFullDisplayValue.Unit)));
			List<IValidationRule> rules = list;
			return new ValidationRuleSet(GetType(), rules, baseRules);
		}

		protected override T GetProcessingBlock<T>()
		{
			// The processing block comes from the owner seen as IXmxDataEntityOwner; the result is
			// null with no owner or when the block is not a T.
			return ((IXmxDataEntityOwner)EntityOwner)?.ProcessingBlock as T;
		}

		protected override void GetParents(List<IConfigurationNode> parents)
		{
			// The owner is the only entry this method adds to the parents list.
			EntityOwner.DoIfNotNull(parents.Add);
		}

		protected override void FillMetaData(MetaDataCollection collection)
		{
			base.FillMetaData(collection);
			// Adds sampling mode, bandwidth, spectrum resolution and window type after the base
			// metadata.
			collection.Add(XmxMetaData.SamplingMode);
			collection.Add(XmxMetaData.Bandwidth);
			collection.Add(XmxMetaData.SpectrumResolution);
			collection.Add(XmxMetaData.WindowType);
		}

		private void UpdateFullDisplayRange()
		{
			// Without a physical quantity the custom limits stay unchanged.
			if (PhysicalQuantity != null)
			{
				// The helper receives the current custom value, the current quantity and a
				// fallback that yields the default limit, and its result replaces the stored
				// custom value.
				CustomMinFullDisplayValue = GetMatchingPhysicalValue(CustomMinFullDisplayValue, PhysicalQuantity, (PhysicalQuantity _) => DefaultMinFullDisplayValue);
				CustomMaxFullDisplayValue = GetMatchingPhysicalValue(CustomMaxFullDisplayValue, PhysicalQuantity, (PhysicalQuantity _) => DefaultMaxFullDisplayValue);
			}
		}
	}
}
