/*
 * Configures a DC extraction with a single output whose physical quantity, default display range
 * and rectifiers depend on Mode and on the parent processing block. Both constructors call
 * Initialize to create that output bound to this node, and CopyFrom copies Mode, Inverted and the
 * offset, then rebuilds the output for the copy. The default maximum display value starts from
 * fixed 20 V or 0.2 A limits, is converted through the input channel's sensitivity in physical
 * mode, and is shifted by the offset. The default minimum is then derived from that maximum. A
 * companion extension maps each mode to a localized resource string.
 */
namespace ch.AlraBex.Lantaria.Configuration.Xmc;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Common.Configuration;
using Common.Configuration.CloneManager;
using Common.Configuration.Validation;
using Common.Configuration.Validation.Attributes;
using Configuration.Validation.Xmc;
using ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

/// <summary>
/// Represents the configuration of a Dc extraction.
/// </summary>
public class XmcDcExtraction : XmcExtractionProcessing
{
	/// <summary>
	/// The only output index; the index-taking overrides throw ArgumentOutOfRangeException for any
	/// other value.
	/// </summary>
	private const int OUTPUT_INDEX = 0;

	#region Fields

	/// <summary>
	/// Starting limits for the default maximum display value, picked by whether the block's
	/// electrical quantity is current or voltage.
	/// </summary>
	private static readonly PhysicalValue _defaultMaxVoltage = new(20f, SystemUnitsProvider.Units.Volt);
	private static readonly PhysicalValue _defaultMaxCurrent = new(0.2f, SystemUnitsProvider.Units.Ampere);

	/// <summary>
	/// Stored offset, which may be null; the Offset getter supplies a fallback when it is.
	/// </summary>
	private PhysicalValue _offset;

	/// <summary>
	/// Created in every constructor through Initialize, and replaced in CopyFrom with an output
	/// owned by the copy.
	/// </summary>
	private XmcExtractionOutput _output;

	#endregion Fields

	#region Properties

	#region Public Properties

	/// <summary>
	/// Offset is persisted through the backing field rather than the property, so the stored value
	/// (possibly null) is written instead of the computed fallback.
	/// </summary>
	public static readonly PersistedElementDefinition<XmcDcExtraction> PersistanceDefinition = new(
		"XmcDcExtraction",
		new ObjectDefinition<XmcDcExtraction, XmcDcExtractionMode>("Mode", n => n.Mode, (n, v) => n.Mode = v, true),
		new ObjectDefinition<XmcDcExtraction, bool>("Inverted", n => n.Inverted, (n, v) => n.Inverted = v, true),
		new ObjectDefinition<XmcDcExtraction, PhysicalValue>("Offset", n => n._offset, (n, v) => n._offset = v, true),
		id => new XmcDcExtraction(id),
		XmcExtractionProcessing.PersistanceDefinition);

	/// <summary>
	/// Zero in the default unit of the extracted quantity, or null while that quantity cannot be
	/// determined, for example before a processing block is attached.
	/// </summary>
	private PhysicalValue DefaultOffset
	{
		get
		{
			var physicalQuantity = PhysicalQuantity;
			if (physicalQuantity == default)
			{
				return default;
			}

			return new PhysicalValue(0f, physicalQuantity.DefaultUnit, true);
		}
	}

	/// <inheritdoc />
	protected override ConfigurationNodeType NodeType
	{
		get => XmcConfigurationNodeTypeProvider.XmcDcExtraction;
	}

	public override IElementDefinition ElementDefinition
	{
		get => PersistanceDefinition;
	}

	/// <summary>
	/// Gets or sets the mode.
	/// </summary>
	[DcExtractionModeValidation(ValidationResultLevel.ActivationError)]
	public XmcDcExtractionMode Mode { get; set; }

	/// <summary>
	/// Gets the <see cref="PhysicalQuantity" /> that will be extracted.
	/// </summary>
	public PhysicalQuantity PhysicalQuantity
	{
		get => GetPhysicalQuantity(OUTPUT_INDEX);
	}

	/// <summary>
	/// Gets or sets a value indicating whether the DC value is inverted.
	/// </summary>
	public bool Inverted { get; set; }

	/// <summary>
	/// Gets the offset.
	/// </summary>
	[NotNullValidation(ValidationResultLevel.ActivationError)]
	[DcExtractionOffsetValidation(ValidationResultLevel.ActivationError)]
	public PhysicalValue Offset
	{
		// Passes the stored offset and the current quantity to the base helper, with DefaultOffset
		// given as the fallback factory.
		get => GetMatchingPhysicalValue(this._offset, this.PhysicalQuantity, (_) => DefaultOffset);
		set => this._offset = value;
	}

	/// <summary>
	/// Gets the output.
	/// </summary>
	public XmcExtractionOutput Output
	{
		get => _output;
	}

