namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	using System.Collections.Generic;
	using Lantaria.Common.Configuration;
	using Lantaria.Common.Configuration.DataEntities;
	using Lantaria.Common.Configuration.Items;
	using Lantaria.Common.Configuration.Items.States;
	using Lantaria.Common.Configuration.Machinery;
	using Lantaria.ObjectDefinition.PropertyDefinition;
	using Lantaria.Persistance.Definitions;

	/// <summary>
	/// Result data entity where this flavour is specific for statistical data
	/// </summary>
	public abstract class CmStaticDataEntity : CmDataEntity, IStaticDataEntity
	{
		#region Public Static Fields
		/// <summary>
		/// Definition of persistable properties
		/// </summary>
		public static readonly PersistedElementDefinition<CmStaticDataEntity> PersistanceDefinition = new PersistedElementDefinition<CmStaticDataEntity>("StaticDataEntity", new IPropertyDefinition<CmStaticDataEntity>[0], CmDataEntity.PersistanceDefinition, null);
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets the persistance definition.
		/// </summary>
		/// <value>The persistance definition.</value>
		public override IElementDefinition ElementDefinition
		{
			get { return PersistanceDefinition; }
		}

		/// <summary>
		/// Gets the point.
		/// </summary>
		/// <value>The point.</value>
		public override IPoint Point
		{
			// Throws when the extraction is not set, while GetParents checks it for null.
			get { return this.Extraction.ProcessingBlock; }
		}

		/// <summary>
		/// Gets the extraction.
		/// </summary>
		/// <value>The extraction.</value>
		[DependsOnProperty("Parent")]
		public CmBandAggregationExtraction Extraction
		{
			get { return this.GetValue<CmBandAggregationExtraction>("Extraction"); }
		}

		/// <summary>
		/// Gets the scalar components.
		/// </summary>
		/// <value>The scalar components.</value>
		public abstract IEnumerable<IScalarComponent> ScalarComponents { get; }

		/// <summary>
		/// Gets the measured data rectifier.
		/// </summary>
		/// <value>The measured data rectifier.</value>
		public override Rectifier MeasuredDataRectifier => this.Extraction.MeasuredDataRectifier;

		/// <summary>
		/// The user defined maximum display value
		/// </summary>
		public abstract PhysicalValue MaxFullDisplayValue { get; }

		/// <summary>
		/// The user defined minimum display value
		/// </summary>
		public abstract PhysicalValue MinFullDisplayValue { get; }
		#endregion

		#region Constructors and Destructors
		/// <summary>
		/// Initializes a new instance of the <see cref="CmStaticDataEntity"/> class.
		/// </summary>
		protected CmStaticDataEntity()
		{
			// Only the parameterless constructor adds the alarm state entity; the id constructor
			// adds none, so state entities created that way come from elsewhere, such as loading.
			this.CreateStateEntities();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CmStaticDataEntity"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		protected CmStaticDataEntity(System.Guid id)
			: base(id)
		{
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Returns a list of all alarm source entities.
		/// </summary>
		/// <returns>
		/// List of alarm source entities.
		/// </returns>
		public System.Collections.Generic.IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
		{
			// The entity itself is its only alarm source.
			return new List<ILantariaEntity>(1) { this };
		}

		/// <summary>
		/// Returns the source alarms.
		/// </summary>
		/// <returns>A list of alarms</returns>
		public System.Collections.Generic.IEnumerable<Common.Configuration.Alarms.IAlarm> GetSourceAlarms()
		{
			return this.Alarms;
		}

		#endregion

		#region Protected Methods
		/// <summary>
		/// Queries this instance and returns the speed reference of the childe entity adding it self to the query.
		/// </summary>
		/// <returns>
		/// The speed reference provider, null if this instance does not provides a speed reference.
		/// </returns>
		protected override IScalarDataEntity GetSpeedReference()
		{
			// Throws when the extraction is not set, unlike the spectrum entity, which returns
			// null.
			return this.Extraction.SpeedReference;
		}

		/// <summary>
		/// Returns the relevant parents.
		/// </summary>
		/// <param name="parents">List of parent.</param>
		protected override void GetParents(List<IConfigurationNode> parents)
		{
			if (this.Extraction != null)
			{
				parents.Add(this.Extraction);
			}
		}

		/// <summary>
		/// Provides access to physical properties of the config node
		/// </summary>
		/// <param name="view">The desired parent</param>
		/// <returns>
		/// The parent
		/// </returns>
		public override IConfigurationNode GetParent(ConfigurationView view)
		{
			// Every view except machinery resolves to the extraction; the machinery view goes to
			// the base lookup.
			if (!view.Equals(ConfigurationView.Machinery))
			{
				return this.Extraction;
			}

			return base.GetParent(view);
		}

		/// <summary>
		/// Creates the state entities.
		/// </summary>
		private void CreateStateEntities()
		{
			this.StateEntities.Add(new LantariaAlarmStateEntity());
		}
		#endregion
	}
}
