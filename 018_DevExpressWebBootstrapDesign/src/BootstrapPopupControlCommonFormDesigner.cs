/*
 * Passes the popup control and service provider straight to the base common form designer without
 * adding anything.
 */
using System;
using System.ComponentModel.Design;
using DevExpress.Web;
using DevExpress.Web.Design;
using DevExpress.Web.Design.Internal;

namespace DevExpress.Web.Bootstrap.Design
{
    public class BootstrapPopupControlCommonFormDesigner : CommonFormDesigner
    {
        public BootstrapPopupControlCommonFormDesigner(ASPxPopupControl popupControl, IServiceProvider provider)
            : base(popupControl, provider) { }
    }
}
