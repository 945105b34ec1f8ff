using System;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
	/// <summary>
	///     A shaft measurement plane that has a axial position.
	/// </summary>
	[ProtoContract(AsReferenceDefault = true)]
	public class Stage : ShaftMeasurementPlane
	{
	   /// <summary>
	    /// Gets the configuration node type.
	    /// </summary>
	    /// <returns> NodeType of this configuration node. </returns>
	    protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.Stage;


		/// <summary>
		///     Initializes a new instance of the <see cref="Stage" /> class.
		/// </summary>
		protected Stage()
		{}

		/// <summary>
		///     Initializes a new instance of the <see cref="Stage" /> class.
		/// </summary>
		/// <param name="idProvider">
		///     The component where the Id comes from.
		/// </param>
		public Stage(IIdProvider idProvider)
			: base(idProvider) { }

		/// <summary>
		///     Initializes a new instance of the <see cref="Stage" /> class.
		/// </summary>
		/// <param name="id"> Specifies the ID. </param>
		private Stage(Guid id)
			: base(id) { }

		/// <summary>
		///     Copy all eligible properties from the given node.
		/// </summary>
		/// <inheritdoc cref="ConfigurationNode.CopyFrom" />
		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			// Copy all the base properties
			base.CopyFrom(sourceNode, cloneManager);

			// AxialPosition is cloned so the copied stage and its source do not share one position
			// object. A source of another type gets only the base copy.
			if (sourceNode is Stage sourceStage)
			{
				// Copy all the properties
				AxialPosition = sourceStage.AxialPosition.Clone();
			}
		}

		/// <summary>
		///     Persistance definition.
		/// </summary>
		public static readonly PersistedElementDefinition<Stage> PersistanceDefinition =
			new PersistedElementDefinition<Stage>("Stage", new IPropertyDefinition<Stage>[]{}, id => new Stage(id),
				ShaftMeasurementPlane.PersistanceDefinition);

		/// <summary>
		/// The "Stage" element adds no persisted properties of its own. AxialPosition comes from
		/// the ShaftMeasurementPlane definition, and the factory keeps the stored id.
		/// </summary>
		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Gets a value indicating whether [has rotation direction].
		/// </summary>
		/// <value>
		///   <c>true</c> if [has rotation direction]; otherwise, <c>false</c>.
		/// </value>
		public override bool HasRotationDirection => Shaft != null && Shaft.HasRotationDirection;

		/// <summary>
		/// Gets the rotation direction.
		/// </summary>
		/// <value>
		/// The rotation direction.
		/// </value>
		public override RotationDirection RotationDirection => Shaft?.RotationDirection ?? RotationDirection.NotApplicable;

		public override RotationDirection GetMachineryRotationDirection() => RotationDirection;
	}
}
