/*
 * Builds one state-entity view per entry in Views whenever the base Items setter runs. Views must
 * be set before Items, because BuildViews reads it at that moment. With the default empty array,
 * no views are built. Each view receives only the wrappers whose entity is found in that
 * configuration view.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList.StateEntity {
	public class StateEntitySelectionTreeListModel : SelectionTreeListModel<Common.Configuration.Items.States.ILantariaStateEntity>
	{
		#region public properties

		public ConfigurationView[] Views { get; set; }

		#endregion

		public StateEntitySelectionTreeListModel(ISelectionTreeListUI userInterface)
			: base(userInterface)
		{
			Views = new ConfigurationView[0];
		}

		protected override SelectionTreeListView[] BuildViews(SelectionTreeListItemWrapper<Common.Configuration.Items.States.ILantariaStateEntity>[] itemWrappers)
		{
			var views = new SelectionTreeListView[Views.Length];
			for (var i = 0; i < Views.Length; i++)
			{
				var itemWrappersFromView = FilterStatesInView(itemWrappers, Views[i]);
				views[i] = new StateEntitySelectionTreeListView(itemWrappersFromView, Views[i]);
			}
			return views;
		}
		private IEnumerable<SelectionTreeListItemWrapper<Common.Configuration.Items.States.ILantariaStateEntity>> FilterStatesInView(SelectionTreeListItemWrapper<Common.Configuration.Items.States.ILantariaStateEntity>[] itemWrappers,
	ConfigurationView view)
		{
			// First() below would throw on an empty array, so empty input returns no wrappers.
			if (!itemWrappers.Any())
				return Enumerable.Empty<SelectionTreeListItemWrapper<Common.Configuration.Items.States.ILantariaStateEntity>>();

			// Only the first item's root is searched, so every wrapper is matched against that one
			// configuration tree.
			var root = itemWrappers.First().Item.Root;
			var itemsFromView = root.FindAllFromView(n => n is Common.Configuration.Items.States.ILantariaStateEntity, true, true, view).Cast<Common.Configuration.Items.States.ILantariaStateEntity>().ToList();

			// List.Contains is a linear search for each wrapper, so the cost grows with items
			// times found entities.
			return itemWrappers.Where(iw => itemsFromView.Contains(iw.Item)).ToList();
		}
	}
}
