/*
 * MachineUnit is a FacilityUnitChild that owns a collection of Shafts, a MachineUnitType and a
 * MachineStatesGroup whose MachineUnit points back to this unit. Only the IIdProvider constructor
 * creates a states group; the protected and Guid constructors leave it null until the property
 * setter or CopyFrom supplies one. Initialize, run by every constructor, creates the shaft
 * collection and registers an alarm state entity derived from associated points. The static
 * persistence definition describes the type, the shafts and the states group. It chains to
 * FacilityUnitChild's definition and rebuilds instances through the Guid constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
	[ProtoContract(AsReferenceDefault=true)]
	[UniqueValidationClass("FacilityUnitParent", "Name", false, false, "86396af3-ca24-4c8b-a30d-1fdb902fef12", Level=ValidationResultLevel.SavingError)]
	public class MachineUnit : FacilityUnitChild
	{
		[ProtoMember(1)]
		private MachineStatesGroup _machineStatesGroup;
		public static readonly PersistedElementDefinition<MachineUnit> PersistanceDefinition;
		protected override ConfigurationNodeType NodeType
		{
			get
			{
				return ConfigurationNodeTypeProvider.MachineUnit;
			}
		}

		public override IElementDefinition ElementDefinition
		{
			get
			{
				return MachineUnit.PersistanceDefinition;
			}
		}

		public override bool HasRotationDirection
		{
			get
			{
				return false;
			}
		}

		public override RotationDirection RotationDirection
		{
			get
			{
				return RotationDirection.NotApplicable;
			}
		}

		public override RotationDirection GetMachineryRotationDirection() => RotationDirection;

		/// <summary>
		/// The type is persisted twice: as protobuf member 2 and through the ObjectDefinition in
		/// the static constructor.
		/// </summary>
		[ProtoMember(2)]
		public MachineUnitType Type
		{
			set;
			get;
		}

		[ProtoMember(3)]
		public ItemCollection<Shaft> Shafts
		{
			get
			{
				return base.GetValue<ItemCollection<Shaft>>("ConfigurationShafts_6E169FA3-DFEC-42F5-9287-F95B99742ECA");
			}
			set
			{
				base.SetValue<ItemCollection<Shaft>>(value, "ConfigurationShafts_6E169FA3-DFEC-42F5-9287-F95B99742ECA");
			}
		}

		[ProtoMember(4)]
		public MachineStatesGroup MachineStatesGroup
		{
			get
			{
				return this._machineStatesGroup;
			}
			// The value must not be null, because the back-reference is written on it right away.
			set
			{
				this._machineStatesGroup = value;
				this._machineStatesGroup.MachineUnit = this;
			}
		}

		protected MachineUnit()
		{
			this.Initialize();
		}

		public MachineUnit(IIdProvider idProvider) : base(idProvider)
		{
			// The states group draws its id from the same provider as the unit and gets its
			// back-reference before Initialize runs.
			this._machineStatesGroup = new MachineStatesGroup(idProvider)
			{
				MachineUnit = this
			};
			this.Initialize();
		}

		private MachineUnit(Guid id) : base(id)
		{
			this.Initialize();
		}

		/// <summary>
		/// The logic mirrors FacilityUnit: a Shaft with a matching Id is removed, this node is
		/// recorded once, and the base class always runs.
		/// </summary>
		public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
		{
			bool flag = false;
			if (objToRemove is Shaft && this.Shafts.Contains(objToRemove.Id))
			{
				this.Shafts.Remove((Shaft)((object)objToRemove));
				flag = true;
			}
			if (flag && !modifiedObjects.Contains(this))
			{
				modifiedObjects.Add(this);
			}
			base.RemoveReference(objToRemove, modifiedObjects);
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			foreach (Shaft current in this.Shafts)
			{
				children.Add(current);
			}
			// The states group can be null when the unit was built by the protected or Guid
			// constructor and nothing has assigned it yet.
			if (this._machineStatesGroup != null)
			{
				children.Add(this._machineStatesGroup);
			}
		}

		/// <summary>
		/// The unit appears only in the Machinery view; any other view, including null, gives
		/// false.
		/// </summary>
		protected override bool IsInView(ConfigurationView view)
		{
			return object.Equals(view, ConfigurationView.Machinery);
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			MachineUnit machineUnit = sourceNode as MachineUnit;
			if (machineUnit != null)
			{
				this.Type = machineUnit.Type;
				// The field is assigned directly instead of through the setter, so the
				// back-reference must be restored at the end. The source's MachineStatesGroup must
				// be non-null, since the loop below reads its MachineStates.
				this._machineStatesGroup = cloneManager.GetClone<MachineStatesGroup>(machineUnit.MachineStatesGroup);
				// Each source state is cloned and added to the cloned group's MachineStates.
				foreach (IMachineState current in machineUnit.MachineStatesGroup.MachineStates)
				{
					this._machineStatesGroup.MachineStates.Add(cloneManager.GetClone<IMachineState>(current));
				}
				foreach (Shaft current2 in machineUnit.Shafts)
				{
					this.Shafts.Add(cloneManager.GetClone<Shaft>(current2));
				}
				// The cloned group still points to whatever the clone manager produced, so it is
				// pointed back at this copy.
				this._machineStatesGroup.MachineUnit = this;
			}
		}

		private void Initialize()
		{
			this.Shafts = new ItemCollection<Shaft>();
			this.SetStateEntities();
		}

		/// <summary>
		/// The query is wrapped in a lambda and not run here. For points from GetAssociatedPoints
		/// with the Local and Down filters, it gathers their state entities whose DefinitionId
		/// equals the alarm definition's Id and that are active. For example, two points each
		/// holding one active alarm yield an array of two entities.
		/// </summary>
		private void SetStateEntities()
		{
			base.AddStateEntity(new LantariaStateEntity(StatesDefinitionProvider.AlarmState.Definition, this, () => (from p in this.GetAssociatedPoints(FacilityPointFilter.Local | FacilityPointFilter.Down).Values
			from s in p.GetStateEntities()
			where s.DefinitionId.Equals(StatesDefinitionProvider.AlarmState.Definition.Id) && s.IsEntityActive
			select s).ToArray<ILantariaEntity>()));
		}

		/// <summary>
		/// All three property definitions pass true as their last argument. The Shafts key must
		/// match the one used by the Shafts property.
		/// </summary>
		static MachineUnit()
		{
			string name = "ConfigurationMachineUnit_1B335F54-8E01-4B92-BA52-A394BBD27BC7";
			IPropertyDefinition<MachineUnit>[] properties = new IPropertyDefinition<MachineUnit>[]
			{
				new ObjectDefinition<MachineUnit, MachineUnitType>("MachineUnitType_8C79ECC8-A0CB-4236-8AEC-8F7244D5931E", (MachineUnit n) => n.Type, delegate(MachineUnit n, MachineUnitType v)
				{
					n.Type = v;
				}, true),
				new CollectionDefinition<MachineUnit, Shaft>("ConfigurationShafts_6E169FA3-DFEC-42F5-9287-F95B99742ECA", (MachineUnit n) => n.Shafts, delegate(MachineUnit n, Shaft v)
				{
					n.Shafts.Add(v);
				}, delegate(MachineUnit n, Shaft v)
				{
					n.Shafts.Remove(v);
				}, true),
				new ObjectDefinition<MachineUnit, MachineStatesGroup>("MachineStateGroup_86F52518-A3E2-42AD-ADD9-E288ED0A5A4F", (MachineUnit n) => n.MachineStatesGroup, delegate(MachineUnit n, MachineStatesGroup v)
				{
					n.MachineStatesGroup = v;
				}, true)
			};
			MachineUnit.PersistanceDefinition = new PersistedElementDefinition<MachineUnit>(name, properties, (Guid id) => new MachineUnit(id), FacilityUnitChild.PersistanceDefinition, null);
		}
	}
}
