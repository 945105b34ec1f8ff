using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging
{
	/// <summary>
	/// Abstract data logging rule implementation
	/// </summary>
	public abstract class DataLoggingRule : DataStorageRule
	{
		/// <summary>
		/// The persistance definition
		/// </summary>
		public static readonly PersistedElementDefinition<DataLoggingRule> PersistanceDefinition;

		public override IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

		/// <inheritdoc />
		protected override ConfigurationNodeType NodeType
		{
			get { return ConfigurationNodeTypeProvider.DataLoggingRule; }
		}
		
		protected DataLoggingRule()
		{
		}

		protected DataLoggingRule(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Gets the data entities used in the implementation of the data logging rule.
		/// , by default empty collection
		/// </summary>
		/// <returns></returns>
		public virtual IDataEntity[] GetUsedEntities()
		{
			// Returns a new empty array on each call, so callers get an empty result, never null,
			// unless a derived rule overrides this.
			return new IDataEntity[0];
		}
		
		/// <summary>
		/// Initializes the <see cref="DataLoggingRule"/> class.
		/// </summary>
		static DataLoggingRule()
		{
			// Adds no properties of its own and only chains to DataStorageRule's definition, so
			// derived rules take on the base properties through this link.
			PersistanceDefinition = new PersistedElementDefinition<DataLoggingRule>("DataLoggingRule", new IPropertyDefinition<DataLoggingRule>[0], DataStorageRule.PersistanceDefinition);
		}


	}

}
