/*
 * Names WatermarkUITypeEditor as the style's target type, the same type that the typed getters of
 * this partial class pass to GetValue.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Editors.TypedStyles {
    using DevExpress.Xpf.TypedStyles;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.TypedStyles;
    using System.Windows.Markup;

    public partial class WatermarkUITypeEditorStyle : ControlStyle {
        protected override System.Type GetTargetType() {
            return typeof(WatermarkUITypeEditor);
        }
    }
}
