/*
 * Builds the tab editor form for the Bootstrap tab control. The owner exposes the control's Tabs
 * as a flat list of BootstrapTab items under the caption "Tabs", and the form shows those items
 * with image index 10.
 */
using System;

using DevExpress.Web;
using DevExpress.Web.Bootstrap;
using DevExpress.Web.Design;
using DevExpress.Web.Design.Internal;

using System.ComponentModel.Design;

namespace DevExpress.Web.Bootstrap.Design {
    public class BootstrapTabControlCommonDesigner : CommonFormDesigner {
        public BootstrapTabControlCommonDesigner(ASPxTabControl tabControl, IServiceProvider provider)
            : base(new BootstrapTabControlItemsOwner(tabControl, provider)) {
            ItemsImageIndex = 10;
        }
    }

    public class BootstrapTabControlItemsOwner : FlatCollectionItemsOwner<BootstrapTab> {
        public BootstrapTabControlItemsOwner(ASPxTabControl tabControl, IServiceProvider provider)
            : base(tabControl, provider,
            tabControl.Tabs, "Tabs") { 
        }
    }
}
