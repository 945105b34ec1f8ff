/*
 * A typed style whose only behavior is to name TablePropertiesFormControl as its target type; all
 * of its settable properties come from UserControlStyle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.TypedStyles;
namespace DevExpress.XtraRichEdit.Forms.TypedStyles {
    public class TablePropertiesFormControlStyle : UserControlStyle {
        protected override Type GetTargetType() { return typeof(TablePropertiesFormControl); }
    }
}
