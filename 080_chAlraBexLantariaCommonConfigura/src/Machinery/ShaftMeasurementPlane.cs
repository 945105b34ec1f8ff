using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
	/// <summary>
	///     Base class for measurement planes, which can be assigned to a shaft. It may have an axial position and can also
	///     contain a list of sensors.
	/// </summary>
	[ProtoContract(AsReferenceDefault = true)]
	public abstract class ShaftMeasurementPlane : MeasurementPlane
	{
		/// <summary>
		///     Gets or sets the axial position.
		/// </summary>
		/// <value>
		///     The position.
		/// </value>
		[ProtoMember(1)]
		public PhysicalValue AxialPosition { get; set; }

		/// <summary>
		/// protobuf-net does not serialize this back link, so the plane has no shaft after binary
		/// deserialization until one is assigned.
		/// </summary>
		[ProtoIgnore] private Shaft m_shaft;

		/// <summary>
		///     Gets or sets the shaft.
		/// </summary>
		/// <value>
		///     The shaft.
		/// </value>
		public Shaft Shaft
		{
			get => m_shaft;
			// Unlike ShaftChild.Shaft, assigning this raises no change notification.
			set => m_shaft = value;
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="ShaftMeasurementPlane" /> class.
		/// </summary>
		protected ShaftMeasurementPlane() 
		{
			// Each constructor sets the axial position to 0 in the default distance unit, so
			// AxialPosition is never null on a new plane.
			AxialPosition = new PhysicalValue(0f,
				SystemUnitsProvider.PhysicalQuantities.Distance.DefaultUnit, true);
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="ShaftMeasurementPlane" /> class.
		/// </summary>
		/// <param name="idProvider">The component where the Id comes from.</param>
		protected ShaftMeasurementPlane(IIdProvider idProvider)
			: base(idProvider) 
		{
			AxialPosition = new PhysicalValue(0f,
				SystemUnitsProvider.PhysicalQuantities.Distance.DefaultUnit, true);
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="ShaftMeasurementPlane" /> class.
		/// </summary>
		/// <param name="id"> Specifies the ID. </param>
		protected ShaftMeasurementPlane(System.Guid id)
			: base(id) 
		{
			AxialPosition = new PhysicalValue(0f,
				SystemUnitsProvider.PhysicalQuantities.Distance.DefaultUnit, true);
		}

		/// <summary>
		///     Gets all parents.
		/// </summary>
		/// <param name="parents"> Specifies the parents. </param>
		protected override void GetParents(List<IConfigurationNode> parents)
		{
			// A plane that is not yet attached to a shaft reports no parents instead of a null
			// entry.
			if (null != m_shaft)
			{
				parents.Add(m_shaft);
			}
		}

		/// <summary>
		///     Gets or sets the parent object ID.
		/// </summary>
		/// <value>The parent ID.</value>
		public override IConfigurationNode Parent
		{
			get => Shaft;
			// The cast throws InvalidCastException for a parent that is not a Shaft. A null value
			// detaches the plane.
			set => Shaft = (Shaft)value;
		}

		/// <summary>
		///     Persistance definition.
		/// </summary>
		public static readonly PersistedElementDefinition<ShaftMeasurementPlane> PersistanceDefinition =
			new PersistedElementDefinition<ShaftMeasurementPlane>("ShaftMeasurementPlane",
				new IPropertyDefinition<ShaftMeasurementPlane>[]
				{
					new ObjectDefinition<ShaftMeasurementPlane, PhysicalValue>(nameof(AxialPosition), n => n.AxialPosition,
						(n, v) => n.AxialPosition = v, true),
				}, MeasurementPlane.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;
	}
}
