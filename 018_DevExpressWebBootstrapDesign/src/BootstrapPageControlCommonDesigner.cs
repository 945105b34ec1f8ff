/*
 * Builds the tab page editor form for the Bootstrap page control. The owner exposes the control's
 * TabPages as a flat list of BootstrapTabPage items under the caption "Tab Pages", and the form
 * shows those items with image index 10.
 */
using System;
using DevExpress.Web;
using DevExpress.Web.Bootstrap;
using DevExpress.Web.Design;
using DevExpress.Web.Design.Internal;

namespace DevExpress.Web.Bootstrap.Design {
    public class BootstrapPageControlCommonDesigner : CommonFormDesigner {
        public BootstrapPageControlCommonDesigner(ASPxPageControl pageControl, IServiceProvider provider)
            : base(new BootstrapPageControlItemsOwner(pageControl, provider)) {
            ItemsImageIndex = 10;
        }
    }

    public class BootstrapPageControlItemsOwner : FlatCollectionItemsOwner<BootstrapTabPage> {
        public BootstrapPageControlItemsOwner(ASPxPageControl pageControl, IServiceProvider provider)
            : base(pageControl, provider,
            pageControl.TabPages, "Tab Pages") {
        }
    }
}
