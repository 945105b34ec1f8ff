/*
 * Tracks whether the grid's column chooser extender is in the middle of an update.
 * CreateColumnChooserExtenderCore subscribes to the extender's BeginUpdate and EndUpdate events,
 * which set and clear IsUpdating. OnDeactivated unsubscribes and drops the extender before the
 * base deactivation runs.
 */
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.ExpressApp.Win.SystemModule;
using DevExpress.XtraGrid;  

namespace DevExpress.ExpressApp.Design.BusinessObjectEditorUI { 
    public class DesignerGridEditorColumnChooserController : GridEditorColumnChooserController {
        private GridListEditorColumnChooserExtender columnChooserExtender;
        /// <summary>
        /// ListViewDesigner reads this flag and skips saving the model while the column chooser is
        /// changing columns.
        /// </summary>
        public bool IsUpdating { get; private set; }
        protected override GridListEditorColumnChooserExtender CreateColumnChooserExtenderCore() {
            columnChooserExtender = base.CreateColumnChooserExtenderCore();
            if (columnChooserExtender != null) {
                columnChooserExtender.BeginUpdate += new System.EventHandler(columnChooserExtender_BeginUpdate);
                columnChooserExtender.EndUpdate += new System.EventHandler(columnChooserExtender_EndUpdate);
            }
            return columnChooserExtender;
        }
        protected override void OnDeactivated() {
            if (columnChooserExtender != null) {
                // A new delegate for the same method and target compares equal to the one added
                // earlier, so this removes that handler.
                columnChooserExtender.BeginUpdate -= new System.EventHandler(columnChooserExtender_BeginUpdate);
                columnChooserExtender.EndUpdate -= new System.EventHandler(columnChooserExtender_EndUpdate);
                columnChooserExtender = null;
            }
            base.OnDeactivated();
        }
        private void columnChooserExtender_EndUpdate(object sender, System.EventArgs e) {
            IsUpdating = false;
        }
        private void columnChooserExtender_BeginUpdate(object sender, System.EventArgs e) {
            IsUpdating = true;
        }
    }
}
