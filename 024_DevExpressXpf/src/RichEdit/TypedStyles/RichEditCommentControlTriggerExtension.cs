/*
 * The trigger-side counterpart of RichEditCommentControlStyle, built on
 * UserControlTriggerExtension. It repeats the same four typed value properties over the same
 * RichEditCommentControl dependency properties, with matching attributes. It declares no _Source
 * properties, so only literal values or direct references pass through it. Getters call GetValue
 * with RichEditCommentControl as the owner type, and setters hand the value straight to SetValue.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.TypedStyles;
using System.Windows.Markup;
using System.Windows.Support;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.RichEdit.Controls;
using DevExpress.Xpf.RichEdit.Forms;
using DevExpress.Xpf.RichEdit.Native;
using DevExpress.Xpf.RichEdit.UI;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Docking.Base;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Internal;
using DevExpress.Xpf.RichEdit;
using DevExpress.Xpf.TypedStyles;


namespace DevExpress.Xpf.RichEdit.TypedStyles {
    public class RichEditCommentControlTriggerExtension : UserControlTriggerExtension {
        /// <summary>
        /// Hidden from IntelliSense and property grids, as on the style side, and keyed by
        /// DockLayoutManagerProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditCommentControl), "DockLayoutManager")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public DevExpress.Xpf.Docking.DockLayoutManager DockLayoutManager { 
            get { return GetValue<DevExpress.Xpf.Docking.DockLayoutManager>(RichEditCommentControl.DockLayoutManagerProperty, typeof(RichEditCommentControl)); }
            set { SetValue(RichEditCommentControl.DockLayoutManagerProperty, value); }
        }
        /// <summary>
        /// A LayoutPanel reference keyed by LayoutPanelProperty, with the same hiding attributes.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditCommentControl), "LayoutPanel")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public DevExpress.Xpf.Docking.LayoutPanel LayoutPanel { 
            get { return GetValue<DevExpress.Xpf.Docking.LayoutPanel>(RichEditCommentControl.LayoutPanelProperty, typeof(RichEditCommentControl)); }
            set { SetValue(RichEditCommentControl.LayoutPanelProperty, value); }
        }
        /// <summary>
        /// Uses the same hiding attributes; get and set both use
        /// RichEditCommentControl.RichEditControlProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditCommentControl), "RichEditControl")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public RichEditControl RichEditControl { 
            get { return GetValue<RichEditControl>(RichEditCommentControl.RichEditControlProperty, typeof(RichEditCommentControl)); }
            set { SetValue(RichEditCommentControl.RichEditControlProperty, value); }
        }
        /// <summary>
        /// The only property here without hiding attributes, matching ShowBorder on the style side.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditCommentControl), "ShowBorder")]
        public bool ShowBorder { 
            get { return GetValue<bool>(RichEditCommentControl.ShowBorderProperty, typeof(RichEditCommentControl)); }
            set { SetValue(RichEditCommentControl.ShowBorderProperty, value); }
        }
    }
}
