/*
 * Defines the configuration node that holds a collection of diagnostic rule groups and shows them
 * as its children in the data storage view. Both constructors create an empty group collection, so
 * the collection is never null. When groups are removed from that collection, each group is told
 * to remove its event entities. The static persistence definition stores the groups as a
 * collection and rebuilds nodes by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement
{
	public class DataDiagnostic : ConfigurationNode
	{
		#region Public properties

		/// <summary>
		/// The value is read through GetValue under the "Configuration" key and is marked as
		/// depending on Parent, so it changes when the node is reattached.
		/// </summary>
		[DependsOnProperty("Parent")]
		public LantariaConfiguration Configuration
		{
			get { return GetValue<LantariaConfiguration>("Configuration"); }
		}

		/// <summary>
		/// The setter is private. Only Initialize replaces the collection, and callers change its
		/// contents by adding or removing groups.
		/// </summary>
		public virtual ItemCollection<DataDiagnosticRuleGroup> DiagnosticRuleGroupCollection
		{
			get { return GetValue<ItemCollection<DataDiagnosticRuleGroup>>("DiagnosticRuleGroupCollection"); }
			private set { SetValue(value, "DiagnosticRuleGroupCollection"); }
		}

		#endregion public properties

		protected override ConfigurationNodeType NodeType { get { return ConfigurationNodeTypeProvider.DataDiagnostic; } }

		public override IElementDefinition ElementDefinition
		{
			get { return PersistanceDefinition; }
		}

		public override string Name
		{
			// The name is not stored on this node. It comes from
			// DiagnosticRule.DiagnosticRuleName.
			get { return DiagnosticRule.DiagnosticRuleName; }
		}

		public DataDiagnostic()
		{
			Initialize();
		}

		public DataDiagnostic(Guid id)
			: base(id)
		{
			Initialize();
		}

		public override void GetViews(List<ConfigurationView> views)
		{
			// The Contains check keeps DataStorage from being listed twice when several nodes add
			// their views to the same list.
			if (!views.Contains(ConfigurationView.DataStorage))
				views.Add(ConfigurationView.DataStorage);

			base.GetViews(views);
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			// Each rule group is a direct child, in the order it has in the collection.
			children.AddRange(DiagnosticRuleGroupCollection);
		}

		protected override bool IsInView(ConfigurationView view)
		{
			// Machinery is accepted here, and every other view is left to the base class.
			return view.Equals(ConfigurationView.Machinery) || base.IsInView(view);
		}

		protected override void HandleCollectionChildRemoved(string propertyName, IConfigurationNode[] items)
		{
			base.HandleCollectionChildRemoved(propertyName, items);
			// The cast relies on this property holding only DataDiagnosticRuleGroup items. The
			// base handler runs first, and then each removed group cleans up its own event
			// entities.
			if (propertyName == "DiagnosticRuleGroupCollection")
				items.ForEach(item => ((DataDiagnosticRuleGroup) item).RemoveEventEntitiesForGroup());
		}

		#region Private methods

		private void Initialize()
		{
			DiagnosticRuleGroupCollection = new ItemCollection<DataDiagnosticRuleGroup>();
		}

		#endregion private methods

		#region Data definition

		/// <summary>
		/// The node is persisted as "DataDiagnostic", with its groups under
		/// "DataDiagnosticRuleGroup". The factory calls the id constructor, which rebuilds an empty
		/// collection that the add lambda then fills. It extends the base node definition and
		/// passes two further table and index names.
		/// </summary>
		public static readonly PersistedElementDefinition<DataDiagnostic> PersistanceDefinition = new PersistedElementDefinition<DataDiagnostic>(
			"DataDiagnostic",
			new IPropertyDefinition<DataDiagnostic>[]
			{
				new CollectionDefinition<DataDiagnostic, DataDiagnosticRuleGroup>("DataDiagnosticRuleGroup", dataDiagnostic => dataDiagnostic.DiagnosticRuleGroupCollection, (dataDiagnostic, value) => dataDiagnostic.DiagnosticRuleGroupCollection.Add(value), (dataDiagnostic, value) => dataDiagnostic.DiagnosticRuleGroupCollection.Remove(value),isInObjectModel:true)
			}, id => new DataDiagnostic(id), ConfigurationNode.PersistanceDefinition, new[] { "DiagnosticRuleGroupToDiagnosticRuleTable", "DiagnosticRuleGroupToDiagnosticRuleIndex" });

		#endregion
	}
}
