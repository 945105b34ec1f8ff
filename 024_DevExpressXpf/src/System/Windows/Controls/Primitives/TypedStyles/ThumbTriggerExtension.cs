/*
 * Trigger counterpart of ThumbStyle that adds only IsDragging, a hidden bool. It is read by
 * GetValue<bool> with typeof(Thumb) and written by SetValue under Thumb.IsDraggingProperty.
 */
using System.Windows.Controls.TypedStyles;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.TypedStyles;

namespace System.Windows.Controls.Primitives.TypedStyles {
    public class ThumbTriggerExtension : ControlTriggerExtension {
        /// <summary>
        /// Hidden from property grids by Browsable(false) yet still categorized as Appearance.
        /// </summary>
        [System.ComponentModel.Description("Gets whether the \"System.Windows.Controls.Primitives.Thumb\"  control has logical focus and mouse capture and the left mouse button is pressed.   ")]
        [System.ComponentModel.Browsable(false), System.ComponentModel.Category("Appearance")]
        public bool IsDragging { get { return this.GetValue<bool>(Thumb.IsDraggingProperty, typeof(Thumb)); } set { SetValue(Thumb.IsDraggingProperty, value); } }
    }
}
