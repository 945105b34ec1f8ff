/*
 * Configures one frequency-domain extraction under a parent that implements
 * IDmsXtranFrequencyDomainExtractionParent, and answers per-output questions about outputs,
 * physical quantities, rectifiers and default display ranges. Most of those answers come from
 * DmsXtranFrequencyDomainExtractionTypeExtension, keyed by the current ExtractionType. Several
 * getters do not return their backing field when it is unset or no longer consistent. Instead they
 * fall back to a default: a module-dependent extraction type, the first compatible rectifier, one
 * order as the harmonic number, and the first quantity of the parent's quantity integrated
 * IntegrationCount times. CopyFrom copies the raw fields rather than these fallbacks, and
 * ValidateNode adds checks chosen by the extraction type.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
public class DmsXtranFrequencyDomainExtraction : DmsXtranExtraction
{
	private const SamplingMode SAMPLING_MODE = SamplingMode.HighSpeed;

	/// <summary>
	/// Null means no type has been chosen, so the ExtractionType getter derives one from the module
	/// each time it is read.
	/// </summary>
	private DmsXtranFrequencyDomainExtractionType? _extractionType;

	/// <summary>
	/// May hold a rectifier that the current ExtractionType does not accept. The Rectifier getter
	/// then substitutes a compatible one but leaves this field untouched.
	/// </summary>
	private Rectifier _rectifier;

	/// <summary>
	/// The stored value is returned only while it is in the tracked-frequency units group;
	/// otherwise the HarmonicNumber getter builds a default.
	/// </summary>
	private PhysicalValue _harmonicNumber;

	/// <summary>
	/// The stored value is returned only while its units group matches IntegratedUnitsGroup.
	/// </summary>
	private PhysicalQuantity _integratedPhysicalQuantity;

	public static readonly PersistedElementDefinition<DmsXtranFrequencyDomainExtraction> PersistanceDefinition = new PersistedElementDefinition<DmsXtranFrequencyDomainExtraction>(typeof(DmsXtranFrequencyDomainExtractionPersister));

	/// <summary>
	/// Holds extraction types. The first entry is the default ExtractionType whenever the
	/// processing block's module is not a DmsXstatModule.
	/// </summary>
	public static readonly DmsXtranFrequencyDomainExtractionType[] XtranSupportedRectifiers = new DmsXtranFrequencyDomainExtractionType[2]
	{
		DmsXtranFrequencyDomainExtractionType.BandPeak,
		DmsXtranFrequencyDomainExtractionType.PeakHold
	};

	/// <summary>
	/// The first entry is the default ExtractionType inside a DmsXstatModule. ValidateNode also
	/// accepts only these two types there.
	/// </summary>
	public static readonly DmsXtranFrequencyDomainExtractionType[] XstatSupportedRectifiers = new DmsXtranFrequencyDomainExtractionType[2]
	{
		DmsXtranFrequencyDomainExtractionType.BandEnergy,
		DmsXtranFrequencyDomainExtractionType.Harmonics
	};

	/// <summary>
	/// Together with the maximum below and the multiple-of-one-order check in ValidateNode, a
	/// Harmonics extraction must use a whole order from 1 to 100.
	/// </summary>
	public static readonly PhysicalValue MinInclusiveHarmonicNumber = new PhysicalValue(1f, SystemUnitsProvider.Units.Orders, convertToReferenceUnit: true);

	public static readonly PhysicalValue MaxInclusiveHarmonicNumber = new PhysicalValue(100f, SystemUnitsProvider.Units.Orders, convertToReferenceUnit: true);

	/// <summary>
	/// Bounds for SubHarmonics, both exclusive: 0.5 order passes, while 0 and 1 order both fail.
	/// </summary>
	public static readonly PhysicalValue MinExclusiveSubHarmonicNumber = new PhysicalValue(0f, SystemUnitsProvider.Units.Orders, convertToReferenceUnit: true);

	public static readonly PhysicalValue MaxExclusiveSubHarmonicNumber = new PhysicalValue(1f, SystemUnitsProvider.Units.Orders, convertToReferenceUnit: true);

	/// <summary>
	/// The integration counts that ValidateNode accepts. The setter of IntegrationCount itself
	/// accepts any int.
	/// </summary>
	public static readonly int[] SupportedIntegrationCount = new int[5] { 0, 1, 2, 3, 4 };

	/// <summary>
	/// Recomputed on every read, so changing IntegrationCount or the parent's quantity changes the
	/// group at once.
	/// </summary>
	private UnitsGroup IntegratedUnitsGroup
	{
		get
		{
			PhysicalQuantity physicalQuantity = ExtractionParent?.PhysicalQuantity;
			if (!(physicalQuantity != null))
			{
				// There is no parent, or the parent has no physical quantity, so there is no
				// group; IntegratedPhysicalQuantity then falls back to its stored field.
				return null;
			}
			return physicalQuantity.GetTimeIntegratedUnitGroup(IntegrationCount);
		}
	}

	/// <summary>
	/// Scales the parent's default full-display values in both GetDefault…FullDisplayValue methods
	/// to match the integrated quantity.
	/// </summary>
	private float DefaultFullDisplayValueIntegrationFactor => global::Lantaria.Dms.IntegrationMath.GetIntegrationFactor(IntegrationCount);

	protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranFrequencyDomainExtraction;

	/// <summary>
	/// These three output numbers, like the output count, depend only on ExtractionType, so
	/// changing the type remaps which output carries amplitude, phase or frequency.
	/// </summary>
	public override int AmplitudeOutputNumber => DmsXtranFrequencyDomainExtractionTypeExtension.GetAmplitudeOutputNumber(ExtractionType);

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override int PhaseOutputNumber => DmsXtranFrequencyDomainExtractionTypeExtension.GetPhaseOutputNumber(ExtractionType);

	public override int FrequencyOutputNumber => DmsXtranFrequencyDomainExtractionTypeExtension.GetFrequencyOutputNumber(ExtractionType);

	/// <summary>
	/// Null when there is no parent or the parent does not implement the interface, because
	/// GetExtractionParent uses an "as" cast.
	/// </summary>
	public IDmsXtranFrequencyDomainExtractionParent ExtractionParent => GetExtractionParent<IDmsXtranFrequencyDomainExtractionParent>();

	public DmsXtranFrequencyDomainExtractionType ExtractionType
	{
		get
		{
			DmsXtranFrequencyDomainExtractionType? dmsXtranFrequencyDomainExtractionType = _extractionType;
			// Example: unset inside a DmsXstatModule gives BandEnergy. Unset anywhere else gives
			// BandPeak, including when there is no processing block or module.
			if (!dmsXtranFrequencyDomainExtractionType.HasValue)
			{
				if (!(base.ProcessingBlock?.Module is DmsXstatModule))
				{
					return XtranSupportedRectifiers.First();
				}
				return XstatSupportedRectifiers.First();
			}
			return dmsXtranFrequencyDomainExtractionType.GetValueOrDefault();
		}
		set
		{
			_extractionType = value;
		}
	}

	public Rectifier Rectifier
	{
		get
		{
			// A stored rectifier survives type changes. If it is hidden by a switch to an
			// incompatible type, switching back makes it visible again. FirstOrDefault yields the
			// type's first compatible rectifier, or the default value when the list is empty.
			if (_rectifier == null || !DmsXtranFrequencyDomainExtractionTypeExtension.GetCompatibleRectifiers(ExtractionType).Contains(_rectifier))
			{
				return DmsXtranFrequencyDomainExtractionTypeExtension.GetCompatibleRectifiers(ExtractionType).FirstOrDefault();
			}
			return _rectifier;
		}
		set
		{
			_rectifier = value;
		}
	}

	public PhysicalValue BandStart
	{
		get
		{
			return GetValue<PhysicalValue>("PBR");
		}
		set
		{
			SetValue(value, "PBR");
		}
	}

	public PhysicalValue BandStop
	{
		get
		{
			return GetValue<PhysicalValue>("PER");
		}
		set
		{
			SetValue(value, "PER");
		}
	}

	public PhysicalValue HarmonicNumber
	{
		get
		{
			// Example: a value stored in Hertz is not in the tracked-frequency group, so a fresh
			// one-order value converted to that quantity's default unit is returned. Because it is
			// built on each call, changes made to it are not stored.
			if (_harmonicNumber == null || !_harmonicNumber.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.TrackedFrequency))
			{
				return new PhysicalValue(1f, SystemUnitsProvider.Units.Orders, convertToReferenceUnit: true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.TrackedFrequency.DefaultUnit);
			}
			return _harmonicNumber;
		}
		set
		{
			_harmonicNumber = value;
		}
	}

	/// <summary>
	/// Drives both IntegratedUnitsGroup and the integration factor, so it must be set before either
	/// is read.
	/// </summary>
	public int IntegrationCount { get; set; }

	public PhysicalQuantity IntegratedPhysicalQuantity
	{
		get
		{
			// Example: after IntegrationCount goes from 0 to 1, a stored quantity of the
			// unintegrated group no longer matches. The getter then returns the first quantity of
			// the once-integrated group until a matching one is set.
			if (_integratedPhysicalQuantity == null || !_integratedPhysicalQuantity.UnitsGroup.Equals(IntegratedUnitsGroup))
			{
				if (IntegratedUnitsGroup != null && IntegratedUnitsGroup.PhysicalQuantities.Count > 0)
				{
					return IntegratedUnitsGroup.PhysicalQuantities[0];
				}
				// With no group or an empty group, the stored field is returned as it is, which
				// may be null or mismatched.
				return _integratedPhysicalQuantity;
			}
			return _integratedPhysicalQuantity;
		}
		set
		{
			_integratedPhysicalQuantity = value;
		}
	}

	public PhysicalQuantity PhysicalQuantity
	{
		get
		{
			// Without an integrated quantity, outputs use the parent's quantity directly; both can
			// be null.
			if (IntegratedPhysicalQuantity == null)
			{
				return ExtractionParent?.PhysicalQuantity;
			}
			return IntegratedPhysicalQuantity;
		}
	}

	/// <summary>
	/// Both limits are null when there is no parent, which matters to the band and harmonic checks
	/// in ValidateNode.
	/// </summary>
	public PhysicalValue MinInclusiveBandLimit => ExtractionParent?.MinInclusiveBandLimit;

	public PhysicalValue MaxInclusiveBandLimit => ExtractionParent?.MaxInclusiveBandLimit;

	/// <summary>
	/// With both edges at 0 Hz, the BandStart-less-than-BandStop check fails, so a new band-type
	/// extraction reports an activation error until the band is widened.
	/// </summary>
	public DmsXtranFrequencyDomainExtraction()
	{
		BandStart = new PhysicalValue(0f, SystemUnitsProvider.Units.Hertz, convertToReferenceUnit: true);
		BandStop = new PhysicalValue(0f, SystemUnitsProvider.Units.Hertz, convertToReferenceUnit: true);
	}

	/// <summary>
	/// Unlike the parameterless constructor, this one leaves BandStart and BandStop unset here.
	/// </summary>
	internal DmsXtranFrequencyDomainExtraction(Guid id)
		: base(id)
	{
	}

	public override int[] GetCurrentlyAvailableOutputNumbers()
	{
		// Outputs are numbered contiguously from zero, for example a count of 3 gives {0, 1, 2}.
		// This matches the range check in IsCurrentlyAvailableOutputNumber.
		int[] array = new int[DmsXtranFrequencyDomainExtractionTypeExtension.GetOutputCount(ExtractionType)];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = i;
		}
		return array;
	}

	public override string GetOutputNumberText(int outputNumber)
	{
		return DmsXtranFrequencyDomainExtractionTypeExtension.GetOutputNumberText(ExtractionType, outputNumber);
	}

	public override bool IsCurrentlyAvailableOutputNumber(int outputNumber)
	{
		if (outputNumber >= 0)
		{
			return outputNumber < DmsXtranFrequencyDomainExtractionTypeExtension.GetOutputCount(ExtractionType);
		}
		return false;
	}

	public override PhysicalQuantity GetPhysicalQuantity(int outputNumber)
	{
		// The parent's sampling mode is required here, so there is no HighSpeed fallback as in the
		// display-value methods.
		if (ExtractionParent == null)
		{
			return null;
		}
		return DmsXtranFrequencyDomainExtractionTypeExtension.GetPhysicalQuantity(ExtractionType, outputNumber, PhysicalQuantity, ExtractionParent.SamplingMode);
	}

	public override PhysicalValue GetDefaultMinFullDisplayValue(int outputNumber)
	{
		PhysicalQuantity physicalQuantity = IntegratedPhysicalQuantity;
		PhysicalValue physicalValue = ExtractionParent?.DefaultMinFullDisplayValue;
		PhysicalValue physicalValue2 = null;
		// The parent value is converted to its reference unit and multiplied by the integration
		// factor. The product is read in the integrated quantity's reference unit and shown in its
		// default unit. For example, 10 reference units with factor f become 10·f. Without either
		// input, null is passed on.
		if (physicalQuantity != null && physicalValue != null)
		{
			physicalValue2 = new PhysicalValue(physicalValue.ConvertToReference().Value * DefaultFullDisplayValueIntegrationFactor, physicalQuantity.ReferenceUnit, convertToReferenceUnit: true).ConvertTo(physicalQuantity.DefaultUnit);
		}
		// Without a parent, HighSpeed is assumed. BandStart is the band edge handed to the minimum
		// calculation.
		SamplingMode samplingMode = ExtractionParent?.SamplingMode ?? SamplingMode.HighSpeed;
		// RoundSignificantDigits runs only when the extension returns a value; a null result stays
		// null.
		return DmsXtranFrequencyDomainExtractionTypeExtension.GetMinFullDisplayValue(ExtractionType, outputNumber, physicalValue2, samplingMode, BandStart)?.RoundSignificantDigits();
	}

	public override PhysicalValue GetDefaultMaxFullDisplayValue(int outputNumber)
	{
		PhysicalQuantity physicalQuantity = IntegratedPhysicalQuantity;
		PhysicalValue physicalValue = ExtractionParent?.DefaultMaxFullDisplayValue;
		PhysicalValue physicalValue2 = null;
		// Mirrors the minimum calculation, using the parent's default maximum and BandStop
		// instead.
		if (physicalQuantity != null && physicalValue != null)
		{
			physicalValue2 = new PhysicalValue(physicalValue.ConvertToReference().Value * DefaultFullDisplayValueIntegrationFactor, physicalQuantity.ReferenceUnit, convertToReferenceUnit: true).ConvertTo(physicalQuantity.DefaultUnit);
		}
		SamplingMode samplingMode = ExtractionParent?.SamplingMode ?? SamplingMode.HighSpeed;
		return DmsXtranFrequencyDomainExtractionTypeExtension.GetMaxFullDisplayValue(ExtractionType, outputNumber, physicalValue2, samplingMode, BandStop)?.RoundSignificantDigits();
	}

	public override Rectifier GetMeasuredDataRectifier(int outputNumber)
	{
		// The extension decides per output whether the configured Rectifier or another one
		// describes the measured data.
		return DmsXtranFrequencyDomainExtractionTypeExtension.GetMeasuredRectifier(ExtractionType, outputNumber, Rectifier);
	}

	public override float GetValue(ILantariaStaticDataItem item, int outputNumber)
	{
		return DmsXtranFrequencyDomainExtractionTypeExtension.GetValue(ExtractionType, item, outputNumber);
	}

	public override Rectifier GetPreferredDataRectifier(int outputNumber)
	{
		// Only output 0 uses this extraction's own Rectifier; every other output keeps the base
		// class's choice.
		if (outputNumber != 0)
		{
			return base.GetPreferredDataRectifier(outputNumber);
		}
		return Rectifier;
	}

	protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
	{
		// The base copy runs first. If the source is not a frequency-domain extraction, only the
		// base state is copied.
		base.CopyFrom(sourceNode, cloneManager);
		DmsXtranFrequencyDomainExtraction dmsXtranFrequencyDomainExtraction = sourceNode as DmsXtranFrequencyDomainExtraction;
		if (dmsXtranFrequencyDomainExtraction != null)
		{
			// Raw fields are copied, so an unset type or harmonic number stays unset and resolves
			// against the copy's own module and units.
			_extractionType = dmsXtranFrequencyDomainExtraction._extractionType;
			_rectifier = dmsXtranFrequencyDomainExtraction._rectifier;
			// Band edges and the harmonic number are cloned. The rectifier and integrated quantity
			// are assigned directly, without Clone.
			BandStart = ((dmsXtranFrequencyDomainExtraction.BandStart != null) ? dmsXtranFrequencyDomainExtraction.BandStart.Clone() : null);
			BandStop = ((dmsXtranFrequencyDomainExtraction.BandStop != null) ? dmsXtranFrequencyDomainExtraction.BandStop.Clone() : null);
			_harmonicNumber = ((dmsXtranFrequencyDomainExtraction._harmonicNumber != null) ? dmsXtranFrequencyDomainExtraction._harmonicNumber.Clone() : null);
			IntegrationCount = dmsXtranFrequencyDomainExtraction.IntegrationCount;
			_integratedPhysicalQuantity = dmsXtranFrequencyDomainExtraction._integratedPhysicalQuantity;
		}
	}

	protected override T GetExtractionParent<T>()
	{
		// Null when the parent is missing or of another type; ExtractionParent relies on this.
		return base.Parent as T;
	}

	protected override void ValidateNode(ValidationResultCollection results)
	{
		base.ValidateNode(results);
		// Only inside a DmsXstatModule is the extraction type checked against a list, here
		// XstatSupportedRectifiers.
		if (base.ProcessingBlock.Module is DmsXstatModule)
		{
			ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.ExtractionType, ValidationResultLevel.ActivationError, "PTY", new EnumerationValidator<DmsXtranFrequencyDomainExtraction, DmsXtranFrequencyDomainExtractionType>(XstatSupportedRectifiers), results);
		}
		// Band edges are checked only for the two band types, starting with null checks on both.
		if (ExtractionType == DmsXtranFrequencyDomainExtractionType.BandEnergy || ExtractionType == DmsXtranFrequencyDomainExtractionType.BandPeak)
		{
			ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.BandStart, ValidationResultLevel.ActivationError, "PBR", Singleton<NotNullValidator<DmsXtranFrequencyDomainExtraction, PhysicalValue>>.Instance, results);
			ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.BandStop, ValidationResultLevel.ActivationError, "PER", Singleton<NotNullValidator<DmsXtranFrequencyDomainExtraction, PhysicalValue>>.Instance, results);
			if (BandStart != null && BandStop != null)
			{
				// The unit of BandStop is read immediately, not through the lambda. This line and the
				// ones after it dereference both band edges, so they run only when neither edge is null.
				ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.BandStart.Unit.UnitsGroup, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.FrequencyExtractionHaveNotTheSameBandStartStopUnitGroup, "PBR", new EquatableValidator<DmsXtranFrequencyDomainExtraction, UnitsGroup>(BandStop.Unit.UnitsGroup), results);
				// Ordering is compared only when both edges share a units group; a group mismatch
				// has just been reported on its own.
				if (BandStart.Unit.UnitsGroup.Equals(BandStop.Unit.UnitsGroup))
				{
					ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.BandStart, ValidationResultLevel.ActivationError, "PBR", new ComparisonWithValidator<DmsXtranFrequencyDomainExtraction, PhysicalValue>(ComparisonOperator.Less, (DmsXtranFrequencyDomainExtraction e) => e.BandStop, "PER"), results);
				}
				// If either edge is in tracked-frequency units, the block needs a speed reference
				// and BandStart must be at least 0 orders. The parent's band limits are then not
				// applied.
				if (SystemUnitsProvider.PhysicalQuantities.TrackedFrequency.Units.Contains(BandStart.Unit) || SystemUnitsProvider.PhysicalQuantities.TrackedFrequency.Units.Contains(BandStop.Unit))
				{
					ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.ProcessingBlock.GetSpeedReference(), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.BandStartStopExpressedInOrderMustHaveSpeedReference, "PBR", Singleton<NotNullValidator<DmsXtranFrequencyDomainExtraction, IScalarDataEntity>>.Instance, results);
					ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.BandStart, ValidationResultLevel.ActivationError, "PBR", new ComparisonValidator<DmsXtranFrequencyDomainExtraction, PhysicalValue>(ComparisonOperator.GreaterOrEquals, new PhysicalValue(0f, SystemUnitsProvider.Units.Orders, convertToReferenceUnit: true)), results);
				}
				else
				{
					// Absolute-frequency band, for example 10 Hz to 500 Hz: the start must be at
					// least the parent's minimum and the stop at most its maximum.
					ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.BandStart, ValidationResultLevel.ActivationError, "PBR", new ComparisonWithValidator<DmsXtranFrequencyDomainExtraction, PhysicalValue>(ComparisonOperator.GreaterOrEquals, (DmsXtranFrequencyDomainExtraction e) => e.MinInclusiveBandLimit, "TMI"), results);
					ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.BandStop, ValidationResultLevel.ActivationError, "PER", new ComparisonWithValidator<DmsXtranFrequencyDomainExtraction, PhysicalValue>(ComparisonOperator.LessOrEqual, (DmsXtranFrequencyDomainExtraction e) => e.MaxInclusiveBandLimit, "TMA"), results);
				}
			}
		}
		if (ExtractionType == DmsXtranFrequencyDomainExtractionType.Harmonics || ExtractionType == DmsXtranFrequencyDomainExtractionType.SubHarmonics)
		{
			// Both harmonic types need a non-null harmonic number in the tracked-frequency group.
			ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.HarmonicNumber, ValidationResultLevel.ActivationError, "HNR", Singleton<NotNullValidator<DmsXtranFrequencyDomainExtraction, PhysicalValue>>.Instance, results);
			ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.HarmonicNumber, ValidationResultLevel.ActivationError, "HNR", new PhysicalValueUnitsGroupValidator<DmsXtranFrequencyDomainExtraction>(SystemUnitsProvider.PhysicalQuantities.TrackedFrequency), results);
		}
		if (ExtractionType == DmsXtranFrequencyDomainExtractionType.Harmonics)
		{
			// Example: 2.5 orders fails the multiple-of-one check, 101 fails the maximum, and 3
			// passes all three.
			ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.HarmonicNumber, ValidationResultLevel.ActivationError, "HNR", new ComparisonValidator<DmsXtranFrequencyDomainExtraction, PhysicalValue>(ComparisonOperator.GreaterOrEquals, MinInclusiveHarmonicNumber), results);
			ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.HarmonicNumber, ValidationResultLevel.ActivationError, "HNR", new ComparisonValidator<DmsXtranFrequencyDomainExtraction, PhysicalValue>(ComparisonOperator.LessOrEqual, MaxInclusiveHarmonicNumber), results);
			ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.HarmonicNumber, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.FrequencyDomainExtractionHarmonicNumberInt, "HNR", new PhysicalValueMultipleOfValidator<DmsXtranFrequencyDomainExtraction>(new PhysicalValue(1f, SystemUnitsProvider.Units.Orders, convertToReferenceUnit: true)), results);
			// The comparison with the parent's maximum runs only when both values share a units
			// group.
			if (HarmonicNumber.Unit.UnitsGroup.Equals(MaxInclusiveBandLimit.Unit.UnitsGroup))
			{
				ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.HarmonicNumber, ValidationResultLevel.ActivationError, "HNR", new ComparisonWithValidator<DmsXtranFrequencyDomainExtraction, PhysicalValue>(ComparisonOperator.LessOrEqual, (DmsXtranFrequencyDomainExtraction e) => e.MaxInclusiveBandLimit, "TMA"), results);
			}
		}
		if (ExtractionType == DmsXtranFrequencyDomainExtractionType.SubHarmonics)
		{
			// No whole-number check here, so any fraction strictly between 0 and 1 order is
			// accepted.
			ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.HarmonicNumber, ValidationResultLevel.ActivationError, "HNR", new ComparisonValidator<DmsXtranFrequencyDomainExtraction, PhysicalValue>(ComparisonOperator.Greater, MinExclusiveSubHarmonicNumber), results);
			ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.HarmonicNumber, ValidationResultLevel.ActivationError, "HNR", new ComparisonValidator<DmsXtranFrequencyDomainExtraction, PhysicalValue>(ComparisonOperator.Less, MaxExclusiveSubHarmonicNumber), results);
		}
		if (DmsXtranFrequencyDomainExtractionTypeExtension.IsTachoInputChannelNeeded(ExtractionType))
		{
			// The error is raised when the parent's TachoInputChannel is null, and it is reported
			// under the same key as the extraction-type check.
			ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.ExtractionParent, ValidationResultLevel.ActivationError, "PTY", new SubPropertyValidator<DmsXtranFrequencyDomainExtraction, IDmsXtranFrequencyDomainExtractionParent, IDmsRealTimeNetworkTachoChannel>(Singleton<NotNullValidator<IDmsXtranFrequencyDomainExtractionParent, IDmsRealTimeNetworkTachoChannel>>.Instance, (IDmsXtranFrequencyDomainExtractionParent p) => p.TachoInputChannel, DmsValidationResultMessageProvider.FrequencyDomainExtractionTachoInputNeeded), results);
		}
		// IntegratedPhysicalQuantity fails when nothing is stored and the parent supplies no
		// usable integrated units group.
		ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.IntegrationCount, ValidationResultLevel.ActivationError, "ICO", new EnumerationValidator<DmsXtranFrequencyDomainExtraction, int>(SupportedIntegrationCount), results);
		ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.IntegratedPhysicalQuantity, ValidationResultLevel.ActivationError, "ICO", Singleton<NotNullValidator<DmsXtranFrequencyDomainExtraction, PhysicalQuantity>>.Instance, results);
		ConfigurationValidable.ValidateProperty(this, (DmsXtranFrequencyDomainExtraction e) => e.IntegrationCount, ValidationResultLevel.ActivationError, "ICO", new EnumerationValidator<DmsXtranFrequencyDomainExtraction, int>(SupportedIntegrationCount), results);
		// Only a warning: activation is not blocked when none of the extraction's data entities is
		// active.
		ConfigurationValidable.ValidateProperty(this, (DmsXtranExtraction p) => p.DataEntities.Any((DmsXtranStaticDataEntity e) => e.IsActive), ValidationResultLevel.Warning, LantariaValidationResultMessageProvider.ExtractionsHasNotActiveOutputs, "en", new ComparisonValidator<DmsXtranExtraction, bool>(ComparisonOperator.Equal, reference: true), results);
	}
}
