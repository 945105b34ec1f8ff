namespace ch.AlraBex.Lantaria.Configuration.Xmc;

using System;
using System.Collections.Generic;

using Lantaria.Common.Configuration;
using Lantaria.Common.Configuration.CloneManager;
using Lantaria.Common.Configuration.DataEntities;
using Lantaria.ObjectDefinition.PropertyDefinition;
using Lantaria.Persistance.Definitions;

/// <summary>
/// Represents the configuration of a dynamic processing..
/// </summary>
public abstract class XmcDynamicProcessing : ConfigurationNode
{
	#region Constructors

	/// <summary>
	/// Initializes a new instance of the <see cref="XmcDynamicProcessing"/> class.
	/// </summary>
	protected XmcDynamicProcessing(Guid id)
		: base(id)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="XmcDynamicProcessing"/> class.
	/// </summary>
	protected XmcDynamicProcessing()
	{
	}

	#endregion Constructors

	#region Properties

	/// <summary>
	/// The base definition persists only WaveformSize; each subclass chains this definition to add
	/// its own fields.
	/// </summary>
	public static readonly PersistedElementDefinition<XmcDynamicProcessing> PersistanceDefinition = new(
		"XmcDynamicProcessing",
		new ObjectDefinition<XmcDynamicProcessing, int>("WaveformSize", n => n.WaveformSize, (n, v) => n.WaveformSize = v, true),
        ConfigurationNode.PersistanceDefinition);

	/// <inheritdoc />
	internal abstract PhysicalQuantity FrequencyDomainPhysicalQuantity { get; }

	/// <inheritdoc/>
	protected override ConfigurationNodeType NodeType
	{
		get => XmcConfigurationNodeTypeProvider.XmcAcquisitionMode;
	}

	/// <summary>
	/// Gets a value indicating which measurement mode should be used.
	/// </summary>
	public abstract XmcMeasurementMode MeasurementMode
	{
		get;
	}

	/// <inheritdoc />
	public override ICymeDorConfiguration Root
	{
		// Returns null (suppressed by default!) when the parent is missing or is not a
		// ConfigurationNode, so callers must not assume a root exists on a detached node.
		get => (this.Parent as ConfigurationNode)?.Root ?? default!;
	}

	/// <summary>
	/// Gets the current raw measurement data for this processing block in the time domain.
	/// </summary>
	internal PhysicalQuantity TimeDomainPhysicalQuantity
	{
		get
		{
			// Null when the node has no processing block.
			return ProcessingBlock?.GetTimeDomainPhysicalQuantity();
		}
	}

	public override IElementDefinition ElementDefinition
	{
		get => PersistanceDefinition;
	}

	/// <summary>
	/// Gets the processing block.
	/// </summary>
	[DependsOnProperty(nameof(Parent))]
	public XmcDynamicProcessingBlock ProcessingBlock
	{
		get => GetValue<XmcDynamicProcessingBlock>(nameof(ProcessingBlock));
	}

	/// <summary>
	/// Gets or sets the waveform size.
	/// </summary>
	public int WaveformSize
	{
		get => GetValue<int>(nameof(WaveformSize));
		set => SetValue(value, nameof(WaveformSize));
	}

	#endregion Properties

	#region Methods

	/// <summary>
	/// Gets the entities of the configuration node.
	/// </summary>
	/// <typeparam name="TEntityType">The type of the entities.</typeparam>
	/// <returns>The entities of the configuration node.</returns>
	public Dictionary<Guid, TEntityType> GetEntities<TEntityType>()
		where TEntityType : IDataEntity
	{
		// A new dictionary is built on every call; the abstract overload fills it, and subclasses
		// use Add, so it must start empty.
		var entities = new Dictionary<Guid, TEntityType>();

		this.GetEntities(entities);

		return entities;
	}

	/// <inheritdoc/>
	public override object Clone()
	{
		// A standalone clone gets a fresh manager scoped to the dynamic processing block node
		// type.
		var cloneManager = new ConfigCloneManager(XmcConfigurationNodeTypeProvider.XmcDynamicProcessingBlock);

		return Clone(cloneManager);
	}

	/// <inheritdoc />
	public abstract void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
		where TEntityType : IDataEntity;

	/// <inheritdoc />
	protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
	{
		base.CopyFrom(sourceNode, cloneManager);

		if (sourceNode is XmcDynamicProcessing sourceDynamicProcessing)
		{
			// Name is assigned after Description; subclasses with a fixed name ignore this write.
			this.Description = sourceDynamicProcessing.Description;
			this.Name = sourceDynamicProcessing.Name;

			this.WaveformSize = sourceDynamicProcessing.WaveformSize;
		}
	}

	#endregion Methods
}
