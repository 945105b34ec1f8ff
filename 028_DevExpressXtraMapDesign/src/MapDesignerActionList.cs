/*
 * Base for every map smart-tag list: each request builds a fresh item collection through the
 * virtual fill method, whose default adds a Remove method item, so each concrete list needs a
 * Remove method.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
namespace DevExpress.XtraMap.Design {
	public class MapDesignerActionList : DesignerActionList {
		IDesigner designer;
		protected MapComponentDesigner Designer { get { return (MapComponentDesigner)designer; } }
		public MapDesignerActionList(IDesigner designer, IComponent component)
			: base(component) {
			this.designer = designer;
		}
		public override DesignerActionItemCollection GetSortedActionItems() {
			DesignerActionItemCollection collection = new DesignerActionItemCollection();
			FillCollectionActionList(collection);
			return collection;
		}
		protected virtual void FillCollectionActionList(DesignerActionItemCollection collection) {
			collection.Add(new DesignerActionMethodItem(this, "Remove", "Remove...", true));
		}
	}
}
