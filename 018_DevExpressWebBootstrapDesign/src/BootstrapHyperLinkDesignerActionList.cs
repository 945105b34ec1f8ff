/*
 * Builds the hyperlink smart-tag action list for the Bootstrap designer by taking the base list
 * and removing the item displayed as "Image Url".
 */
using System.Linq;
using System.ComponentModel.Design;
using DevExpress.Web.Design;

namespace DevExpress.Web.Bootstrap.Design {
    
    public class BootstrapHyperLinkDesignerActionList : HyperLinkDesignerActionList {
        public BootstrapHyperLinkDesignerActionList(BootstrapHyperLinkDesigner designer) : base(designer) { }

        public override DesignerActionItemCollection GetSortedActionItems() {
            var items = base.GetSortedActionItems();
            // The match is made on display text, and when no item has that name the base list is
            // returned unchanged.
            var imageUrlItem = items.OfType<DesignerActionItem>().FirstOrDefault(i => i.DisplayName == "Image Url");

            if (imageUrlItem != null) {
                int index = items.IndexOf(imageUrlItem);
                items.RemoveAt(index);
            }

            return items;
        }
    }
}
