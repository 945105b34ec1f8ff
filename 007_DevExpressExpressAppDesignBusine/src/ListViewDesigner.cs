/*
 * Shows a list view model on a live XAF grid so it can be edited visually.
 * CreateViewDesignerControl builds a GridListEditor over an empty DesignObjectSpace collection and
 * hooks grid events. Clicks and SelectPropertyItem go through SelectColumn, which raises
 * OnSelectionChanged with a wrapper around the column's property. Width, position, filter, sort
 * and group changes go through OnGridViewChanged, which saves the grid into the model unless an
 * update is running. Property names dragged in as strings become columns that are moved by the
 * grid's own drag controller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel.Design;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.ExpressApp.Model;
using DevExpress.XtraGrid.Dragging;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.ExpressApp.Design.DynamicTypesManager;
using System.Drawing;
using System.Reflection;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;

namespace DevExpress.ExpressApp.Design.BusinessObjectEditorUI {
    public class ObjectEventArgs : EventArgs{
        public ObjectEventArgs(Object selectedObject) {
            SelectedObject = selectedObject;
        }
        public Object SelectedObject{get; private set;}
    }
    public class ListViewDesigner : ObjectViewDesigner {
        /// <summary>
        /// Holds the last drawn bounds of each header in grid client coordinates, keyed by column.
        /// GridView_CustomDrawColumnHeader fills it, and it is cleared whenever a new grid is
        /// built.
        /// </summary>
        private Dictionary<GridColumn, Rectangle> columnsBounds = new Dictionary<GridColumn, Rectangle>();
        private GridListEditor gridListEditor;
        private DesignerGridEditorColumnChooserController gridEditorColumnChooserController;
        /// <summary>
        /// Fetched by reflection from the grid's non-public DragController property on every
        /// access; the drag handlers below use it.
        /// </summary>
        private DragController DragController {
            get {
                return (DragController)GridListEditor.Grid.GetType().InvokeMember("DragController", BindingFlags.NonPublic | BindingFlags.GetProperty | BindingFlags.Instance, null, GridListEditor.Grid, null);
            }
        }
        private DragManager DragManager {
            get { return ((XafGridView)GridListEditor.GridView).GetDragManager(); }
        }
        /// <summary>
        /// The column drawn pressed in the header and highlighted in the empty area; null when
        /// nothing is selected.
        /// </summary>
        private GridColumn selectedColumn;
        private void GridView_ShowCustomizationForm(object sender, EventArgs e) {
            ((Form)((GridView)sender).CustomizationForm).TopMost = true;
        }
        /// <summary>
        /// Searches the editor's columns in order for an exact PropertyName match and returns the
        /// first match, or null if there is none.
        /// </summary>
        private GridColumn FindGridColumn(GridListEditor gridListEditor, string propertyName) {
            foreach(XafGridColumnWrapper columnWrapper in gridListEditor.Columns) {
                if(columnWrapper.PropertyName == propertyName) {
                    return columnWrapper.Column;
                }
            }
            return null;
        }
        /// <summary>
        /// A click below the last row gives EmptyRow hit info with no column, so X is matched
        /// against each visible header's bounds. For a header spanning Left 100 to Right 200, x 150
        /// selects it, while x 100 or x 200 matches nothing because the comparisons are strict, and
        /// null is returned.
        /// </summary>
        private GridColumn FindColumnByHitInfo(GridView gridView, GridHitInfo hitInfo) {
            Guard.ArgumentNotNull(hitInfo, "hitInfo");
            GridColumn column = hitInfo.Column;
            if(column == null && hitInfo.HitTest == GridHitTest.EmptyRow) {
                int x = hitInfo.HitPoint.X;
                GridViewInfo gridViewInfo = (GridViewInfo)gridView.GetViewInfo();
                foreach(GridColumn gridColumn in gridView.VisibleColumns) {
                    GridColumnInfoArgs viewInfo = gridViewInfo.ColumnsInfo[gridColumn];
                    if(viewInfo != null) {
                        if(x > viewInfo.Bounds.Left && x < viewInfo.Bounds.Right) {   
                            return gridColumn;
                        }
                    }   
                }
            }
            return column;
        }
        /// <summary>
        /// Every mouse down updates the selection, including one on empty grid space; a hit with no
        /// column passes null to SelectColumn.
        /// </summary>
        private void GridView_MouseDown(object sender, MouseEventArgs e) {
            if (GridListEditor != null && GridListEditor.GridView != null) {
                GridHitInfo hitInfo = GridListEditor.GridView.CalcHitInfo(e.Location);
                GridColumn column = FindColumnByHitInfo(GridListEditor.GridView, hitInfo);
                SelectColumn(column);
            }
        }
        /// <summary>
        /// Saves the grid into the model and announces the change only while the designer is active
        /// and neither the designer nor the column chooser is updating. Changes made during those
        /// updates are therefore not written back.
        /// </summary>
        private void OnGridViewChanged() {
            if (IsActive && !IsUpdating && !gridEditorColumnChooserController.IsUpdating) {
                GridListEditor.SaveModel();
                OnModelChanged();
            }
        }
        private void GridView_ColumnWidthChanged(object sender, ColumnEventArgs e) {
            OnGridViewChanged();
        }
        private void GridView_ColumnPositionChanged(object sender, EventArgs e) {
            OnGridViewChanged();
        }
        private void GridView_ColumnFilterChanged(object sender, EventArgs e) {
            OnGridViewChanged();
        }
        /// <summary>
        /// Marks the selected column's header as Pressed and records each header's bounds. Handled
        /// stays unset, so the grid still draws the header with the altered state.
        /// </summary>
        private void GridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e) {
            if (e.Column == selectedColumn) {
                e.Info.State = ObjectState.Pressed;
            }
            if (e.Column != null) {
                columnsBounds[e.Column] = e.Info.Bounds;
            }
        }
        /// <summary>
        /// Replaces the default drawing below the rows. For each visible column it draws a vertical
        /// line one pixel left of the header, running down to ViewRect.Bottom, and fills the
        /// selected column's strip with the focused-row color. Handled stops the grid from drawing
        /// over this.
        /// </summary>
        private void GridView_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e) {
            GridView gridView = sender as GridView;
            GridViewInfo gridViewInfo = gridView.GetViewInfo() as GridViewInfo;
            Pen pen = new Pen(gridView.PaintAppearance.VertLine.BackColor);
            foreach(GridColumn column in gridView.VisibleColumns) {
                if (gridViewInfo.ColumnsInfo[column] != null) {
                    Point start = new Point(gridViewInfo.ColumnsInfo[column].Bounds.Left - 1, e.Bounds.Y);
                    Point finish = new Point(gridViewInfo.ColumnsInfo[column].Bounds.Left - 1, gridView.ViewRect.Bottom);
                    e.Graphics.DrawLine(pen, start, finish);
                    if (selectedColumn == column) {
                        System.Drawing.Brush brush = new SolidBrush(gridView.PaintAppearance.FocusedRow.BackColor);
                        e.Graphics.FillRectangle(brush, gridViewInfo.ColumnsInfo[column].Bounds.Left - 1, e.Bounds.Y, gridViewInfo.ColumnsInfo[column].Bounds.Width, e.Bounds.Height);
                    }
                }
            }
            e.Handled = true;
        }
        /// <summary>
        /// Returns null when the column is null, when its view holds no model synchronizers, or
        /// when the synchronizer is not an IGridColumnModelSynchronizer.
        /// </summary>
        private static IGridColumnModelSynchronizer GetGridColumnInfo(GridColumn column) {
            if ((column != null) && (column.View is IModelSynchronizersHolder)) {
                return ((IModelSynchronizersHolder)column.View).GetSynchronizer(column) as IGridColumnModelSynchronizer;
            }
            return null;
        }
        /// <summary>
        /// Invalidates the old header first, so its pressed look clears before selectedColumn
        /// changes. A wrapper is built only when the view's class is an ObjectModel and the
        /// column's property is found. A PropertyModel declared by that class gets the editable
        /// wrapper; any other property gets the read-only one. Passing null clears the highlight
        /// but raises no OnSelectionChanged. The final Invalidate redraws the empty-area highlight.
        /// </summary>
        private void SelectColumn(GridColumn columnToSelect) {
            GridListEditor.GridView.InvalidateColumnHeader(selectedColumn);
            selectedColumn = columnToSelect;
            if (columnToSelect != null) {
                ObjectModel objectModel = ViewModel.ModelClass.TypeInfo.Type as ObjectModel;
                Object selection = null;
                if (objectModel != null) {
                    IGridColumnModelSynchronizer sync = GetGridColumnInfo(selectedColumn);
                    IModelColumn columnInfo = sync.Model;
                    PropertyInfo property = objectModel.FindProperty(columnInfo.PropertyName); 
                    if (property != null) {
                        if ((property.DeclaringType == objectModel) && (property is PropertyModel)) {
                            selection = new ListViewItemSelectionWrapper((PropertyModel)property, columnInfo);
                        }
                        else {
                            selection = new ReadOnlyListViewItemSelectionWrapper(property, columnInfo);
                        }
                    }
                }
                OnSelectionChanged(selection);
            }
            GridListEditor.GridView.Invalidate();
        }
        /// <summary>
        /// The handlers are wired only after lv.CreateControls, once the editor's grid and view
        /// exist. Because the DesignObjectSpace collection is empty, the grid shows the class's
        /// columns and no rows.
        /// </summary>
        protected override Control CreateViewDesignerControl(IModelObjectView viewModel) {
            IModelListView modelListView = viewModel as IModelListView; 
            gridListEditor = new GridListEditor(modelListView);
            IObjectSpace objectSpace = new DesignObjectSpace(XafTypesInfo.Instance);
            CollectionSource collectionSource = new CollectionSource(objectSpace, modelListView.ModelClass.TypeInfo.Type);
            GridListEditor.Setup(collectionSource, null);
            ListView lv = new ListView(collectionSource, gridListEditor);
            lv.CreateControls();
            GridListEditor.GridView.MouseDown += new MouseEventHandler(GridView_MouseDown);
            GridListEditor.Grid.AllowDrop = true;
            GridListEditor.Grid.DragEnter += new DragEventHandler(Grid_DragEnter);
            GridListEditor.Grid.DragOver += new DragEventHandler(Grid_DragOver);
            GridListEditor.Grid.DragDrop += new DragEventHandler(Grid_DragDrop);
            GridListEditor.Grid.DragLeave += new EventHandler(Grid_DragLeave);
            GridListEditor.GridView.ColumnFilterChanged += new EventHandler(GridView_ColumnFilterChanged);
            GridListEditor.GridView.ColumnPositionChanged += new EventHandler(GridView_ColumnPositionChanged);
            GridListEditor.GridView.ColumnWidthChanged += new ColumnEventHandler(GridView_ColumnWidthChanged);
            GridListEditor.GridView.EndSorting += new EventHandler(GridView_EndSortingGrouping);
            GridListEditor.GridView.EndGrouping += new EventHandler(GridView_EndSortingGrouping);
            GridListEditor.GridView.OptionsFind.AllowFindPanel = false;
            GridListEditor.GridView.OptionsCustomization.AllowFilter = false;
            GridListEditor.GridView.OptionsView.ShowFooter = false;
            GridListEditor.GridView.ShowCustomizationForm += new EventHandler(GridView_ShowCustomizationForm);
            // The chooser controller is attached to the same ListView, and OnGridViewChanged reads
            // its IsUpdating flag.
            gridEditorColumnChooserController = new DesignerGridEditorColumnChooserController();
            gridEditorColumnChooserController.SetView(lv);
            GridListEditor.GridView.CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(GridView_CustomDrawColumnHeader);
            GridListEditor.GridView.CustomDrawEmptyForeground += new CustomDrawEventHandler(GridView_CustomDrawEmptyForeground);
            // RecreateControlOnUpdate is true, so a new grid is built on each update, and bounds
            // recorded for the previous grid's columns must not survive.
            columnsBounds.Clear();
            return gridListEditor.Grid;
        }
        private void GridView_EndSortingGrouping(object sender, EventArgs e) {
            OnGridViewChanged();
        }
        /// <summary>
        /// Converts the drag's screen position to grid client coordinates and shifts it 30 pixels
        /// down. It then wraps the point as a left-button mouse event for the drag controller.
        /// </summary>
        private MouseEventArgs GetMouseEventArgs(System.Windows.Forms.DragEventArgs e) {
            Point gridPoint = GridListEditor.Grid.PointToClient(new Point(e.X, e.Y));
            gridPoint.Offset(0, 30);
            return new MouseEventArgs(MouseButtons.Left, 0, gridPoint.X, gridPoint.Y, 0);
        }
        /// <summary>
        /// Accepts only string payloads and treats the string as a property name. It finds or
        /// creates the matching column, uses the column's bitmap as the drag image and starts the
        /// controller's drag. The drag neither captures the mouse nor allows cancelling while it
        /// runs.
        /// </summary>
        private void Grid_DragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
            string propertyName = e.Data.GetData(typeof(string)) as string;
            if (propertyName == null) {
                e.Effect = DragDropEffects.None;
                return;
            }
            e.Effect = DragDropEffects.Copy;
            GridColumn column = GetGridColumn(propertyName);
            Bitmap image = ((XafGridView)GridListEditor.GridView).GetColumnBitmap(column);   
            Point gridPoint = GridListEditor.Grid.PointToClient(new Point(e.X, e.Y));
            GridDragStartArgs dragStartArgs = new GridDragStartArgs(new GridHitInfo(), column, image, gridPoint, DragDropEffects.Copy);
            dragStartArgs.CaptureMouse = false;
            dragStartArgs.AllowCancelOnDragging = false;
            DragController.StartDragging(DragManager, dragStartArgs);
        }
        /// <summary>
        /// Keeps the Copy effect and passes each position to the drag controller so the drag
        /// follows the pointer.
        /// </summary>
        private void Grid_DragOver(object sender, System.Windows.Forms.DragEventArgs e) {
            e.Effect = DragDropEffects.Copy;
            DragController.DoDragging(GetMouseEventArgs(e));
        }
        /// <summary>
        /// Leaving the grid cancels the drag that Grid_DragEnter started.
        /// </summary>
        private void Grid_DragLeave(object sender, EventArgs e) {
            DragController.CancelDrag();
        }
        /// <summary>
        /// Passes the drop point to the controller to finish the drag.
        /// </summary>
        private void Grid_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
            DragController.EndDrag(GetMouseEventArgs(e));
        }
        /// <summary>
        /// When no column shows the property yet, the current grid layout is saved first, so
        /// ApplyModel does not lose unsaved changes. A column node named after the property is then
        /// added with Index -1, and the search runs again. If no column matches even after
        /// ApplyModel, null is still returned.
        /// </summary>
        private GridColumn GetGridColumn(string propertyName) {
            GridColumn column = FindGridColumn(GridListEditor, propertyName);
            if (column == null) {
                GridListEditor.SaveModel();
                IModelColumn columnModel = GridListEditor.Model.Columns.AddNode<IModelColumn>(propertyName);
                columnModel.Index = -1;
                columnModel.Caption = propertyName;
                columnModel.PropertyName = propertyName;
                GridListEditor.ApplyModel();
                column = FindGridColumn(GridListEditor, propertyName);
            }
            return column;
        }
        /// <summary>
        /// Unhooks every grid handler before disposing the editor. The chooser's view is read
        /// before SetView(null) detaches it, so the ListView built in CreateViewDesignerControl can
        /// still be disposed after the controller.
        /// </summary>
        protected override void DisposeCore() {
            if (gridListEditor != null && gridListEditor.GridView != null) {
                gridListEditor.GridView.MouseDown -= new MouseEventHandler(GridView_MouseDown);
                gridListEditor.Grid.DragEnter -= new DragEventHandler(Grid_DragEnter);
                gridListEditor.Grid.DragOver -= new DragEventHandler(Grid_DragOver);
                gridListEditor.Grid.DragDrop -= new DragEventHandler(Grid_DragDrop);
                gridListEditor.Grid.DragLeave -= new EventHandler(Grid_DragLeave);
                gridListEditor.GridView.ShowCustomizationForm -= new EventHandler(GridView_ShowCustomizationForm);
                gridListEditor.GridView.ColumnFilterChanged -= new EventHandler(GridView_ColumnFilterChanged);
                gridListEditor.GridView.ColumnPositionChanged -= new EventHandler(GridView_ColumnPositionChanged);
                gridListEditor.GridView.ColumnWidthChanged -= new ColumnEventHandler(GridView_ColumnWidthChanged);
                gridListEditor.GridView.EndSorting -= new EventHandler(GridView_EndSortingGrouping);
                gridListEditor.GridView.EndGrouping -= new EventHandler(GridView_EndSortingGrouping);
                gridListEditor.GridView.CustomDrawColumnHeader -= new ColumnHeaderCustomDrawEventHandler(GridView_CustomDrawColumnHeader);
                gridListEditor.GridView.CustomDrawEmptyForeground -= new CustomDrawEventHandler(GridView_CustomDrawEmptyForeground);
                gridListEditor.Dispose();
            }
            if (gridEditorColumnChooserController != null) {
                ObjectView view = gridEditorColumnChooserController.View;
                gridEditorColumnChooserController.SetView(null);
                gridEditorColumnChooserController.Dispose();
                view.Dispose();
                gridEditorColumnChooserController = null;
            }
            gridListEditor = null;
            base.DisposeCore();
        }
        public ListViewDesigner(IModelListView viewModel, IServiceProvider serviceProvider) : base(viewModel, serviceProvider){
        }
        public override bool RecreateControlOnUpdate { 
            get { return true; }
        }
        public override void ProcessRemoveItem(object itemData) {
        }
        /// <summary>
        /// Finds the grid column by the property's Name. A null property, or a property with no
        /// column, clears the highlight.
        /// </summary>
        public override void SelectPropertyItem(System.Reflection.PropertyInfo selectedProperty) {
            GridColumn column = null;
            if (selectedProperty != null) {
                column = FindGridColumn(GridListEditor, selectedProperty.Name);
            }
            SelectColumn(column);
        }
        public GridListEditor GridListEditor {
            get { return gridListEditor; }
        }
        /// <summary>
        /// Requires a selected column; if none is selected, selectedColumn is null and the call
        /// throws.
        /// </summary>
        internal override string GetSelectedViewItemName() {
            return selectedColumn.Name;
        }
        /// <summary>
        /// Yields the captions of visible columns in the editor's column order; GetViewItemBounds
        /// accepts these captions as names.
        /// </summary>
        internal override IEnumerable<string> GetViewItemNames() {
            foreach(XafGridColumnWrapper columnWrapper in gridListEditor.Columns) {
                if(columnWrapper.Column.Visible) {
                    yield return columnWrapper.Column.Caption;
                }
            }
        }
        /// <summary>
        /// Returns the first visible column with this caption whose header has already been drawn,
        /// with its recorded location converted to screen coordinates. Returns Empty when no column
        /// matches or the header has not been drawn yet.
        /// </summary>
        internal override Rectangle GetViewItemBounds(string name) {
            foreach(XafGridColumnWrapper columnWrapper in gridListEditor.Columns) {
                if(columnWrapper.Column.Visible && columnWrapper.Column.Caption == name) {
                    Rectangle bounds = Rectangle.Empty;
                    if(columnsBounds.TryGetValue(columnWrapper.Column, out bounds)) {
                        return new Rectangle(
                            gridListEditor.Grid.PointToScreen(bounds.Location), 
                            bounds.Size);
                    }
                }
            }
            return Rectangle.Empty;
        }
    }
}
