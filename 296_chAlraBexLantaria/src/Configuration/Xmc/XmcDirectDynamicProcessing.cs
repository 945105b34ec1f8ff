namespace ch.AlraBex.Lantaria.Configuration.Xmc;

using System;
using System.Collections.Generic;

using Lantaria.Common.Configuration;
using Lantaria.Common.Configuration.CloneManager;
using Lantaria.Common.Configuration.DataEntities;
using Lantaria.ObjectDefinition.PropertyDefinition;
using Lantaria.Persistance.Definitions;

/// <summary>
/// Represents the configuration of direct dynamic processing.
/// </summary>
public class XmcDirectDynamicProcessing : XmcDynamicProcessing
{
	#region Constructors

	/// <summary>
	/// Initializes a new instance of the <see cref="XmcDirectDynamicProcessing"/> class.
	/// </summary>
	protected XmcDirectDynamicProcessing(Guid id) : base(id)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="XmcDirectDynamicProcessing"/> class.
	/// </summary>
	public XmcDirectDynamicProcessing()
	{
		// A new instance starts with a waveform entity that is already created but disabled, so
		// GetChildren and GetEntities always see one until it is replaced.
		Waveform = new XmcWaveformDataEntity()
		{
			IsDisabled = true
		};

		// The default size of 1024 is set here, not in the protected id constructor, so instances
		// built by persistence take the stored value instead.
		WaveformSize = 1024;
	}

	#endregion Constructors

	#region Properties

	/// <summary>
	/// Only Waveform and SignalInverted are listed here; WaveformSize and the inherited fields come
	/// from the base definition chained as the last argument.
	/// </summary>
	public static readonly PersistedElementDefinition<XmcDirectDynamicProcessing> PersistanceDefinition = new(
		"XmcDirectDynamicProcessing",
		new ObjectDefinition<XmcDirectDynamicProcessing, XmcWaveformDataEntity>("Waveform", n => n.Waveform, (n, v) => n.Waveform = v, true),
		new ObjectDefinition<XmcDirectDynamicProcessing, bool>("SignalInverted", n => n.SignalInverted, (n, v) => n.SignalInverted = v, true),
		id => new XmcDirectDynamicProcessing(id),
		XmcDynamicProcessing.PersistanceDefinition);

	/// <inheritdoc />
	internal override PhysicalQuantity FrequencyDomainPhysicalQuantity
	{
		// Direct processing has no frequency domain, so any caller reaching this property throws.
		get => throw new NotSupportedException();
	}

	/// <inheritdoc/>
	protected override ConfigurationNodeType NodeType
	{
		get => XmcConfigurationNodeTypeProvider.XmcDirectAcquisitionMode;
	}

	public override IElementDefinition ElementDefinition
	{
		get => PersistanceDefinition;
	}

	/// <inheritdoc />
	public override string Name
	{
		get
		{
			// The name is fixed and the setter ignores writes, so the Name assignment in the base
			// CopyFrom and any persisted name have no effect.
			return "Direct";
		}

		set
		{
			// No effect
		}
	}

	/// <summary>
	/// Gets or sets the waveform.
	/// </summary>
	public XmcWaveformDataEntity Waveform
	{
		get => GetValue<XmcWaveformDataEntity>(nameof(Waveform));
		set => SetValue(value, nameof(Waveform));
	}

	/// <summary>
	/// Gets or sets the polarity of the signal.
	/// </summary>
	public bool SignalInverted
	{
		get => GetValue<bool>(nameof(SignalInverted));
		set => SetValue(value, nameof(SignalInverted));
	}

	/// <inheritdoc />
	public override XmcMeasurementMode MeasurementMode
	{
		get => XmcMeasurementMode.Direct;
	}

	#endregion Properties

	#region Methods

	/// <inheritdoc />
	public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
	{
		// Adds the waveform only when it matches the requested entity type; a null waveform never
		// matches, and a duplicate Id already in the dictionary makes Add throw.
		if (Waveform is TEntityType typedEntity)
		{
			entities.Add(Waveform.Id, typedEntity);
		}
	}

	/// <summary>
	/// Clones the configuration node and its children.
	/// </summary>
	/// <param name="cloneManager">The clone manager.</param>
	/// <returns>The cloned configuration node and its children.</returns>
	public override object Clone(ConfigCloneManager cloneManager)
	{
		var clone = new XmcDirectDynamicProcessing();
		// The source-to-clone pair is registered before copying, so GetClone lookups made during
		// CopyFrom can resolve references back to this node.
		cloneManager.Add(this, clone);

		clone.CopyFrom(this, cloneManager);

		return clone;
	}

	/// <summary>
	/// Gets the default name of the configuration node.
	/// </summary>
	/// <returns>The default name of a configuration node.</returns>
	public override string GetDefaultName() => $"{ProcessingBlock?.Name}_Direct";

	/// <inheritdoc />
	protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
	{
		base.CopyFrom(sourceNode, cloneManager);

		if (sourceNode is XmcDirectDynamicProcessing sourceDirectProcessing)
		{
			// The waveform is taken through the clone manager instead of being shared, so the
			// clone owns its own child entity.
			this.Waveform = cloneManager.GetClone(sourceDirectProcessing.Waveform);
			this.SignalInverted = sourceDirectProcessing.SignalInverted;
		}
	}

	/// <inheritdoc />
	protected override void GetChildren(List<IConfigurationNode> children)
	{
		if (Waveform != null)
		{
			children.Add(Waveform);
		}
	}

	#endregion Methods
}
