/*
 * Offers a drop-down editor for legend alignment in the property grid, shown only when the edited
 * value belongs to an object instance.
 */
namespace DevExpress.XtraMap.Design {
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms.Design;

    public class LegendAlignmentEditor : UITypeEditor {
        /// <summary>
        /// Created on first use and kept for later edits, so every drop-down from this editor
        /// reuses the same control.
        /// </summary>
        LegendAlignmentControl legendAlignmentEdit;
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object val) {
            if (context != null && context.Instance != null && provider != null) {
                IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null) {
                    if (legendAlignmentEdit == null) {
                        legendAlignmentEdit = new LegendAlignmentControl();
                    }
                    legendAlignmentEdit.DropDown(val, edSvc);
                    val = legendAlignmentEdit.Value;
                }
            }
            // Without a context instance, a provider or the editor service, the incoming value is
            // returned unchanged.
            return val;
        }
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            if (context != null && context.Instance != null) {
                return UITypeEditorEditStyle.DropDown;
            }
            return base.GetEditStyle(context);
        }
    }
}
