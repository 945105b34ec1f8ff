/*
 * Presents one full spectrum built from two shaft-relative channels. The parent is treated as a
 * dual shaft-relative processing block, and the X and Y spectra come from the secondary path of
 * its X and Y blocks. Most properties come from those two spectra, taking X first and falling back
 * to Y; display bounds combine both, and line counts are summed. Phase members are not available.
 * Validation asks for both full display bounds and checks phase on each spectrum present, and
 * corresponding links return the two source spectra.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

public class DmsXtranFullSpectrumDataEntity : DmsXtranDataEntity, IDmsXtranFullSpectrumDataEntity, IDmsXtranDualShaftRelativeDataEntity
{
	/// <summary>
	/// Declares no persisted properties of its own and builds instances through the private Guid
	/// constructor, layering on the base data entity definition.
	/// </summary>
	public static readonly PersistedElementDefinition<DmsXtranFullSpectrumDataEntity>
		PersistanceDefinition = new(nameof(DmsXtranFullSpectrumDataEntity),
			[],
			id => new DmsXtranFullSpectrumDataEntity(id),
			DmsXtranDataEntity.PersistanceDefinition);

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	/// <summary>
	/// Activation depends on the disabled flag, the parent and both source spectra together.
	/// </summary>
	public override ActivationState ActivationState => DetermineActivationState(IsDisabled, Parent, XSpectrum, YSpectrum);

	public override IEnumerable<ILantariaEntity> SourceEntities => [XSpectrum, YSpectrum];
	ISamplingSettings IDynamicDataEntity.Sampling => Sampling;

	/// <summary>
	/// Stays zero unless both spectra exist and each has lines; for example 400 X lines and 400 Y
	/// lines give 800.
	/// </summary>
	public int LineCount =>
		XSpectrum is not null && YSpectrum is not null && XSpectrum.LineCount > 0 && YSpectrum.LineCount > 0
			? XSpectrum.LineCount + YSpectrum.LineCount
			: 0;

	public bool IsFullSpectrum => true;

	public PhysicalValue MaxFullDisplayValue => DefaultMaxFullDisplayValue;
	public PhysicalValue MinFullDisplayValue => DefaultMinFullDisplayValue;

	/// <summary>
	/// The full display range spans both channels: the larger default maximum and the smaller
	/// default minimum of the two spectra.
	/// </summary>
	public PhysicalValue DefaultMaxFullDisplayValue =>
		PhysicalValue.Max(XSpectrum?.DefaultMaxFullDisplayValue, YSpectrum?.DefaultMaxFullDisplayValue);

	public PhysicalValue DefaultMinFullDisplayValue =>
		PhysicalValue.Min(XSpectrum?.DefaultMinFullDisplayValue, YSpectrum?.DefaultMinFullDisplayValue);

	[NotNullValidation(ValidationResultLevel.ActivationError)]
	public PhysicalValue FrequencyMaxFullDisplayValue => XSpectrum?.FrequencyMaxFullDisplayValue ?? YSpectrum?.FrequencyMaxFullDisplayValue;

	/// <summary>
	/// Mirrors the maximum frequency around zero, so a maximum of 1000 Hz gives a minimum of -1000
	/// Hz. The maximum is taken from X if that spectrum exists, otherwise from Y, and the result is
	/// null when neither exists.
	/// </summary>
	[NotNullValidation(ValidationResultLevel.ActivationError)]
	public PhysicalValue FrequencyMinFullDisplayValue => XSpectrum is not null
		? XSpectrum.FrequencyMaxFullDisplayValue * -1f
		: YSpectrum is not null ? YSpectrum.FrequencyMaxFullDisplayValue * -1f : null;

	protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranFullSpectrumDataEntity;

	public override DataType DataType => DataType.Spectrum;

	public override PhysicalQuantity PhysicalQuantity => XSpectrum?.PhysicalQuantity ?? YSpectrum?.PhysicalQuantity;

	public override Rectifier MeasuredDataRectifier => XSpectrum?.MeasuredDataRectifier ?? YSpectrum?.MeasuredDataRectifier;

	public DmsXtranDualShaftRelativeProcessingBlock DualShaftRelativeProcessingBlock
		=> Parent as DmsXtranDualShaftRelativeProcessingBlock;

	public override IPoint Point => DualShaftRelativeProcessingBlock;

	/// <summary>
	/// Each phase member throws NotSupportedException, in line with HasPhase reporting false.
	/// </summary>
	public Rectifier PhasePreferredRectifier => throw new NotSupportedException();
	public Rectifier PhaseMeasuredDataRectifier => throw new NotSupportedException();
	public PhysicalValue PhaseMaxFullDisplayValue => throw new NotSupportedException();
	public PhysicalValue PhaseMinFullDisplayValue => throw new NotSupportedException();

	public bool HasPhase => false;

	public string WindowTypeInfo => XSpectrum?.WindowTypeInfo ?? YSpectrum?.WindowTypeInfo;

	IDataEntity IDualChannelDataEntity.XDataEntity => XSpectrum;
	IDataEntity IDualChannelDataEntity.YDataEntity => YSpectrum;

	/// <summary>
	/// Null when the parent is not a dual block or its X block is not a
	/// DmsXtranShaftRelativeProcessingBlock.
	/// </summary>
	public ISpectrumDataEntity XSpectrum =>
		(DualShaftRelativeProcessingBlock?.XProcessingBlock as DmsXtranShaftRelativeProcessingBlock)?.SecondaryPath.Spectrum;

	public ISpectrumDataEntity YSpectrum =>
		(DualShaftRelativeProcessingBlock?.YProcessingBlock as DmsXtranShaftRelativeProcessingBlock)?.SecondaryPath.Spectrum;

	/// <summary>
	/// Uses the X sampling settings when X is a DMS spectrum and has them, otherwise the Y
	/// settings.
	/// </summary>
	public DmsSamplingSettings Sampling =>
		(XSpectrum as IDmsSpectrumDataEntity)?.Sampling ?? (YSpectrum as IDmsSpectrumDataEntity)?.Sampling;

	/// <summary>
	/// Read from the input channel of the processing block that owns each spectrum, not from this
	/// entity's own block.
	/// </summary>
	public AngleValue XSensorOrientation => GetSensorOrientation((XSpectrum as IDataEntity)?.ProcessingBlock as DmsXtranProcessingBlock);
	public AngleValue YSensorOrientation => GetSensorOrientation((YSpectrum as IDataEntity)?.ProcessingBlock as DmsXtranProcessingBlock);

	public DmsXtranFullSpectrumDataEntity()
	{
	}

	private DmsXtranFullSpectrumDataEntity(Guid id) : base(id)
	{
	}

	public override IConfigurationNode GetParent(ConfigurationView view)
	{
		// In the hardware view the node hangs under the dual block; every other view keeps the
		// base parent.
		if (view.Equals(ConfigurationView.Hardware))
		{
			return DualShaftRelativeProcessingBlock;
		}

		return base.GetParent(view);
	}

	public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
	{
		// Alarms defined for full spectrum are not to be displayed anywhere.
	}

	public PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
		=> XSpectrum?.GetFrequencyPhysicalQuantity(samplingMode) ?? YSpectrum?.GetFrequencyPhysicalQuantity(samplingMode);

	/// <summary>
	/// Every processing block lookup resolves against the dual block, giving null when that block
	/// is not a T.
	/// </summary>
	protected override T GetProcessingBlock<T>() => DualShaftRelativeProcessingBlock as T;

	protected override void ValidateNode(ValidationResultCollection results)
	{
		#region Check full display range

		base.ValidateNode(results);
		// Each bound reports an activation error when combining the X and Y values yields null.
		this.ValidateProperty(c => c.MinFullDisplayValue, ValidationResultLevel.ActivationError,
			DmsValidationResultMessageProvider.MinimumFullDisplayRangeCannotBeDeterminedBasedOnXAndYChannelsBecauseSomeDataAreMissing,
			null,
			new NotNullValidator<DmsXtranFullSpectrumDataEntity, PhysicalValue>(),
			results);
		this.ValidateProperty(c => c.MaxFullDisplayValue, ValidationResultLevel.ActivationError,
			DmsValidationResultMessageProvider.MaximumFullDisplayRangeCannotBeDeterminedBasedOnXAndYChannelsBecauseSomeDataAreMissing,
			null,
			new NotNullValidator<DmsXtranFullSpectrumDataEntity, PhysicalValue>(),
			results);

		if (XSpectrum is not null)
		{
			// The property lambda reads through XSpectrum, so it runs only after the null check;
			// it passes when HasPhase equals true.
			this.ValidateProperty(c => c.XSpectrum.HasPhase, ValidationResultLevel.ActivationError,
				DmsValidationResultMessageProvider.XSpectrumHasPhase,
				null,
				new ComparisonValidator<DmsXtranFullSpectrumDataEntity, bool>(ComparisonOperator.Equal, true),
				results);
		}

		if (YSpectrum is not null)
		{
			// Same check as for X, applied to the Y spectrum's HasPhase.
			this.ValidateProperty(c => c.YSpectrum.HasPhase, ValidationResultLevel.ActivationError,
				DmsValidationResultMessageProvider.YSpectrumHasPhase,
				null,
				new ComparisonValidator<DmsXtranFullSpectrumDataEntity, bool>(ComparisonOperator.Equal, true),
				results);
		}

		#endregion
	}

	#region Linked entities

	/// <summary>
	/// A Corresponding link yields the source spectra, X before Y. A missing spectrum fails the
	/// type pattern and is skipped, and nothing prevents duplicates already in the list. Other link
	/// kinds go to the base.
	/// </summary>
	protected override void GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter, List<T> entities)
	{
		if (link == DataEntityLink.Corresponding)
		{
			if (XSpectrum is T xEntity && filter(xEntity))
			{
				entities.Add(xEntity);
			}

			if (YSpectrum is T yEntity && filter(yEntity))
			{
				entities.Add(yEntity);
			}
		}
		else
		{
			base.GetLinkedDataEntities(link, filter, entities);
		}
	}

	#endregion

	/// <summary>
	/// Yields null when the block is missing, is not a DmsXtranProcessingBlock or has no input channel.
	/// </summary>
	private AngleValue GetSensorOrientation(DmsXtranProcessingBlock processingBlock) => processingBlock?.InputChannel?.SensorOrientation;
}
