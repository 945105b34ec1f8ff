/*
 * Describes a waveform data entity in the Xmc configuration tree. It takes its point count and
 * time-domain quantity from its processing, and it resolves min/max full-display values either
 * from user-set custom values or from the processing block's defaults. It owns a single lazily
 * created point sub-entity. For extraction-result links it gathers the principal processing's
 * spectrum, the static entities of time-domain and DC extractions in its block, and orbit entities
 * on the card that use this waveform. A static constructor registers persistence for the custom
 * flag and both raw custom bounds, chained to the base definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Validation.Xmc;
using static ch.AlraBex.Lantaria.Extensions;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.Configuration.Xmc;
public class XmcWaveformDataEntity : XmcDynamicDataEntity, IStandardWaveformDataEntity
{
	/// <summary>
	/// Raw custom bounds: the public getters pass them through GetMatchingPhysicalValue against the
	/// current quantity, while persistence and CopyFrom read and write these fields directly.
	/// </summary>
	private PhysicalValue _customMaxFullDisplayValue;

	private PhysicalValue _customMinFullDisplayValue;

	private WaveformPointDataEntity _waveformPointDataEntity;

	public static readonly PersistedElementDefinition<XmcWaveformDataEntity> PersistanceDefinition;

	protected override ConfigurationNodeType NodeType => XmcConfigurationNodeTypeProvider.XmcWaveformDataEntity;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override DataType DataType => DataType.Waveform;

	public int PointCount => Processing.WaveformSize;

	public override PhysicalQuantity PhysicalQuantity => Processing?.TimeDomainPhysicalQuantity;

	public override Rectifier MeasuredDataRectifier => null;

	public bool UseCustomFullDisplayValues { get; set; }

	public PhysicalValue CustomMinFullDisplayValue
	{
		get
		{
			// The fallback lambda ignores its quantity argument and always supplies
			// DefaultMinFullDisplayValue.
			return GetMatchingPhysicalValue(_customMinFullDisplayValue, PhysicalQuantity, (PhysicalQuantity q) => DefaultMinFullDisplayValue);
		}
		set
		{
			_customMinFullDisplayValue = value;
		}
	}

	public PhysicalValue CustomMaxFullDisplayValue
	{
		get
		{
			return GetMatchingPhysicalValue(_customMaxFullDisplayValue, PhysicalQuantity, (PhysicalQuantity q) => DefaultMaxFullDisplayValue);
		}
		set
		{
			_customMaxFullDisplayValue = value;
		}
	}

	/// <summary>
	/// Both defaults are null when there is no processing or no processing block; the maximum call
	/// also passes false.
	/// </summary>
	public PhysicalValue DefaultMinFullDisplayValue => Processing?.ProcessingBlock?.GetMinFullDisplayValue(this);

	public PhysicalValue DefaultMaxFullDisplayValue => Processing?.ProcessingBlock?.GetMaxFullDisplayValue(this, false);

	public override string AutoUserId
	{
		get
		{
			// Waveforms of the block are ordered by MeasurementMode and numbered from 1. With
			// three waveforms, the second gets "W2". With at most one, or no block, the result is
			// just "W".
			StringBuilder stringBuilder = new StringBuilder("W");
			List<XmcWaveformDataEntity> list = ProcessingBlock?.GetEntities<XmcWaveformDataEntity>().Values.OrderBy((XmcWaveformDataEntity wf) => wf.MeasurementMode).ToList();
			if (list?.Count > 1)
			{
				stringBuilder.Append((list.IndexOf(this) + 1).ToString("0"));
			}
			return stringBuilder.ToString();
		}
	}

	/// <summary>
	/// Created on first access and cached, so SubEntities and GetSubDataEntity share one instance.
	/// </summary>
	public WaveformPointDataEntity WaveformPointDataEntity => _waveformPointDataEntity ?? (_waveformPointDataEntity = new WaveformPointDataEntity(this));

	public override IEnumerable<IDataEntity> SubEntities
	{
		get
		{
			WaveformPointDataEntity[] obj = new WaveformPointDataEntity[1] { WaveformPointDataEntity };
			return obj;
		}
	}

	[NotNullValidation(ValidationResultLevel.ActivationError)]
	[FullDisplayRangeValidation("DC0C2A71-7B5B-4817-A697-1FC1D72DC90B", Level = ValidationResultLevel.SavingError)]
	public PhysicalValue MaxFullDisplayValue
	{
		get
		{
			// The custom maximum wins only when the flag is set and the reconciled value is
			// non-null. Otherwise the default is used, which may itself be null and is then
			// reported by the not-null validation.
			if (UseCustomFullDisplayValues && CustomMaxFullDisplayValue != null)
			{
				return CustomMaxFullDisplayValue;
			}
			return DefaultMaxFullDisplayValue;
		}
	}

	[NotNullValidation(ValidationResultLevel.ActivationError)]
	public PhysicalValue MinFullDisplayValue
	{
		get
		{
			// Same rule as the maximum: the custom minimum applies only with the flag set and a
			// non-null value.
			if (UseCustomFullDisplayValues && CustomMinFullDisplayValue != null)
			{
				return CustomMinFullDisplayValue;
			}
			return DefaultMinFullDisplayValue;
		}
	}

	public XmcWaveformDataEntity()
	{
	}

	/// <summary>
	/// Used only by the persistence factory to rebuild an entity with its stored id.
	/// </summary>
	private XmcWaveformDataEntity(Guid id)
		: base(id)
	{
	}

	public PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode)
	{
		// Any sampling mode other than these two throws NotSupportedException.
		return samplingMode switch
		{
			SamplingMode.FixedFrequency => SystemUnitsProvider.PhysicalQuantities.Time, 
			SamplingMode.OrderTracked => SystemUnitsProvider.PhysicalQuantities.TrackedTime, 
			_ => throw new NotSupportedException(), 
		};
	}

	public override T GetSubDataEntity<T>(Guid subId)
	{
		// Any other id yields null; a match still gives null if T does not fit the point entity.
		if (!(subId == WaveformPointDataEntity.SubId))
		{
			return null;
		}
		return WaveformPointDataEntity as T;
	}

	protected override void GetParents(List<IConfigurationNode> parents)
	{
		base.GetParents(parents);
		// The processing block is appended after whatever the base collects.
		parents.Add(Processing.ProcessingBlock);
	}

	public override IConfigurationNode GetParent(ConfigurationView view)
	{
		// In the hardware view the parent is the processing block; other views defer to the base.
		if (!view.Equals(ConfigurationView.Hardware))
		{
			return base.GetParent(view);
		}
		IConfigurationNode processingBlock = Processing.ProcessingBlock;
		return processingBlock;
	}

	protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
	{
		base.CopyFrom(sourceNode, cloneManager);
		// Custom settings are copied only from a source of the same type, taking raw fields so no
		// quantity reconciliation happens here.
		XmcWaveformDataEntity xmcWaveformDataEntity = sourceNode as XmcWaveformDataEntity;
		if (xmcWaveformDataEntity != null)
		{
			_customMinFullDisplayValue = xmcWaveformDataEntity._customMinFullDisplayValue;
			_customMaxFullDisplayValue = xmcWaveformDataEntity._customMaxFullDisplayValue;
			UseCustomFullDisplayValues = xmcWaveformDataEntity.UseCustomFullDisplayValues;
		}
	}

	protected override void GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter, List<T> entities)
	{
		if (link == DataEntityLink.ExtractionResult)
		{
			// The spectrum counts only if the processing is principal dynamic processing, and the
			// spectrum is a T that passes the filter.
			T val = (Processing as XmcPrincipalDynamicProcessing)?.Spectrum as T;
			if (val != null && filter(val))
			{
				entities.Add(val);
			}
			if (ProcessingBlock != null)
			{
				// Entity lists of time-domain and DC extractions are concatenated, then reduced to
				// those of type T that pass the filter.
				entities.AddRange(from e in ProcessingBlock.Extractions.Where((XmcExtractionProcessing e) => e is XmcTimeDomainExtraction || e is XmcDcExtraction).Select((XmcExtractionProcessing e) => e.Entities).Cast<IEnumerable<XmcMachineStaticDataEntity>>().AggregateSafe((IEnumerable<XmcMachineStaticDataEntity> e1, IEnumerable<XmcMachineStaticDataEntity> e2) => e1.ToList().Concat(e2).ToList())
						.OfType<T>()
					where filter(e)
					select e);
				if (ProcessingBlock.Card != null)
				{
					// Searches every dual-shaft relative block on the same card for orbit entities
					// whose X or Y waveform carries this entity's identifier.
					IEnumerable<XmcOrbitDataEntity> enumerable = from e in ProcessingBlock.Card.ProcessingBlocks.OfType<XmcDualShaftRelativeProcessingBlock>().Select((XmcDualShaftRelativeProcessingBlock pb) => pb.Entities).Cast<IEnumerable<IXmcDualShaftRelativeDataEntity>>()
						.AggregateSafe((IEnumerable<IXmcDualShaftRelativeDataEntity> e1, IEnumerable<IXmcDualShaftRelativeDataEntity> e2) => e1.ToList().Concat(e2).ToList())
						.OfType<XmcOrbitDataEntity>()
						where e.XWaveform.Identifier.Equals(base.Identifier) || e.YWaveform.Identifier.Equals(base.Identifier)
						select e;
					entities.AddRange(from e in enumerable.OfType<T>()
						where filter(e)
						select e);
				}
			}
		}
		else
		{
			// All other link kinds use the base lookup.
			base.GetLinkedDataEntities(link, filter, entities);
		}
	}

	protected override void FillMetaData(MetaDataCollection collection)
	{
		base.FillMetaData(collection);
		// Waveform resolution is added after the base meta data.
		collection.Add(XmcMetaData.WaveformResolution);
	}

	static XmcWaveformDataEntity()
	{
		// Fixed key of the persisted element; each property below carries its own key.
		string uniqueKey = "A5E3A27B-CAE0-43E1-883F-F824425CE3FB";
		IPropertyDefinition<XmcWaveformDataEntity>[] properties = new IPropertyDefinition<XmcWaveformDataEntity>[3]
		{
			new ObjectDefinition<XmcWaveformDataEntity, bool>("493AA5C0-938C-4413-99A1-34B97BE556E4", (XmcWaveformDataEntity n) => n.UseCustomFullDisplayValues, delegate(XmcWaveformDataEntity n, bool v)
			{
				n.UseCustomFullDisplayValues = v;
			}, true),
			new ObjectDefinition<XmcWaveformDataEntity, PhysicalValue>("634235C0-6448-438B-B2AA-E37773CE51A8", (XmcWaveformDataEntity n) => n._customMinFullDisplayValue, delegate(XmcWaveformDataEntity n, PhysicalValue v)
			{
				n._customMinFullDisplayValue = v;
			}, true),
			new ObjectDefinition<XmcWaveformDataEntity, PhysicalValue>("2DF03E2C-CB7B-457D-91A0-A78669C118DC", (XmcWaveformDataEntity n) => n._customMaxFullDisplayValue, delegate(XmcWaveformDataEntity n, PhysicalValue v)
			{
				n._customMaxFullDisplayValue = v;
			}, true)
		};
		// The factory uses the private id constructor, and the base definition is chained so
		// inherited properties are persisted too.
		PersistanceDefinition = new PersistedElementDefinition<XmcWaveformDataEntity>(uniqueKey, properties, (Guid id) => new XmcWaveformDataEntity(id), XmcDynamicDataEntity.PersistanceDefinition);
	}
}