	/// <inheritdoc />
	public override XmcExtractionType ExtractionType
	{
		get => XmcExtractionType.Dc;
	}

	/// <inheritdoc />
	public override ReadOnlyCollection<XmcExtractionOutput> Outputs
	{
		// Builds a new one-element list on each access; the output itself is shared, not copied.
		get => new List<XmcExtractionOutput>() { _output }.AsReadOnly();
	}

	#endregion Public Properties

	#endregion Properties

	#region Constructors

	/// <summary>
	/// Initializes a new instance of the <see cref="XmcDcExtraction"/> class.
	/// </summary>
	public XmcDcExtraction()
	{
		Initialize();
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="XmcDcExtraction"/> class.
	/// </summary>
	private XmcDcExtraction(Guid id) : base(id)
	{
		Initialize();
	}

	#endregion Constructors

	#region Methods

	/// <inheritdoc/>
	protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
	{
		base.CopyFrom(sourceNode, cloneManager);

		// Only a source of the same type contributes these fields; other sources keep just what
		// the base copy set.
		if (sourceNode is XmcDcExtraction sourceDcExtraction)
		{
			this.Mode = sourceDcExtraction.Mode;
			this.Inverted = sourceDcExtraction.Inverted;
			// The offset is cloned rather than shared with the source; a null offset stays null.
			this._offset = sourceDcExtraction._offset?.Clone();
			if (sourceDcExtraction._output != default)
			{
				// The copy gets a new output whose owner is this node, keeping the source output's
				// index.
				this._output = new XmcExtractionOutput(this, sourceDcExtraction._output.Index);
			}
		}
	}

	/// <inheritdoc />
	internal override PhysicalQuantity GetPhysicalQuantity(int outputIndex)
	{
		if (outputIndex == _output.Index)
		{
			// In electrical mode the block's electrical quantity is used. In physical mode the
			// quantity comes from the block's time-domain quantity, and the result is null when
			// the block is absent or not an XmcDynamicProcessingBlock.
			return this.Mode switch
			{
				XmcDcExtractionMode.ElectricalValue => ProcessingBlock?.ElectricalPhysicalQuantity,
				XmcDcExtractionMode.PhysicalValue => (this.ProcessingBlock as XmcDynamicProcessingBlock)?.GetTimeDomainPhysicalQuantity(),
				_ => throw new NotSupportedException()
			};
		}

		throw new ArgumentOutOfRangeException(nameof(outputIndex));
	}

	/// <inheritdoc />
	internal override PhysicalValue GetDefaultMaxFullDisplayValue(int outputIndex)
	{
		if (outputIndex == OUTPUT_INDEX)
		{
			var physicalQuantity = GetPhysicalQuantity(outputIndex);
			// With no extracted quantity there is no range to propose, so null is returned instead
			// of a value.
			if (physicalQuantity == default)
			{
				return default;
			}

			var electricalQuantity = this.ProcessingBlock?.ElectricalPhysicalQuantity;
			if (electricalQuantity == default)
			{
				return default;
			}

			PhysicalValue electricalValue;
			// Only current and voltage have default limits; any other electrical quantity throws.
			if (electricalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Current))
			{
				// Converted to reference units so that later additions use the same units as the
				// offset, which is also converted to reference.
				electricalValue = _defaultMaxCurrent.ConvertToReference();
			}
			else if (electricalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Voltage))
			{
				electricalValue = _defaultMaxVoltage.ConvertToReference();
			}
			else
			{
				throw new NotSupportedException();
			}

			switch (Mode)
			{
				case XmcDcExtractionMode.ElectricalValue:
					if (this.Offset != default)
					{
						// The range is shifted by the offset. For example, a 20 V limit with a 1 V
						// offset gives 21 V, which is then expressed in the default unit and
						// rounded.
						electricalValue = new PhysicalValue(electricalValue.Value + this.Offset!.ConvertToReference(false).Value, electricalValue.Unit);
					}

					return electricalValue.ConvertTo(electricalQuantity.DefaultUnit).RoundSignificantDigits();

				case XmcDcExtractionMode.PhysicalValue:
					{
						var dynamicProcessingBlock = this.ProcessingBlock as XmcDynamicProcessingBlock;
						XmcDynamicInputChannel? inputChannel;
						if (dynamicProcessingBlock?.InputChannel != default)
						{
							inputChannel = dynamicProcessingBlock.InputChannel;
						}
						else
						{
							return default;
						}

						if (inputChannel.SensitivityElectricalQuantity == default)
						{
							return default;
						}

						if (inputChannel is
							{
							SensitivityPhysicalUnit: { } sensitivityPhysicalUnit,
							SensitivityElectricalUnit: { } sensitivityElectricalUnit
							})
						{
							// Electrical units per one physical unit, both in reference units. For
							// a sensitivity of 0.1 V per unit, a 20 V limit gives 20 / 0.1 = 200
							// physical units.
							var electricalRatio = sensitivityElectricalUnit.ConvertToReference(inputChannel.Sensitivity, false) / sensitivityPhysicalUnit.ConvertToReference(1, false);
							var value = new PhysicalValue(electricalValue.Value / electricalRatio, sensitivityPhysicalUnit.ReferenceUnit);

							if (this.Offset != default)
							{
								// The offset is added in reference units before the conversion to
								// the quantity's default unit.
								value = new PhysicalValue(value.Value + this.Offset!.ConvertToReference(false).Value, value.Unit);
							}

							return value.ConvertTo(physicalQuantity.DefaultUnit, false).RoundSignificantDigits();
						}

						// A channel lacking either sensitivity unit gives no default.
						return default;
					}

				default:
					throw new NotSupportedException();
			}
		}

