/*
 * Shows a drop-down editor for choosing a pivot grid field's allowed location area. EditValue
 * takes the field designer's action list from the context. It opens an AllowedLocationsControl
 * with that list's allowed areas and the field's current area, then returns the control's Area.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace DevExpress.XtraPivotGrid.Design {
    public class AllowedLocationsEditor : UITypeEditor {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.DropDown;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            if(context != null) {
                // A context instance of any other type throws InvalidCastException.
                PivotGridFieldDesigner.PivotGridFieldDesignerActionList actionList = (PivotGridFieldDesigner.PivotGridFieldDesignerActionList)context.Instance;
                IWindowsFormsEditorService wfes = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if(wfes != null) {
                    // DropDownControl blocks until the drop-down closes, so Area is read before
                    // the using block disposes the control.
                    using(AllowedLocationsControl designControl = new AllowedLocationsControl(wfes, actionList.AllowedAreas, GetCurrentAreaByField(actionList.Field))) {
                        wfes.DropDownControl(designControl);
                        value = designControl.Area;
                    }
                }
            }
            // Without a context or editor service, the incoming value comes back unchanged.
            return value;
        }
        private AllowedLocationArea GetCurrentAreaByField(PivotGridField field) {
            // A hidden field reports HiddenArea whatever its Area is.
            if(!field.Visible)
                return AllowedLocationArea.HiddenArea;
            switch(field.Area) {
                case DevExpress.XtraPivotGrid.PivotArea.ColumnArea:
                    return AllowedLocationArea.ColumnArea;
                case DevExpress.XtraPivotGrid.PivotArea.DataArea:
                    return AllowedLocationArea.DataArea;
                case DevExpress.XtraPivotGrid.PivotArea.FilterArea:
                    return AllowedLocationArea.FilterArea;
                case DevExpress.XtraPivotGrid.PivotArea.RowArea:
                    return AllowedLocationArea.RowArea;
                default:
                    return AllowedLocationArea.All;
            }
        }
    }
    [Flags]
    public enum AllowedLocationArea {
        /// <summary>
        /// Combines all five bits: 1|2|4|8|16 = 31.
        /// </summary>
        All = RowArea | ColumnArea | FilterArea | DataArea | HiddenArea,
        RowArea = 1,
        ColumnArea = 2,
        FilterArea = 4,
        DataArea = 8,
        HiddenArea = 16
    }
}
