/*
 * Combines two single-axis spectrum entities, X and Y, into one full-spectrum data entity that
 * belongs to a shaft-relative processing block. Most read-only members take their value from the X
 * spectrum and fall back to Y when X is null, so either spectrum alone can answer them. The phase
 * members throw, and HasPhase reports false. Validation requires both spectra, equal line counts,
 * and that each spectrum's channel block matches the matching X or Y block of the owning
 * shaft-relative block. The static constructor registers how X and Y are persisted and how
 * instances are rebuilt from an id.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Generic;

public class GenericFullSpectrumDataEntity : GenericDynamicDataEntity, ISpectrumDataEntity, IGenericShaftRelativeDataEntity
{
    /// <summary>
    /// Assigned once in the static constructor and returned by ElementDefinition.
    /// </summary>
    public static readonly PersistedElementDefinition<GenericFullSpectrumDataEntity> PersistanceDefinition;

    protected override ConfigurationNodeType NodeType => GenericConfigurationNodeTypeProvider.GenericFullSpectrumDataEntity;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public override DataType DataType => DataType.Spectrum;

    /// <summary>
    /// Read through GetValue, and the attribute ties this value to the Parent property. It is also
    /// what Point and GetProcessingBlock return.
    /// </summary>
    [DependsOnProperty("Parent")]
    public GenericShaftRelativeProcessingBlock GenericShaftRelativeProcessingBlock => GetValue<GenericShaftRelativeProcessingBlock>();

    public override IPoint Point => GenericShaftRelativeProcessingBlock;

	/// <summary>
	/// Prefers X, uses Y when X is null, and yields null when both are null.
	/// </summary>
	public override Rectifier MeasuredDataRectifier
	{
		get
		{
			if (XSpectrum == null)
			{
				return YSpectrum?.MeasuredDataRectifier;
			}
			return XSpectrum.MeasuredDataRectifier;
		}
	}

	/// <summary>
	/// Returns 0 unless both spectra exist and each has a positive line count. For example, X and Y
	/// with 401 lines each give 401 + 401 - 1 = 801.
	/// </summary>
	public int LineCount
	{
		get
		{
			if (XSpectrum != null && YSpectrum != null && XSpectrum.LineCount > 0 && YSpectrum.LineCount > 0)
			{
				return XSpectrum.LineCount + YSpectrum.LineCount - 1;
			}
			return 0;
		}
	}

	public bool IsFullSpectrum => true;

    public GenericSpectrumDataEntity XSpectrum { get; set; }

    public GenericSpectrumDataEntity YSpectrum { get; set; }

    /// <summary>
    /// Always equals the default value, so there is no separate user-set maximum here.
    /// </summary>
    public PhysicalValue MaxFullDisplayValue => DefaultMaxFullDisplayValue;

	public PhysicalValue MinFullDisplayValue => DefaultMinFullDisplayValue;

	/// <summary>
	/// Takes the larger of the two spectra's default maxima. Either argument can be null when a
	/// spectrum is missing.
	/// </summary>
	public PhysicalValue DefaultMaxFullDisplayValue => PhysicalValue.Max(XSpectrum?.DefaultMaxFullDisplayValue, YSpectrum?.DefaultMaxFullDisplayValue);

	/// <summary>
	/// Zero in the quantity's default unit, or null when PhysicalQuantity is not set.
	/// </summary>
	public PhysicalValue DefaultMinFullDisplayValue => (PhysicalQuantity != null) ? new PhysicalValue(0f, PhysicalQuantity.DefaultUnit, true) : null;

	[NotNullValidation(ValidationResultLevel.SavingError)]
	public PhysicalValue FrequencyMaxFullDisplayValue
	{
		get
		{
			if (XSpectrum == null)
			{
				return ((ISpectrumDataEntity)YSpectrum)?.FrequencyMaxFullDisplayValue;
			}
			return ((ISpectrumDataEntity)XSpectrum).FrequencyMaxFullDisplayValue;
		}
	}

	[NotNullValidation(ValidationResultLevel.SavingError)]
	public PhysicalValue FrequencyMinFullDisplayValue
	{
		get
		{
			// Mirrors the maximum about zero using the same X-then-Y priority as
			// FrequencyMaxFullDisplayValue. For example, a 500 Hz maximum gives -500 Hz, which
			// yields a range symmetric around zero.
			if (XSpectrum != null)
			{
				return ((ISpectrumDataEntity)XSpectrum).FrequencyMaxFullDisplayValue * -1f;
			}
			if (YSpectrum != null)
			{
				return ((ISpectrumDataEntity)YSpectrum).FrequencyMaxFullDisplayValue * -1f;
			}
			return null;
		}
	}

	/// <summary>
	/// All four phase members throw NotSupportedException, so callers must check HasPhase, which is
	/// false, before reading them.
	/// </summary>
	public Rectifier PhasePreferredRectifier => throw new NotSupportedException();

	public Rectifier PhaseMeasuredDataRectifier => throw new NotSupportedException();

	public PhysicalValue PhaseMaxFullDisplayValue => throw new NotSupportedException();

	public PhysicalValue PhaseMinFullDisplayValue => throw new NotSupportedException();

	public bool HasPhase => false;

	public string WindowTypeInfo
	{
		get
		{
			if (XSpectrum == null)
			{
				return YSpectrum?.WindowTypeInfo;
			}
			return XSpectrum.WindowTypeInfo;
		}
	}

	public ISamplingSettings Sampling
	{
		get
		{
			if (XSpectrum == null)
			{
				return YSpectrum?.SamplingSettings;
			}
			return XSpectrum.SamplingSettings;
		}
	}

	public PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
	{
		if (XSpectrum == null)
		{
			return YSpectrum?.GetFrequencyPhysicalQuantity(samplingMode);
		}
		return XSpectrum.GetFrequencyPhysicalQuantity(samplingMode);
	}

	public GenericFullSpectrumDataEntity()
	{
	}

	/// <summary>
	/// Used only by the persistence factory to rebuild an instance with a stored id.
	/// </summary>
	private GenericFullSpectrumDataEntity(Guid id)
		: base(id)
	{
	}

	/// <summary>
	/// Resolves through the shaft-relative block. The result is null when that block is missing or
	/// is not a T.
	/// </summary>
	protected override T GetProcessingBlock<T>()
	{
		return GenericShaftRelativeProcessingBlock as T;
	}

	protected override void ValidateNode(ValidationResultCollection results)
	{
		// Base checks run first, so their results come before the spectrum-specific ones in the
		// collection.
		base.ValidateNode(results);
		// The two identifier strings are reused below, so every X-related and Y-related result is
		// grouped under the same key.
		this.ValidateProperty((GenericFullSpectrumDataEntity e) => e.XSpectrum, ValidationResultLevel.SavingError, "55D5A2D5-E46E-40D2-8155-09DFC586B910", NotNullValidator<GenericFullSpectrumDataEntity, GenericSpectrumDataEntity>.Instance, results);
		this.ValidateProperty((GenericFullSpectrumDataEntity e) => e.YSpectrum, ValidationResultLevel.SavingError, "8F9F8E43-7675-4EA2-9A35-68732009D476", NotNullValidator<GenericFullSpectrumDataEntity, GenericSpectrumDataEntity>.Instance, results);
		// The remaining lambdas dereference both spectra, so they run only when neither is null.
		if (XSpectrum != null && YSpectrum != null)
		{
			// Both spectra must have the same line count. nullValid lets a null comparison value
			// pass.
			this.ValidateProperty((GenericFullSpectrumDataEntity e) => e.XSpectrum.LineCount, ValidationResultLevel.SavingError, GenericValidationResultMessageProvider.NotSameXWaveformAndYWaveformPointCount, "55D5A2D5-E46E-40D2-8155-09DFC586B910", new EquatableWithValidator<GenericFullSpectrumDataEntity, int>((GenericFullSpectrumDataEntity e) => e.YSpectrum.LineCount, "8F9F8E43-7675-4EA2-9A35-68732009D476", nullValid: true), results);
			// Each spectrum's channel block must be the same block as the matching X or Y block of
			// the shaft-relative parent.
			this.ValidateProperty((GenericFullSpectrumDataEntity e) => e.XSpectrum.GenericChannelProcessingBlock, ValidationResultLevel.SavingError, GenericValidationResultMessageProvider.XSpectrumPbNotConsistentWithXPb, "55D5A2D5-E46E-40D2-8155-09DFC586B910", new EquatableWithValidator<GenericFullSpectrumDataEntity, GenericChannelProcessingBlock>((GenericFullSpectrumDataEntity e) => e.GenericShaftRelativeProcessingBlock.XProcessingBlock, "55D5A2D5-E46E-40D2-8155-09DFC586B910", nullValid: true), results);
			this.ValidateProperty((GenericFullSpectrumDataEntity e) => e.YSpectrum.GenericChannelProcessingBlock, ValidationResultLevel.SavingError, GenericValidationResultMessageProvider.YSpectrumPbNotConsistentWithYPb, "8F9F8E43-7675-4EA2-9A35-68732009D476", new EquatableWithValidator<GenericFullSpectrumDataEntity, GenericChannelProcessingBlock>((GenericFullSpectrumDataEntity e) => e.GenericShaftRelativeProcessingBlock.YProcessingBlock, "8F9F8E43-7675-4EA2-9A35-68732009D476", nullValid: true), results);
		}
	}

	static GenericFullSpectrumDataEntity()
	{
		// Persists XSpectrum and YSpectrum as child objects. It builds instances through the
		// private id constructor and extends the base class's definition.
		PersistanceDefinition = new PersistedElementDefinition<GenericFullSpectrumDataEntity>("GenericFullSpectrumDataEntity", new IPropertyDefinition<GenericFullSpectrumDataEntity>[2]
		{
            new ObjectDefinition<GenericFullSpectrumDataEntity, GenericSpectrumDataEntity>("XSpectrum", (GenericFullSpectrumDataEntity n) => n.XSpectrum, delegate(GenericFullSpectrumDataEntity n, GenericSpectrumDataEntity v)
            {
                n.XSpectrum = v;
            }, false),
            new ObjectDefinition<GenericFullSpectrumDataEntity, GenericSpectrumDataEntity>("YSpectrum", (GenericFullSpectrumDataEntity n) => n.YSpectrum, delegate(GenericFullSpectrumDataEntity n, GenericSpectrumDataEntity v)
            {
                n.YSpectrum = v;
            }, false)
        }, (Guid id) => new GenericFullSpectrumDataEntity(id), GenericDynamicDataEntity.PersistanceDefinition, null);
	}
}