		throw new ArgumentOutOfRangeException(nameof(outputIndex));
	}

	/// <inheritdoc />
	internal override PhysicalValue GetDefaultMinFullDisplayValue(int outputIndex)
	{
		if (outputIndex == OUTPUT_INDEX)
		{
			// The minimum is always derived from the default maximum, so both share the same unit
			// and the same null cases.
			var maxPhysicalValue = GetDefaultMaxFullDisplayValue(outputIndex);

			switch (Mode)
			{
				case XmcDcExtractionMode.ElectricalValue:
					if (maxPhysicalValue != default)
					{
						if (this.Offset != default)
						{
							// Mirrors the maximum around the offset. With a maximum of 21 V and an
							// offset of 1 V this gives -21 + 2 = -19 V, so the range becomes -19 V
							// to 21 V.
							return new PhysicalValue(maxPhysicalValue.Value * -1f + 2f * this.Offset.ConvertTo(maxPhysicalValue.Unit, false).Value, maxPhysicalValue.Unit).RoundSignificantDigits();
						}

						return maxPhysicalValue;
					}
					else
					{
						return default;
					}

				case XmcDcExtractionMode.PhysicalValue:
					if (maxPhysicalValue != default)
					{
						if (this.Offset != default)
						{
							// In physical mode the minimum is the offset itself, so a zero offset
							// gives a range that starts at zero.
							return new PhysicalValue(this.Offset.ConvertTo(maxPhysicalValue.Unit, false).Value, maxPhysicalValue.Unit).RoundSignificantDigits();
						}

						return maxPhysicalValue;
					}
					else
					{
						return default;
					}

				default:
					throw new NotSupportedException();
			}
		}

		throw new ArgumentOutOfRangeException(nameof(outputIndex));
	}

	/// <inheritdoc/>
	internal override Rectifier GetPreferredRectifier(int outputIndex)
	{
		if (outputIndex == OUTPUT_INDEX)
		{
			// Electrical mode uses the time-domain electrical DC rectifier; physical mode reports
			// none.
			return this.Mode switch
			{
				XmcDcExtractionMode.ElectricalValue => SystemRectifierProvider.TimeDomain.ElectricalDc,
				XmcDcExtractionMode.PhysicalValue => null,
				_ => throw new NotSupportedException()
			};
		}

		throw new ArgumentOutOfRangeException(nameof(outputIndex));
	}

	/// <inheritdoc />
	internal override Rectifier GetMeasuredDataRectifier(int outputIndex)
	{
		if (outputIndex == OUTPUT_INDEX)
		{
			return this.Mode switch
			{
				XmcDcExtractionMode.ElectricalValue => SystemRectifierProvider.TimeDomain.ElectricalDc,
				XmcDcExtractionMode.PhysicalValue => null,
				_ => throw new NotSupportedException()
			};
		}

		throw new ArgumentOutOfRangeException(nameof(outputIndex));
	}

	/// <summary>
	/// Initializes this instance.
	/// </summary>
	private void Initialize()
	{
		// Binds the single output to this node at OUTPUT_INDEX.
		this._output = new XmcExtractionOutput(this, OUTPUT_INDEX);
	}

	#endregion Methods
}

/// <summary>
/// Provides an extension for <see cref="XmcDcExtractionMode" />.
/// </summary>
public static class XmcDcExtractionModeExtension
{
	/// <summary>
	/// Gets a localized stringified representation of the mode.
	/// </summary>
	/// <returns>A localized string.</returns>
	public static string ToLocalizedString(this XmcDcExtractionMode mode)
	{
		// Each defined mode maps to its own resource string; any other enum value throws
		// NotSupportedException.
		return mode switch
		{
			XmcDcExtractionMode.ElectricalValue => global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.XmcDcExtractionMode_ElectricalValue,
			XmcDcExtractionMode.PhysicalValue => global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.XmcDcExtractionMode_PhysicalValue,
			_ => throw new NotSupportedException()
		};
	}
}
