/*
 * A typed style for RichEditCommentControl on the UserControlStyle base. It exposes four
 * RichEditCommentControl dependency properties: DockLayoutManager, LayoutPanel, RichEditControl
 * and ShowBorder. Each appears as a typed value property, read with GetValue and written with
 * SetValue, and as a _Source property that passes a MarkupExtension to SetSource and reads it back
 * with GetSource_. Both members of a pair use one dependency property, so a value and a source
 * under one name target the same property. The three reference pairs are hidden from editors; the
 * ShowBorder pair is not.
 */
using System;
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
    /// <summary>
    /// Derives from UserControlStyle directly, so only inherited properties at the UserControl
    /// level sit beside the four declared here.
    /// </summary>
    public class RichEditCommentControlStyle : UserControlStyle {
        protected override Type GetTargetType() { return typeof(RichEditCommentControl); }
        /// <summary>
        /// Holds a DockLayoutManager reference. EditorBrowsable(Never) and Browsable(false) keep it
        /// out of IntelliSense and property grids while leaving it usable from code.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditCommentControl), "DockLayoutManager")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public DevExpress.Xpf.Docking.DockLayoutManager DockLayoutManager { 
            get { return GetValue<DevExpress.Xpf.Docking.DockLayoutManager>(RichEditCommentControl.DockLayoutManagerProperty, typeof(RichEditCommentControl)); }
            set { SetValue(RichEditCommentControl.DockLayoutManagerProperty, value); }
        }
        /// <summary>
        /// Accepts a MarkupExtension, for example a Binding, in place of a fixed DockLayoutManager
        /// instance, for the same dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditCommentControl), "DockLayoutManager")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension DockLayoutManager_Source {
            get { return GetSource_(RichEditCommentControl.DockLayoutManagerProperty); }
            set { SetSource(RichEditCommentControl.DockLayoutManagerProperty, value); }
        }
        /// <summary>
        /// A LayoutPanel reference, hidden from editors like DockLayoutManager; reads pass
        /// RichEditCommentControl as the owner type to GetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditCommentControl), "LayoutPanel")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public DevExpress.Xpf.Docking.LayoutPanel LayoutPanel { 
            get { return GetValue<DevExpress.Xpf.Docking.LayoutPanel>(RichEditCommentControl.LayoutPanelProperty, typeof(RichEditCommentControl)); }
            set { SetValue(RichEditCommentControl.LayoutPanelProperty, value); }
        }
        /// <summary>
        /// Supplies a MarkupExtension for LayoutPanelProperty in place of a literal LayoutPanel.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditCommentControl), "LayoutPanel")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension LayoutPanel_Source {
            get { return GetSource_(RichEditCommentControl.LayoutPanelProperty); }
            set { SetSource(RichEditCommentControl.LayoutPanelProperty, value); }
        }
        /// <summary>
        /// A typed RichEditControl reference under the same hiding attributes. The property name
        /// matches its type name, which C# permits.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditCommentControl), "RichEditControl")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public RichEditControl RichEditControl { 
            get { return GetValue<RichEditControl>(RichEditCommentControl.RichEditControlProperty, typeof(RichEditCommentControl)); }
            set { SetValue(RichEditCommentControl.RichEditControlProperty, value); }
        }
        /// <summary>
        /// Source form of the RichEditControl reference, written through SetSource on
        /// RichEditControlProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditCommentControl), "RichEditControl")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension RichEditControl_Source {
            get { return GetSource_(RichEditCommentControl.RichEditControlProperty); }
            set { SetSource(RichEditCommentControl.RichEditControlProperty, value); }
        }
        /// <summary>
        /// ShowBorder has no Browsable or EditorBrowsable attribute, so unlike the three references
        /// above it appears in designers. Setting true calls SetValue(ShowBorderProperty, true),
        /// and reading returns GetValue&lt;bool&gt; for the same key.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditCommentControl), "ShowBorder")]
        public bool ShowBorder { 
            get { return GetValue<bool>(RichEditCommentControl.ShowBorderProperty, typeof(RichEditCommentControl)); }
            set { SetValue(RichEditCommentControl.ShowBorderProperty, value); }
        }
        /// <summary>
        /// Lets a MarkupExtension drive ShowBorderProperty in place of a literal bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditCommentControl), "ShowBorder")]
        public MarkupExtension ShowBorder_Source {
            get { return GetSource_(RichEditCommentControl.ShowBorderProperty); }
            set { SetSource(RichEditCommentControl.ShowBorderProperty, value); }
        }
    }
}
