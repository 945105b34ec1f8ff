/*
 * Holds two event-argument types for localizing model text. One refers to the owning model node
 * directly. The other names the node by its group path and item name.
 */
namespace DevExpress.ExpressApp.Mobile.Localization {
	public class LocalizeModelValueEventArgs : LocalizeValueEventArgs {
		private Model.Core.ModelNode node;
		public LocalizeModelValueEventArgs(string localizedPropertyName, string defaultValue, Model.Core.ModelNode node)
			: base(localizedPropertyName, defaultValue) {
			this.node = node;
		}
		public Model.Core.ModelNode Node { get { return node; } }
	}
	/// <summary>
	/// Identifies the localized item by path strings rather than a node reference, so handlers can
	/// match it without holding a ModelNode.
	/// </summary>
	public class LocalizeModelValueByPathEventArgs : LocalizeValueEventArgs {
		private string groupPath;
		private string itemName;
		public LocalizeModelValueByPathEventArgs(string groupPath, string itemName, string localizedPropertyName, string localizedValue)
			: base(localizedPropertyName, localizedValue) {
			this.groupPath = groupPath;
			this.itemName = itemName;
		}
		public string GroupPath { get { return groupPath; } }
		public string ItemName { get { return itemName; } }
	}
}
