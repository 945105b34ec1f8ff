/*
 * Models a shaft-relative processing block as a configuration node that owns a main path, a
 * secondary path and a position extraction, and references an input channel and a speed reference.
 * The public constructor builds the three owned children. The persistence definition restores them
 * and the two references by name when loading. Tree walks, entity collection, cloning and
 * validation all visit the children in the same order: main path, secondary path, then position
 * extraction. The two references are kept in plain fields rather than through GetValue/SetValue,
 * so they are handled by hand in RemoveReference and CopyFrom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

public class DmsXtranShaftRelativeProcessingBlock : DmsXtranProcessingBlock, IDmsXtranPositionExtractionParent, IDmsXtranDualShaftRelativeCompatibleProcessingBlock
{
	protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranShaftRelativeProcessingBlock;

	public DmsXtranExtractionParentType ParentType => DmsXtranExtractionParentType.ProcessingBlock;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public DmsXtranDynamicInputChannel? InputChannel
	{
		get
		{
			return _inputChannel;
		}
		set
		{
			_inputChannel = value;
		}
	}

	/// <summary>
	/// Waveform and sampling settings are read straight from the secondary path, so they change
	/// whenever that path is replaced.
	/// </summary>
	public DmsXtranWaveformDataEntity? Waveform => SecondaryPath.Waveform;

	public DmsSamplingSettings? SamplingSettings => SecondaryPath.Sampling;

	/// <summary>
	/// Follows SpeedReference to its processing block and reads that block's input channel. The
	/// result is null when there is no speed reference or no block, or when the channel does not
	/// implement IDmsRealTimeNetworkTachoChannel.
	/// </summary>
	public IDmsRealTimeNetworkTachoChannel? TachoInputChannel => ((DmsXtranProcessingBlock?)SpeedReference?.ProcessingBlock)?.InputChannel as IDmsRealTimeNetworkTachoChannel;

	public DmsXtranScalarDataEntity? SpeedReference
	{
		get
		{
			return _speedReference;
		}
		set
		{
			_speedReference = value;
		}
	}

	public PhysicalQuantity? PhysicalQuantity => InputChannel?.PhysicalQuantity;

	public DmsXtranShaftRelativeProcessingBlockMainPath? MainPath
	{
		get
		{
			return GetValue<DmsXtranShaftRelativeProcessingBlockMainPath>("65b4898c-ef1d-440b-bd9e-5c401e434ae1");
		}
		set
		{
			SetValue(value, "4ce05e45-928b-4761-aaf3-733d995eea4e");
		}
	}

	public DmsXtranShaftRelativeProcessingBlockSecondaryPath? SecondaryPath
	{
		get
		{
			return GetValue<DmsXtranShaftRelativeProcessingBlockSecondaryPath>("c942d006-fc68-49b1-88f3-1e0f1361a3d2");
		}
		set
		{
			SetValue(value, "c762f0f5-8b7d-4eac-b786-19d20b412eb7");
		}
	}

	public DmsXtranPositionExtraction? PositionExtraction
	{
		get
		{
			return GetValue<DmsXtranPositionExtraction>("3e65f1f7-ffe1-4109-aae5-dce15c42c6f2");
		}
		set
		{
			SetValue(value, "7ab33fd9-572b-4fb6-b970-c4be5cd8625e");
		}
	}

	/// <summary>
	/// Time-domain extractions of the main path are cast to the common base so they can be united
	/// with the frequency-domain extractions of the secondary path. Union drops duplicates, and the
	/// position extraction is not part of this sequence.
	/// </summary>
	public IEnumerable<DmsXtranExtraction> Extractions => MainPath.Extractions.Cast<DmsXtranExtraction>().Union(SecondaryPath.Extractions);

	DmsXtranProcessingBlock IDmsXtranExtractionParent.ProcessingBlock => this;

	PhysicalQuantity? IDmsXtranPositionExtractionParent.PhysicalQuantity => _inputChannel?.PhysicalQuantity;

	PhysicalValue? IDmsXtranPositionExtractionParent.DefaultMinFullDisplayValue => _inputChannel?.MinMeasurementRangeValue;

	PhysicalValue? IDmsXtranPositionExtractionParent.DefaultMaxFullDisplayValue => _inputChannel?.MaxMeasurementRangeValue;

	/// <summary>
	/// Reports Analog as the transmission mode when no input channel is set; the other parent
	/// values are simply null in that case.
	/// </summary>
	SignalTransmissionMode IDmsXtranPositionExtractionParent.SignalTransmissionMode => _inputChannel?.SignalTransmissionMode ?? SignalTransmissionMode.Analog;

	PhysicalValue? IDmsXtranPositionExtractionParent.SensitivityElectricalValue => _inputChannel?.SensitivityElectricalValue;

	Unit? IDmsXtranPositionExtractionParent.SensitivityPhysicalUnit => _inputChannel?.SensitivityPhysicalUnit;

	/// <summary>
	/// Five properties are persisted. InputChannel and SpeedReference are marked as non-composition
	/// references, while the two paths and the position extraction are owned compositions. Loading
	/// creates the instance through the id constructor and chains to the base block's definition.
	/// </summary>
	public static readonly PersistedElementDefinition<DmsXtranShaftRelativeProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<DmsXtranShaftRelativeProcessingBlock>("DmsXtranShaftRelativeProcessingBlock", new IPropertyDefinition<DmsXtranShaftRelativeProcessingBlock>[5]
	{
		new ObjectDefinition<DmsXtranShaftRelativeProcessingBlock, DmsXtranDynamicInputChannel>("InputChannel", (DmsXtranShaftRelativeProcessingBlock processingBlock) => processingBlock.InputChannel, delegate(DmsXtranShaftRelativeProcessingBlock processingBlock, DmsXtranDynamicInputChannel inputChannel)
		{
			processingBlock.InputChannel = inputChannel;
		}, isComposition: false),
		new ObjectDefinition<DmsXtranShaftRelativeProcessingBlock, DmsXtranScalarDataEntity>("SpeedReference", (DmsXtranShaftRelativeProcessingBlock processingBlock) => processingBlock.SpeedReference, delegate(DmsXtranShaftRelativeProcessingBlock processingBlock, DmsXtranScalarDataEntity speedReference)
		{
			processingBlock.SpeedReference = speedReference;
		}, isComposition: false),
		new ObjectDefinition<DmsXtranShaftRelativeProcessingBlock, DmsXtranShaftRelativeProcessingBlockMainPath>("MainPath", (DmsXtranShaftRelativeProcessingBlock processingBlock) => processingBlock.MainPath, delegate(DmsXtranShaftRelativeProcessingBlock processingBlock, DmsXtranShaftRelativeProcessingBlockMainPath? mainPath)
		{
			processingBlock.MainPath = mainPath;
		}, isComposition: true),
		new ObjectDefinition<DmsXtranShaftRelativeProcessingBlock, DmsXtranShaftRelativeProcessingBlockSecondaryPath>("SecondaryPath", (DmsXtranShaftRelativeProcessingBlock processingBlock) => processingBlock.SecondaryPath, delegate(DmsXtranShaftRelativeProcessingBlock processingBlock, DmsXtranShaftRelativeProcessingBlockSecondaryPath? secondaryPath)
		{
			processingBlock.SecondaryPath = secondaryPath;
		}, isComposition: true),
		new ObjectDefinition<DmsXtranShaftRelativeProcessingBlock, DmsXtranPositionExtraction>("PositionExtraction", (DmsXtranShaftRelativeProcessingBlock processingBlock) => processingBlock.PositionExtraction, delegate(DmsXtranShaftRelativeProcessingBlock processingBlock, DmsXtranPositionExtraction? positionExtraction)
		{
			processingBlock.PositionExtraction = positionExtraction;
		}, isComposition: true)
	}, (Guid id) => new DmsXtranShaftRelativeProcessingBlock(id), DmsXtranProcessingBlock.PersistanceDefinition, null);

	private DmsXtranDynamicInputChannel? _inputChannel;

	private DmsXtranScalarDataEntity? _speedReference;

	/// <summary>
	/// Only this constructor creates the owned children, so a freshly created block starts with
	/// empty main and secondary paths and a position extraction.
	/// </summary>
	public DmsXtranShaftRelativeProcessingBlock()
	{
		MainPath = new DmsXtranShaftRelativeProcessingBlockMainPath();
		SecondaryPath = new DmsXtranShaftRelativeProcessingBlockSecondaryPath();
		PositionExtraction = new DmsXtranPositionExtraction();
	}

	/// <summary>
	/// Leaves MainPath, SecondaryPath and PositionExtraction unset so the persistence definition
	/// can fill them from stored data.
	/// </summary>
	internal DmsXtranShaftRelativeProcessingBlock(System.Guid id)
		: base(id)
	{
	}

	public override IScalarDataEntity? GetSpeedReference()
	{
		return _speedReference;
	}

	/// <summary>
	/// Collects entities from each owned child that is present, in the order main path, secondary
	/// path, position extraction. Children that are null are skipped.
	/// </summary>
	public override void GetEntities<TEntity>(Dictionary<System.Guid, TEntity> entities)
	{
		MainPath.DoIfNotNull(delegate (DmsXtranShaftRelativeProcessingBlockMainPath p)
        {
            p.GetEntities(entities);
        });
		SecondaryPath.DoIfNotNull(delegate (DmsXtranShaftRelativeProcessingBlockSecondaryPath p)
        {
            p.GetEntities(entities);
        });
		PositionExtraction.DoIfNotNull(delegate (DmsXtranPositionExtraction e)
        {
            e.GetEntities(entities);
        });
	}

	public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
	{
		// Both reference fields are passed by ref so the helper can replace the field itself. The
		// base call then handles whatever the inherited block references.
		RemoveReference(ref _inputChannel, objToRemove, modifiedObjects);
		RemoveReference(ref _speedReference, objToRemove, modifiedObjects);
		base.RemoveReference(objToRemove, modifiedObjects);
	}

	/// <summary>
	/// Appends matches in a fixed order: main path extractions, then secondary path extractions,
	/// then the position extraction.
	/// </summary>
	public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
	{
		MainPath.Extractions.ForEach(delegate(DmsXtranTimeDomainExtraction e)
		{
			e.GetBooleanEntities(list, filter);
		});
		SecondaryPath.Extractions.ForEach(delegate(DmsXtranFrequencyDomainExtraction e)
		{
			e.GetBooleanEntities(list, filter);
		});
		PositionExtraction.GetBooleanEntities(list, filter);
	}

	/// <summary>
	/// Gives true only when the other block is also shaft-relative, both have a main path, and all
	/// eight high-pass and low-pass settings match. For example, identical cut-off frequencies with
	/// LowPassEnabled true on one block and false on the other give false. The secondary path is
	/// not compared.
	/// </summary>
	public bool IsFilterEquals(IDmsXtranDualShaftRelativeCompatibleProcessingBlock other)
	{
		DmsXtranShaftRelativeProcessingBlock? otherBlock = other as DmsXtranShaftRelativeProcessingBlock;
		if ((otherBlock?.MainPath == null) || MainPath == null)
		{
			return false;
		}
		if (MainPath.HighPassEnabled != otherBlock.MainPath.HighPassEnabled || MainPath.HighPassCutOffFrequency != otherBlock.MainPath.HighPassCutOffFrequency || MainPath.HighPassTransitionBandwidthSlope != otherBlock.MainPath.HighPassTransitionBandwidthSlope || MainPath.HighPassCutOffFrequencyAttenuation != otherBlock.MainPath.HighPassCutOffFrequencyAttenuation)
		{
			return false;
		}
		if (MainPath.LowPassEnabled != otherBlock.MainPath.LowPassEnabled || MainPath.LowPassCutOffFrequency != otherBlock.MainPath.LowPassCutOffFrequency || MainPath.LowPassTransitionBandwidthSlope != otherBlock.MainPath.LowPassTransitionBandwidthSlope || MainPath.LowPassCutOffFrequencyAttenuation != otherBlock.MainPath.LowPassCutOffFrequencyAttenuation)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Counts as used when the tacho channel behind the speed reference sits on a different module
	/// than this block and is the channel asked about. A tacho on this block's own module falls
	/// through to the base check.
	/// </summary>
	public override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkTachoChannel? tachoChannel)
	{
		IDmsRealTimeNetworkTachoChannel tachoInputChannel = TachoInputChannel;
		if (tachoInputChannel != null && !object.Equals(tachoInputChannel.Module, Module) && object.Equals(tachoInputChannel, tachoChannel))
		{
			return true;
		}
		return base.IsUsedOnRealTimeNetwork(tachoChannel);
	}

	/// <summary>
	/// Produces exactly one processed waveform, built from this block with the argument 0.
	/// </summary>
	protected override IEnumerable<IDmsXtranProcessedWaveform> BuildProcessedWaveforms()
	{
		return new IDmsXtranProcessedWaveform[1]
		{
			new DmsXtranProcessedWaveform(this, 0)
		};
	}

	protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
	{
		// Base state is copied first. The owned children are then replaced by their clones, or by
		// null when the source has none.
		base.CopyFrom(sourceNode, cloneManager);
		if (sourceNode is DmsXtranShaftRelativeProcessingBlock dmsXtranShaftRelativeProcessingBlock)
		{
			MainPath = ((dmsXtranShaftRelativeProcessingBlock.MainPath != null) ? cloneManager.GetClone(dmsXtranShaftRelativeProcessingBlock.MainPath) : null);
			SecondaryPath = ((dmsXtranShaftRelativeProcessingBlock.SecondaryPath != null) ? cloneManager.GetClone(dmsXtranShaftRelativeProcessingBlock.SecondaryPath) : null);
			PositionExtraction = ((dmsXtranShaftRelativeProcessingBlock.PositionExtraction != null) ? cloneManager.GetClone(dmsXtranShaftRelativeProcessingBlock.PositionExtraction) : null);
			// The input channel and speed reference are carried over only when the clone operation
			// did not start from a processing block. Otherwise the copy keeps its own values for
			// these two fields.
			if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.ProcessingBlock))
			{
				_inputChannel = ((dmsXtranShaftRelativeProcessingBlock._inputChannel != null) ? cloneManager.GetClone(dmsXtranShaftRelativeProcessingBlock._inputChannel) : null);
				_speedReference = ((dmsXtranShaftRelativeProcessingBlock._speedReference != null) ? cloneManager.GetClone(dmsXtranShaftRelativeProcessingBlock._speedReference) : null);
			}
		}
	}

	protected override void GetChildren(List<IConfigurationNode> children)
	{
		// Base children are listed first and then the owned children. The view-specific overload
		// below lists only the owned children and ignores the view.
		base.GetChildren(children);
		MainPath.DoIfNotNull(children.Add);
		SecondaryPath.DoIfNotNull(children.Add);
		PositionExtraction.DoIfNotNull(children.Add);
	}

	protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
	{
		MainPath.DoIfNotNull(children.Add);
		SecondaryPath.DoIfNotNull(children.Add);
		PositionExtraction.DoIfNotNull(children.Add);
	}

	protected override IDmsInputChannel? GetInputChannel()
	{
		return _inputChannel;
	}

	protected override void ValidateNode(ValidationResultCollection results)
	{
		base.ValidateNode(results);
		// Requires exactly one active static data entity among the position extraction's data
		// entities, reported at Information level.
		this.ValidateProperty((DmsXtranShaftRelativeProcessingBlock e) => e.PositionExtraction.DataEntities, ValidationResultLevel.Information, DmsValidationResultMessageProvider.GapExtractionAndEntityMuseBeActive, "3e65f1f7-ffe1-4109-aae5-dce15c42c6f2", new CountValidator<DmsXtranShaftRelativeProcessingBlock, DmsXtranStaticDataEntity>(ComparisonOperator.Equal, 1, (DmsXtranStaticDataEntity e) => e.IsActive), results);
		this.ValidateProperty((DmsXtranShaftRelativeProcessingBlock pb) => pb.InputChannel, ValidationResultLevel.Information, "09e03368-371f-477d-b17a-9c42425a818a", Singleton<NotNullValidator<DmsXtranShaftRelativeProcessingBlock, DmsXtranDynamicInputChannel>>.Instance, results);
		this.ValidateProperty((DmsXtranShaftRelativeProcessingBlock pb) => pb.MainPath, ValidationResultLevel.Warning, "6e64f81a-d99e-4e33-983f-68919d09e349", Singleton<NotNullValidator<DmsXtranShaftRelativeProcessingBlock, DmsXtranShaftRelativeProcessingBlockMainPath>>.Instance, results);
		this.ValidateProperty((DmsXtranShaftRelativeProcessingBlock pb) => pb.SecondaryPath, ValidationResultLevel.Warning, "6e64f81b-d99e-4e33-983f-68919d09e349", Singleton<NotNullValidator<DmsXtranShaftRelativeProcessingBlock, DmsXtranShaftRelativeProcessingBlockSecondaryPath>>.Instance, results);
		this.ValidateProperty((DmsXtranShaftRelativeProcessingBlock pb) => pb.PositionExtraction, ValidationResultLevel.Warning, "3e65f1f7-ffe1-4109-aae5-dce15c42c6f2", Singleton<NotNullValidator<DmsXtranShaftRelativeProcessingBlock, DmsXtranPositionExtraction>>.Instance, results);
		this.ValidateProperty((DmsXtranShaftRelativeProcessingBlock pb) => pb.InputChannel, ValidationResultLevel.Warning, "09e03368-371f-477d-b17a-9c42425a818a", Singleton<InputChannelModuleValidator<DmsXtranShaftRelativeProcessingBlock>>.Instance, results);
		// The speed-reference checks below run only when a speed reference is set.
		if (SpeedReference == null)
		{
			return;
		}
		// The same-module check runs only when the hardware-view parent is a DmsModule. The active
		// check that follows runs regardless of the parent.
		IConfigurationNode parent = GetParent(ConfigurationView.Hardware);
		DmsModule module = parent as DmsModule;
		if (module != null)
		{
			this.ValidateProperty((DmsXtranShaftRelativeProcessingBlock pb) => pb.SpeedReference.ProcessingBlock.Module.Equals(module), ValidationResultLevel.Information, DmsValidationResultMessageProvider.SpeedReferenceNotOnSameModule, "4b24c9c5-ab2d-4df8-aaf7-173894dbc1ed", new ComparisonValidator<DmsXtranShaftRelativeProcessingBlock, bool>(ComparisonOperator.Equal, true), results);
		}
		this.ValidateProperty((DmsXtranShaftRelativeProcessingBlock pb) => pb.SpeedReference.IsActive, ValidationResultLevel.Information, DmsValidationResultMessageProvider.SpeedReferenceNotActive, "4b24c9c5-ab2d-4df8-aaf7-173894dbc1ed", new ComparisonValidator<DmsXtranShaftRelativeProcessingBlock, bool>(ComparisonOperator.Equal, true), results);
	}
}
