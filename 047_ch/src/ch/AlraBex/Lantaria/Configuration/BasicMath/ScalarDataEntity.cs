/*
 * A scalar static data entity that keeps its inputs as a list of variables and exposes one scalar
 * component built on itself. Both constructors run Initialize, so the list and the component exist
 * before any other member is used. The static constructor builds the persistence definition, which
 * reads and writes the list as "XsdVariables" inside an "XsdStaticDataEntity" element on top of
 * the base entity's definition. Copying, validation and reference removal all walk this same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;

namespace ch.AlraBex.Lantaria.Configuration.BasicMath
{
	public class ScalarDataEntity : 
		StaticDataEntity,
		IScalarDataEntity
	{
		#region Private members
		private BasicMathScalarComponent _scalarComponent;
		#endregion

		#region Constructor
		public ScalarDataEntity() : base()
		{
			this.Initialize();
		}

		public ScalarDataEntity(Guid id) : base(id)
		{
			this.Initialize();
		}

		#endregion

		#region Public

		public static readonly PersistedElementDefinition<ScalarDataEntity> PersistanceDefinition;

		/// <summary>
		/// Hides the base Variables; the value lives in the property store under the key
		/// "Variables", so assignments go through SetValue.
		/// </summary>
		public new LantariaObservableCollection<StaticVariable> Variables
		{
			get => this.GetValue<LantariaObservableCollection<StaticVariable>>(nameof(Variables));
            set => this.SetValue<LantariaObservableCollection<StaticVariable>>(value, nameof(Variables));
        }

		protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.ScalarDataEntity;

		/// <summary>
		/// Each read returns a new one-element array holding the component created in Initialize.
		/// </summary>
		public override IEnumerable<IScalarComponent> ScalarComponents => new[] { _scalarComponent };
		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override DataType DataType => DataType.Scalar;

		/// <summary>
		/// The linked entity of each variable, skipping unlinked ones and any that are not
		/// IDataEntity, snapshotted into an array.
		/// </summary>
		public override IEnumerable<ILantariaEntity> SourceEntities => this.Variables.Select(v => v.DataEntity).Where(e => e != null).OfType<IDataEntity>().ToArray();

		public bool IsValidInput(IDataEntity entity) => entity is IStaticDataEntity && !(entity is DataEntity);
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            var changed = false;
            // Each entry is cast to ScalarVariable, so any other StaticVariable subtype in the
            // list throws InvalidCastException.
            foreach (ScalarVariable variable in this.Variables)
            {
                // Using |= rather than || lets every variable drop the reference, even after an
                // earlier one has reported a change.
                changed |= variable.RemoveReference(objToRemove);
            }

            // The Contains check keeps this entity from being listed twice when several steps
            // report it.
            if (changed && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }
            base.RemoveReference(objToRemove, modifiedObjects);
        }

		#endregion
		#region Private

		#region Copy / Validation

		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);

			var source = sourceNode as ScalarDataEntity;
			if (source != null)
			{
				// Add a clone of the variables from the source
				foreach (ScalarVariable variable in source.Variables)
				{
					// Clones are appended, so variables already in this list stay.
					this.Variables.Add(variable.Clone());
				}
			}
		}

		protected override void ValidateNode(ValidationResultCollection results)
		{
			base.ValidateNode(results);

			// Concat keeps duplicates, so two variables named "A" put "A" in the list twice; the
			// query is lazy and reflects the list whenever it is read.
			var variableNames = this.Variables.Select(v => v.Name).Concat(this.Variables.Select(v => v.QualityName));
			foreach (ScalarVariable var in this.Variables)
			{
				var.ValidateVariable(this, results, variableNames);
			}
			this.ValidateProperty(entity => entity.Variables.Select(v => v.DataEntity), ValidationResultLevel.Warning,
				new Guid("258CFB58-DAE4-48D5-A14B-DEBE8C0987B8"), nameof(Variables), Singleton<SynchronizedValidator<ScalarDataEntity, IStaticDataEntity>>.Instance, results);
		}
        /// <summary>
        /// Union, unlike the Concat in validation, drops duplicates: the names "A", "A" yield "A"
        /// once.
        /// </summary>
        protected override IEnumerable<string> GetVariableNames() => this.Variables.Select(v => v.Name).Union(this.Variables.Select(v => v.QualityName));
		#endregion
		private void Initialize()
		{
			this.Variables = new LantariaObservableCollection<StaticVariable>();
			this._scalarComponent = new BasicMathScalarComponent(this);
		}
		#endregion

		static ScalarDataEntity()
		{
			var propertyDefinitions = new IPropertyDefinition<ScalarDataEntity>[]
			{ 
				new CollectionDefinition<ScalarDataEntity, StaticVariable>("XsdVariables", nav => nav.Variables, (n, v) => n.Variables.Add(v), (n, v) => n.Variables.Remove(v), true)
			};
			PersistanceDefinition = new PersistedElementDefinition<ScalarDataEntity>("XsdStaticDataEntity", propertyDefinitions, id => new ScalarDataEntity(id), StaticDataEntity.PersistanceDefinition);
		}
	}
}
