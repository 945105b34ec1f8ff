/*
 * Holds the configuration of a narrowband processing block: two speed limits, a bandwidth in
 * orders, an input channel, a speed reference, and a main path child that owns the waveform,
 * sampling settings and extractions. The persistence definition maps six named properties to
 * getters and setters, builds instances through the Guid constructor and chains to the base
 * block's definition. The speed-limit and bandwidth getters fall back to defaults when the stored
 * value is null or in the wrong unit group. Validation, copying, child listing and reference
 * removal all work through these properties and the main path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	public class DmsXtranNbProcessingBlock : DmsXtranProcessingBlock
	{
		private PhysicalValue _speedLimitMin;

		private PhysicalValue _speedLimitMax;

		private PhysicalValue _bandwidth;

		/// <summary>
		/// Held in a plain field rather than through GetValue, so RemoveReference and CopyFrom work
		/// on the field directly.
		/// </summary>
		private DmsXtranDynamicInputChannel _inputChannel;

		/// <summary>
		/// Like the input channel, kept in a field; GetSpeedReference and TachoInputChannel both
		/// read it.
		/// </summary>
		private DmsXtranScalarDataEntity _speedReference;

		/// <summary>
		/// Lower bound of the inclusive range check that ValidateNode applies to both speed limits.
		/// </summary>
		private static readonly PhysicalValue _minSpeedLimitMin = new PhysicalValue(0.0256f, SystemUnitsProvider.Units.RotationalHertz);

		/// <summary>
		/// Upper bound of the same inclusive range, used for both SpeedLimitMin and SpeedLimitMax.
		/// </summary>
		private static readonly PhysicalValue _maxSpeedLimitMax = new PhysicalValue(624f, SystemUnitsProvider.Units.RotationalHertz);

		/// <summary>
		/// Ceiling for the product of PointsPerRotation and SpeedLimitMax, compared in reference
		/// units.
		/// </summary>
		private static readonly PhysicalValue _maxBandwidth = new PhysicalValue(10f, SystemUnitsProvider.Units.Kilohertz);

		private static readonly PhysicalValue _defaultSpeedLimitMin = new PhysicalValue(0.0256f, SystemUnitsProvider.Units.RotationalHertz);

		private static readonly PhysicalValue _defaultSpeedLimitMax = new PhysicalValue(624f, SystemUnitsProvider.Units.RotationalHertz);

		/// <summary>
		/// Bandwidth must equal one of these, as checked by the EnumerationValidator; element 0 is
		/// also the fallback the Bandwidth getter returns.
		/// </summary>
		public static readonly PhysicalValue[] AllowedBandwidths = new PhysicalValue[4]
		{
			new PhysicalValue(6.25f, SystemUnitsProvider.Units.Orders),
			new PhysicalValue(12.5f, SystemUnitsProvider.Units.Orders),
			new PhysicalValue(25f, SystemUnitsProvider.Units.Orders),
			new PhysicalValue(50f, SystemUnitsProvider.Units.Orders)
		};

		/// <summary>
		/// InputChannel and SpeedReference are registered with referenceRestriction false and
		/// MainPath with valueRestriction true; the Guid factory skips the public constructor, so
		/// MainPath comes only from persisted data.
		/// </summary>
		public static readonly PersistedElementDefinition<DmsXtranNbProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<DmsXtranNbProcessingBlock>("NarrowbandProcessingBlock", new IPropertyDefinition<DmsXtranNbProcessingBlock>[6]
		{
			new ObjectDefinition<DmsXtranNbProcessingBlock, PhysicalValue>("SpeedLimitMin", (DmsXtranNbProcessingBlock processingBlock) => processingBlock.SpeedLimitMin, delegate(DmsXtranNbProcessingBlock processingBlock, PhysicalValue speedLimitMin)
			{
				processingBlock.SpeedLimitMin = speedLimitMin;
			}),
			new ObjectDefinition<DmsXtranNbProcessingBlock, PhysicalValue>("SpeedLimitMax", (DmsXtranNbProcessingBlock processingBlock) => processingBlock.SpeedLimitMax, delegate(DmsXtranNbProcessingBlock processingBlock, PhysicalValue speedLimitMax)
			{
				processingBlock.SpeedLimitMax = speedLimitMax;
			}),
			new ObjectDefinition<DmsXtranNbProcessingBlock, PhysicalValue>("Bandwidth", (DmsXtranNbProcessingBlock processingBlock) => processingBlock.Bandwidth, delegate(DmsXtranNbProcessingBlock processingBlock, PhysicalValue bandwidth)
			{
				processingBlock.Bandwidth = bandwidth;
			}),
			new ObjectDefinition<DmsXtranNbProcessingBlock, DmsXtranDynamicInputChannel>("InputChannel", (DmsXtranNbProcessingBlock processingBlock) => processingBlock.InputChannel, delegate(DmsXtranNbProcessingBlock processingBlock, DmsXtranDynamicInputChannel inputChannel)
			{
				processingBlock.InputChannel = inputChannel;
			}, referenceRestriction: false),
			new ObjectDefinition<DmsXtranNbProcessingBlock, DmsXtranScalarDataEntity>("SpeedReference", (DmsXtranNbProcessingBlock processingBlock) => processingBlock.SpeedReference, delegate(DmsXtranNbProcessingBlock processingBlock, DmsXtranScalarDataEntity speedReference)
			{
				processingBlock.SpeedReference = speedReference;
			}, referenceRestriction: false),
			new ObjectDefinition<DmsXtranNbProcessingBlock, DmsXtranNbProcessingBlockMainPath>("MainPath", (DmsXtranNbProcessingBlock processingBlock) => processingBlock.MainPath, delegate(DmsXtranNbProcessingBlock processingBlock, DmsXtranNbProcessingBlockMainPath mainPath)
			{
				processingBlock.MainPath = mainPath;
			}, valueRestriction: true)
		}, (System.Guid id) => new DmsXtranNbProcessingBlock(id), DmsXtranProcessingBlock.PersistanceDefinition);

		protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranNbProcessingBlock;

		public DmsXtranWaveformDataEntity Waveform => MainPath.Waveform;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public DmsSamplingSettings SamplingSettings => MainPath.Sampling;

		public PhysicalValue SpeedLimitMin
		{
			get
			{
				// A null value or one whose unit is not an angular velocity yields the default
				// converted to the rotation-speed default unit; a valid stored value is returned
				// as stored, without conversion.
				if (_speedLimitMin == null || !_speedLimitMin.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.AngularVelocity))
				{
					return _defaultSpeedLimitMin.ConvertTo(SystemUnitsProvider.PhysicalQuantities.RotationSpeed.DefaultUnit);
				}
				return _speedLimitMin;
			}
			set
			{
				_speedLimitMin = value;
			}
		}

		public PhysicalValue SpeedLimitMax
		{
			get
			{
				// Same fallback rule as SpeedLimitMin, using the 624 rotational hertz default.
				if (_speedLimitMax == null || !_speedLimitMax.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.AngularVelocity))
				{
					return _defaultSpeedLimitMax.ConvertTo(SystemUnitsProvider.PhysicalQuantities.RotationSpeed.DefaultUnit);
				}
				return _speedLimitMax;
			}
			set
			{
				_speedLimitMax = value;
			}
		}

		public PhysicalValue Bandwidth
		{
			get
			{
				// A null value or one outside the tracked-frequency unit group yields the shared
				// static 6.25-order instance.
				if (_bandwidth == null || !_bandwidth.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.TrackedFrequency))
				{
					return AllowedBandwidths[0];
				}
				return _bandwidth;
			}
			set
			{
				_bandwidth = value;
			}
		}

		/// <summary>
		/// The bandwidth's reference value times 2.56, rounded. If the reference value of 6.25
		/// orders is 6.25, this gives 16, and 12.5, 25 and 50 give 32, 64 and 128.
		/// </summary>
		public int PointsPerRotation => (int)Math.Round(Bandwidth.ConvertToReference().Value * 2.56f);

		public DmsXtranDynamicInputChannel InputChannel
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
		/// Follows the speed reference to its owning processing block's input channel. The result
		/// is null when the speed reference or its block is null, or when that channel is not a
		/// tacho channel.
		/// </summary>
		public IDmsRealTimeNetworkTachoChannel TachoInputChannel => ((DmsXtranProcessingBlock)SpeedReference?.ProcessingBlock)?.InputChannel as IDmsRealTimeNetworkTachoChannel;

		public DmsXtranScalarDataEntity SpeedReference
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

		public DmsXtranNbProcessingBlockMainPath MainPath
		{
			get
			{
				return GetValue<DmsXtranNbProcessingBlockMainPath>("MainPath");
			}
			set
			{
				SetValue(value, "MainPath");
			}
		}

		public IEnumerable<DmsXtranExtraction> Extractions => MainPath.Extractions;

		/// <summary>
		/// The public constructor creates an empty main path; the Guid constructor leaves MainPath
		/// unset for persistence to fill.
		/// </summary>
		public DmsXtranNbProcessingBlock()
		{
			MainPath = new DmsXtranNbProcessingBlockMainPath();
		}

		internal DmsXtranNbProcessingBlock(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Returns the same field as the SpeedReference property.
		/// </summary>
		public override IScalarDataEntity GetSpeedReference()
		{
			return _speedReference;
		}

		public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
		{
			MainPath?.GetEntities(entities);
		}

		public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
		{
			// Collects boolean entities from every frequency-domain extraction of the main path,
			// passing the caller's list and filter through unchanged.
			MainPath.Extractions.ForEach(delegate(DmsXtranFrequencyDomainExtraction e)
			{
				e.GetBooleanEntities(list, filter);
			});
		}

		public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
		{
			// Clears this block's own two references when they point at the removed node, then
			// lets the base class handle its own references.
			RemoveReference(ref _inputChannel, objToRemove, modifiedObjects);
			RemoveReference(ref _speedReference, objToRemove, modifiedObjects);
			base.RemoveReference(objToRemove, modifiedObjects);
		}

		public override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkTachoChannel tachoChannel)
		{
			IDmsRealTimeNetworkTachoChannel tachoInputChannel = TachoInputChannel;
			// Returns true when the tacho input channel is set, sits on a module other than this
			// block's, and equals the given channel. Otherwise the base class decides. For
			// example, a speed reference whose tacho is on this block's own module falls through
			// to the base check.
			if ((tachoInputChannel == null || object.Equals(tachoInputChannel.Module, base.Module) || !object.Equals(tachoInputChannel, tachoChannel)) && !base.IsUsedOnRealTimeNetwork(tachoChannel))
			{
				return false;
			}
			return true;
		}

		protected override IEnumerable<IDmsXtranProcessedWaveform> BuildProcessedWaveforms()
		{
			// Returns an empty array, so this block contributes no processed waveforms of its own.
			return new List<IDmsXtranProcessedWaveform>().ToArray();
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			// For a source of another type, only the base state is copied.
			if (!(sourceNode is DmsXtranNbProcessingBlock dmsXtranNbProcessingBlock))
			{
				return;
			}
			// Copying through the getters materializes the defaults: a null or wrong-unit source
			// value arrives in the copy as the explicit default.
			SpeedLimitMin = dmsXtranNbProcessingBlock.SpeedLimitMin;
			SpeedLimitMax = dmsXtranNbProcessingBlock.SpeedLimitMax;
			Bandwidth = dmsXtranNbProcessingBlock.Bandwidth;
			MainPath = ((dmsXtranNbProcessingBlock.MainPath != null) ? cloneManager.GetClone(dmsXtranNbProcessingBlock.MainPath) : null);
			// The input channel and speed reference are cloned only when the clone does not start
			// from a processing block. Otherwise these fields are left as they are on this node.
			if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.ProcessingBlock))
			{
				_inputChannel = ((dmsXtranNbProcessingBlock._inputChannel != null) ? cloneManager.GetClone(dmsXtranNbProcessingBlock._inputChannel) : null);
				_speedReference = ((dmsXtranNbProcessingBlock._speedReference != null) ? cloneManager.GetClone(dmsXtranNbProcessingBlock._speedReference) : null);
			}
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			// This overload adds the base children before the main path; the view-specific
			// overload below adds only the main path.
			MainPath?.DoIfNotNull(children.Add);
		}

		protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
		{
			MainPath?.DoIfNotNull(children.Add);
		}

		protected override IDmsInputChannel GetInputChannel()
		{
			return _inputChannel;
		}

		protected override void ValidateNode(ValidationResultCollection results)
		{
			base.ValidateNode(results);
			// Missing input channel or speed reference blocks activation, while a missing main
			// path is only informational.
			this.ValidateProperty((DmsXtranNbProcessingBlock pb) => pb.InputChannel, ValidationResultLevel.ActivationError, "InputChannel", Singleton<NotNullValidator<DmsXtranNbProcessingBlock, DmsXtranDynamicInputChannel>>.Instance, results);
			this.ValidateProperty((DmsXtranNbProcessingBlock pb) => pb.SpeedReference, ValidationResultLevel.ActivationError, "SpeedReference", Singleton<NotNullValidator<DmsXtranNbProcessingBlock, DmsXtranScalarDataEntity>>.Instance, results);
			this.ValidateProperty((DmsXtranNbProcessingBlock pb) => pb.MainPath, ValidationResultLevel.Information, "MainPath", Singleton<NotNullValidator<DmsXtranNbProcessingBlock, DmsXtranNbProcessingBlockMainPath>>.Instance, results);
			this.ValidateProperty((DmsXtranNbProcessingBlock pb) => pb.SpeedLimitMin, ValidationResultLevel.ActivationError, "SpeedLimitMin", new RangeValidator<DmsXtranNbProcessingBlock, PhysicalValue>(_minSpeedLimitMin, minIncluded: true, _maxSpeedLimitMax, maxIncluded: true), results);
			this.ValidateProperty((DmsXtranNbProcessingBlock pb) => pb.SpeedLimitMax, ValidationResultLevel.ActivationError, "SpeedLimitMax", new RangeValidator<DmsXtranNbProcessingBlock, PhysicalValue>(_minSpeedLimitMin, minIncluded: true, _maxSpeedLimitMax, maxIncluded: true), results);
			// SpeedLimitMax must be strictly greater than SpeedLimitMin, so equal limits fail.
			this.ValidateProperty((DmsXtranNbProcessingBlock pb) => pb.SpeedLimitMax, ValidationResultLevel.ActivationError, "SpeedLimitMax", new ComparisonWithValidator<DmsXtranNbProcessingBlock, PhysicalValue>(ComparisonOperator.Greater, (DmsXtranNbProcessingBlock pb) => pb.SpeedLimitMin, "SpeedLimitMin"), results);
			this.ValidateProperty((DmsXtranNbProcessingBlock pb) => pb.Bandwidth, ValidationResultLevel.ActivationError, "Bandwidth", new EnumerationValidator<DmsXtranNbProcessingBlock, PhysicalValue>(AllowedBandwidths), results);
			// If both reference units are hertz, 6.25 orders gives 16 × 624 = 9984 ≤ 10000, which
			// passes. At 12.5 orders, 32 points allows a SpeedLimitMax of at most 312.5, so a
			// higher bandwidth needs a lower maximum speed.
			this.ValidateProperty((DmsXtranNbProcessingBlock pb) => pb.PointsPerRotation * pb.SpeedLimitMax.ConvertToReference().Value, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.BandwidthTooBig, "Bandwidth", new ComparisonValidator<DmsXtranNbProcessingBlock, float>(ComparisonOperator.LessOrEqual, _maxBandwidth.ConvertToReference().Value), results);
			// The placement and activity checks run only when a speed reference is set. The
			// same-module check also requires the hardware-view parent to be a DmsModule.
			if (SpeedReference != null)
			{
				IConfigurationNode parent = GetParent(ConfigurationView.Hardware);
				if (parent is DmsModule module)
				{
					this.ValidateProperty((DmsXtranNbProcessingBlock pb) => pb.SpeedReference.ProcessingBlock.Module.Equals(module), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.SpeedReferenceNotOnSameModule, "SpeedReference", new ComparisonValidator<DmsXtranNbProcessingBlock, bool>(ComparisonOperator.Equal, reference: true), results);
				}
				this.ValidateProperty((DmsXtranNbProcessingBlock pb) => pb.SpeedReference.IsActive, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.SpeedReferenceNotActive, "SpeedReference", new ComparisonValidator<DmsXtranNbProcessingBlock, bool>(ComparisonOperator.Equal, reference: true), results);
			}
			// An extraction set with no active extraction, including an empty one, produces only a
			// warning and does not block activation.
			this.ValidateProperty((DmsXtranNbProcessingBlock p) => p.Extractions.Any((DmsXtranExtraction e) => e.IsActive), ValidationResultLevel.Warning, LantariaValidationResultMessageProvider.ProcessingBlockHasNoActiveExtractions, "Extractions", new ComparisonValidator<DmsXtranNbProcessingBlock, bool>(ComparisonOperator.Equal, reference: true), results);
		}
	}
}
