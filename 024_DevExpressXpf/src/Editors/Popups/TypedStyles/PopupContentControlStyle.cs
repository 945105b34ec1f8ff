/*
 * Gives PopupContentControl a typed style: PopupContentControlStyle overrides GetTargetType to
 * report that control, and PopupContentControlTriggerExtension adds no members of its own to the
 * inherited content-control trigger base.
 */
using System;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Data;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.UI;
using System.Windows.Markup;

namespace DevExpress.Xpf.Editors.Popups.TypedStyles {
    public class PopupContentControlStyle : System.Windows.Controls.TypedStyles.ContentControlStyle {
        protected override Type GetTargetType() {
            return typeof(PopupContentControl);
        }
    }
    public class PopupContentControlTriggerExtension : System.Windows.Controls.TypedStyles.ContentControlTriggerExtension {
    }
}
