/*
 * Base for processing blocks tied to a device module rather than an input channel. Each subclass
 * supplies a dictionary of scalar data entities keyed by resource Guid, and the class exposes them
 * as configuration children, as the entity list of IDmsXtranDataEntityOwner and through
 * GetEntities. Only the amplitude output, number 0, is available by default, and every other
 * output-number property returns -1. The module is the parent added, the input channel is null and
 * there are no processed waveforms. Name and Description are read from resources keyed by the
 * subclass's ResourceId, and their setters ignore writes.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	public abstract class DmsXtranDeviceProcessingBlock : DmsXtranProcessingBlock, IDmsXtranDataEntityOwner
	{
		#region Constants
		/// <summary>
		/// The base class reports only this output as available; the other output-number properties
		/// return -1, which never equals it.
		/// </summary>
		public const int AMPLITUDE_OUTPUT_NUMBER = 0;
		#endregion

		#region Fields
		private string m_name;
		#endregion Fields

		#region Ctor

		protected DmsXtranDeviceProcessingBlock()
		{ }

		protected DmsXtranDeviceProcessingBlock(Guid id) : base(id)
		{ }

		#endregion Ctor

		#region ConfigurationNodeBase overrides

		protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsProcessingBlock;

		public override string Name
		{
			get
			{
				// The name is looked up once and cached; a null or empty result leaves the cache
				// empty, so the lookup runs again on the next read.
				if (string.IsNullOrEmpty(m_name))
					m_name = GetSystemNodeResourceString(ResourceId, "DmsTransducerChannelProcessingBlockStandardName");
				return m_name;
			}
			// Writes are ignored, so the name always comes from resources.
			set { }
		}

		public override string Description
		{
			get { return GetSystemNodeResourceString(ResourceId, "DmsTransducerChannelProcessingBlockDescription"); }
			set { }
		}

		public override CheckState CheckState
		{
			get { return CheckState.NotChecked; }
		}

		public override IElementDefinition ElementDefinition
		{
			get { return PersistanceDefinition; }
		}

		public override bool IsDisabled
		{
			get { return false; }
			// Always false, and writes are ignored; ActivationState reads base.IsDisabled rather
			// than this override.
			set { }
		}

		public override ActivationState ActivationState
		{
			// Passing base.IsDisabled means the inherited disabled state, not the constant false
			// above, is combined with the parent to decide activation.
			get { return DetermineActivationState(base.IsDisabled, Parent); }
		}

		#endregion Configuration base overrides

		#region Old Area

		/// <summary>
		/// Keyed by resource Guid; GetDataEntityResourceId searches this dictionary by value to
		/// recover the key.
		/// </summary>
		protected abstract Dictionary<Guid, DmsXtranDeviceScalarDataEntity> DataEntities { get; }
		protected abstract Guid ResourceId { get; }

		/// <summary>Get the data entity resource ID</summary>
		internal Guid GetDataEntityResourceId(DmsXtranDeviceScalarDataEntity entity)
		{
			// Linear search using Equals; when nothing matches, FirstOrDefault yields Guid.Empty
			// and the check below throws, so an entity stored under Guid.Empty would also throw.
			Guid guid = DataEntities.Where(d => d.Value.Equals(entity)).Select(d => d.Key).FirstOrDefault();
			{
				if (guid == default(Guid))
					throw new NotSupportedException();
			}

			return guid;
		}

		internal abstract PhysicalQuantity GetDataEntityPhysicalQuantity(DmsXtranDeviceScalarDataEntity entity);
		internal abstract string GetElementName(DmsXtranDeviceScalarDataEntity dmsXtranDeviceScalarDataEntity);
		internal abstract PhysicalValue GetMaxFullDisplayValue(DmsXtranDeviceScalarDataEntity dataEntity);
		internal abstract PhysicalValue GetMinFullDisplayValue(DmsXtranDeviceScalarDataEntity dataEntity);

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			children.AddRange(DataEntities.Values);
		}
		protected override void GetParents(List<IConfigurationNode> parents)
		{
			// base.GetParents is not called, so the module is the only parent added here.
			parents.Add(Module);
		}

		protected override T GetModule<T>()
		{
			// Casting through object lets the generic T compile; a non-null Module of another type
			// throws InvalidCastException.
			return (T)(object)Module;
		}

		protected override IDmsInputChannel GetInputChannel()
		{
			return null;
		}

		protected override IEnumerable<IDmsXtranProcessedWaveform> BuildProcessedWaveforms()
		{
			return new List<IDmsXtranProcessedWaveform>();
		}

		public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter) { }

		public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
		{
			// Entities are filtered by runtime type and keyed by their own Id, not the dictionary
			// key; Dictionary.Add throws if the target already holds that Id.
			foreach (var dataEntityTuple in DataEntities.Where(dataEntityTuple => dataEntityTuple.Value is TEntity))
				entities.Add(dataEntityTuple.Value.Id, dataEntityTuple.Value as TEntity);
		}

		#endregion

		#region IDmsXtranDeviceProcessingBlock

		public virtual int AmplitudeOutputNumber
		{
			get { return AMPLITUDE_OUTPUT_NUMBER; }
		}
		public virtual int FrequencyOutputNumber
		{
			get { return -1; }
		}
		public virtual int PhaseOutputNumber
		{
			get { return -1; }
		}

		public virtual int AngleOutputNumber
		{
			get { return -1; }
		}

		public int XOutputNumber
		{
			get { return -1; }
		}

		public int YOutputNumber
		{
			get { return -1; }
		}

		public virtual Rectifier GetMeasuredDataRectifier(int outputNumber)
		{
			return null;
		}

		public virtual Rectifier GetPreferredDataRectifier(int outputNumber)
		{
			// Falls back to the measured rectifier, which is null unless a subclass overrides it.
			return GetMeasuredDataRectifier(outputNumber);
		}

		public DmsXtranProcessingBlock ProcessingBlock => this;

		#endregion IDmsXtranDeviceProcessingBlock

		#region IDmsXtranDataEntityOwner

		IEnumerable<DmsXtranStaticDataEntity> IDmsXtranDataEntityOwner.DataEntities => DataEntities.Values;

		#endregion IDmsXtranDataEntityOwner

		public virtual float GetValue(ILantariaStaticDataItem item, int outputNumber)
		{
			var lantariaScalarDataItem = item as ILantariaScalarDataItem;
			if (lantariaScalarDataItem == null)
				throw new NotSupportedException("trying to access static data in a device processing block which is not a scalar data value. This is not supported");

			// Compares against the virtual AmplitudeOutputNumber, so with the default, 0 returns
			// the scalar value and -1 throws.
			if (outputNumber == AmplitudeOutputNumber)
				return lantariaScalarDataItem.Value;
			throw new NotSupportedException("trying to access an unknown output number");
		}

		public abstract PhysicalQuantity GetPhysicalQuantity(int outputNumber);

		public abstract string GetOutputNumberText(int outputNumberGetter);

		public virtual IPoint GetPoint()
		{
			return InputChannel;
		}

		public abstract PhysicalValue GetDefaultMinFullDisplayValue(int outputNumber);

		public abstract PhysicalValue GetDefaultMaxFullDisplayValue(int outputNumber);

		/// <summary>
		/// Follows AmplitudeOutputNumber, so a subclass that overrides it changes which number
		/// counts as available here and in the method below.
		/// </summary>
		public virtual bool IsCurrentlyAvailableOutputNumber(int outputNumber)
		{
			return outputNumber == AmplitudeOutputNumber;
		}

		public virtual int[] GetCurrentlyAvailableOutputNumbers()
		{
			return new[] { AmplitudeOutputNumber };
		}

		public virtual void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities) where T : class, IDataEntity
		{ }

		#region Persistance definitions

		/// <summary>
		/// Declares no properties of its own and chains to
		/// DmsXtranProcessingBlock.PersistanceDefinition; ElementDefinition returns it.
		/// </summary>
		public static readonly PersistedElementDefinition<DmsXtranDeviceProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<DmsXtranDeviceProcessingBlock>("DmsXtranDeviceProcessingBlock", new IPropertyDefinition<DmsXtranDeviceProcessingBlock>[0], DmsXtranProcessingBlock.PersistanceDefinition, null);
		#endregion Persistence definitions
	}
}
