/*
 * A typed style that targets TabsFormControl through GetTargetType; its System.Type return type is
 * the same type that other files write as Type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.TypedStyles;
namespace DevExpress.XtraRichEdit.Forms.TypedStyles {
    public class TabsFormControlStyle : UserControlStyle {
        protected override System.Type GetTargetType() { return typeof(TabsFormControl); }
    }
}
