/*
 * Shows the public instance properties of an object model in a list box and draws each row as a
 * header button with the property's type name and attribute icons. It keeps the row selection in
 * step with an editor panel and an optional view designer. Setting ObjectModel subscribes to the
 * model's change events: added and removed properties change the list one item at a time, while an
 * updated property reloads the whole list. A left-button drag inside the box reorders properties
 * through ObjectModel.ReorderProperty, and DragingPainter shows the insertion line.
 * Double-clicking a row opens a RenameItemManager text box, which writes the new name back when it
 * closes unless the edit was cancelled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.LookAndFeel;
using DevExpress.ExpressApp.Design.DynamicTypesManager;
using DevExpress.XtraEditors.Popup;
using System.Reflection;
using DevExpress.XtraEditors.Controls;
using DevExpress.ExpressApp.Model.DomainLogics;
using DevExpress.ExpressApp.Model;
namespace DevExpress.ExpressApp.Design.BusinessObjectEditorUI {
    /// <summary>
    /// The selection that counts is pressedItemIndex, not the list box's own selection.
    /// SelectedProperty, painting and the editor panel wrappers all read from it.
    /// </summary>
    public class ObjectModelBox : ListBoxControl {
        private BaseLookAndFeelPainters painters;
        private EditorPanel editorPanel;
        private ObjectViewDesigner currentViewDesigner;
        private ObjectModel objectModel;
        /// <summary>
        /// Both indexes use -1 for "none". When a row is both pressed and hot, CalcObjectState
        /// paints it as pressed.
        /// </summary>
        private int hotTrackedItemIndex = -1;
        private int pressedItemIndex = -1;
        /// <summary>
        /// While this is true, OnSelectionChanged and OnSelectedPropertyChanged do nothing. This
        /// stops ReloadObjectModel from pushing one selection per added item.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// Point.Empty means no press is recorded. ProcessMouseMove ignores any move within 3
        /// pixels of this point on both axes.
        /// </summary>
        private Point mouseDownLocation = Point.Empty;
        /// <summary>
        /// Set when a drag starts from this box, and cleared by mouse up, drag leave or drop. Only
        /// a drag with this flag set reorders on drop and draws the insertion line.
        /// </summary>
        private bool selfDragging;
        private DragingPainter dragingPainter;
        /// <summary>
        /// Keyed by property name. Each list holds one image per attribute declared on that
        /// property that has a descriptor image, in the order the attributes are returned.
        /// </summary>
        private Dictionary<string, List<Image>> propertyImages = new Dictionary<string, List<Image>>();
        private RenameItemManager renameManagerCore = null;
        /// <summary>
        /// Change types not tested here are ignored. An added attribute only rebuilds the icon map
        /// and leaves the items as they are.
        /// </summary>
        private void objectModel_ModelChanged(object sender, ModelChangedEventArgs e) {
            if(e.ChangeType == ModelChangeType.AttributeAdded) {
                UpdatePropertyImages();
                return;
            }
            if(e.ChangeType == ModelChangeType.PropertyAdded) {
                AddPropertyModel(e.Property);
                return;
            }
            if(e.ChangeType == ModelChangeType.PropertyRemoved) {
                RemovePropertyModel(e.Property);
                return;
            }
            if(e.ChangeType == ModelChangeType.PropertyUpdated) {
                // A full reload also clears the pressed row and sends the object-level selection
                // to the editor panel.
                ReloadObjectModel();
                return;
            }
        }
        /// <summary>
        /// A property declared by an ObjectModel is always shown. Any other property is hidden only
        /// when its first BrowsableAttribute, declared directly on it (inherit false), is
        /// Browsable(false).
        /// </summary>
        private bool ShouldShowProperty(PropertyInfo propertyInfo) {
            if(!(propertyInfo.DeclaringType is ObjectModel)) {
                object[] attributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.BrowsableAttribute), false);
                if(attributes.Length > 0 && !((System.ComponentModel.BrowsableAttribute)attributes[0]).Browsable) {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// isLoading is set before Items is cleared. As a result, each AddPropertyModel call in the
        /// loop moves the pressed index without sending any selection. After the loop, the pressed
        /// row is cleared, the icons are built once, and the null selection makes the panel show
        /// the whole object.
        /// </summary>
        private void ReloadObjectModel() {
            isLoading = true;
            Items.Clear();
            if(ObjectModel != null) {
                foreach(PropertyInfo info in ((Type)ObjectModel).GetProperties(BindingFlags.Instance | BindingFlags.Public)) {
                    if(ShouldShowProperty(info)) {
                        // info has the static type PropertyInfo, so the overload that does not
                        // rebuild the icons is used. The icons are rebuilt once after the loop.
                        AddPropertyModel(info);
                    }
                }
            }
            isLoading = false;
            PressedItemIndex = -1;
            UpdatePropertyImages();
            OnSelectionChanged(null);
        }
        /// <summary>
        /// First it maps each attribute type's full name to its descriptor image; a later
        /// descriptor with the same name replaces an earlier one. Then, for every public property,
        /// it collects the images of the attributes that match. Example: a property with three
        /// attributes, of which two have descriptor images, gets a list of two images.
        /// </summary>
        private void UpdatePropertyImages() {
            propertyImages.Clear();
            Dictionary<string, Image> attributeImages = new Dictionary<string, Image>();
            if(ObjectModel != null) {
                foreach(AttributeDescriptor descriptor in ObjectModel.CodeProvider.GetAttributeDescriptors()) {
                    if(descriptor.Image != null) {
                        attributeImages[descriptor.AttributeType.FullName] = descriptor.Image;
                    }
                }
                Image image;
                // GetProperties() with no flags also returns public static properties. Those get
                // entries here even though they are never list items.
                foreach(PropertyInfo info in ((Type)ObjectModel).GetProperties()) {
                    propertyImages[info.Name] = new List<Image>();
                    foreach(object att in info.GetCustomAttributes(false)) {
                        image = null;
                        if(attributeImages.TryGetValue(att.GetType().FullName, out image)) {
                            propertyImages[info.Name].Add(image);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A null selection or a non-PropertyInfo selection yields the object-level wrapper. A
        /// PropertyModel declared on this model yields the editable member wrapper. Any other
        /// PropertyInfo yields the read-only wrapper. modelMember stays null when the panel has no
        /// model class or the class has no member with that name.
        /// </summary>
        private void OnSelectionChanged(object selectedObject) {
            if(!isLoading) {
                object selectedObjectCore = null;
                if(selectedObject is PropertyInfo) {
                    PropertyInfo selectedPropertyInfo = (PropertyInfo)selectedObject;
                    IModelMember modelMember = null;
                    IModelClass modelClass = editorPanel.ModelClass;
                    if(modelClass != null) {
                        modelMember = modelClass.FindMember(selectedPropertyInfo.Name);
                    }
                    if(selectedPropertyInfo is PropertyModel && selectedPropertyInfo.DeclaringType == (Type)ObjectModel) {
                        selectedObjectCore = new MemberSelectionWrapper((PropertyModel)selectedPropertyInfo, modelMember);
                    }
                    else {
                        selectedObjectCore = new ReadOnlyMemberSelectionWrapper(selectedPropertyInfo, modelMember);
                    }
                }
                else {
                    selectedObjectCore = new ObjectSelectionWrapper(editorPanel.ObjectModel, editorPanel.ModelClass);
                }
                editorPanel.OnSelectionChanged(selectedObjectCore);
            }
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e) {
            base.OnMouseDoubleClick(e);
            // IndexFromPoint gives a negative index over empty space, and RenameProperty returns
            // at once for that.
            RenameProperty(IndexFromPoint(e.Location));
        }
        public void RenameProperty(int selectedItemIndex) {
            if(selectedItemIndex < 0) {
                return;
            }
            // Only PropertyModel items can be renamed. The editor is placed over the row's screen
            // rectangle.
            PropertyModel selectedItem = GetItem(selectedItemIndex) as PropertyModel;
            if(selectedItem != null) {
                RenameItemManager.Rename(selectedItem, RectangleToScreen(base.ViewInfo.GetItemRectangle(selectedItemIndex)));
            }
        }
        /// <summary>
        /// Renames the pressed row; nothing happens when no row is pressed.
        /// </summary>
        public void RenameProperty() {
            RenameProperty(PressedItemIndex);
        }
        /// <summary>
        /// Created on first use and reused, so only one rename editor exists per box.
        /// </summary>
        internal RenameItemManager RenameItemManager {
            get {
                if(renameManagerCore == null) {
                    renameManagerCore = new RenameItemManager();
                }
                return renameManagerCore;
            }
        }
        /// <summary>
        /// Returns a new appearance object each time; the caller owns it and disposes it.
        /// </summary>
        private DevExpress.Utils.AppearanceObject GetItemPaintAppearance() {
            FrozenAppearance app = new FrozenAppearance(DevExpress.Utils.AppearanceDefault.Control);
            return app;
        }
        /// <summary>
        /// The row height is the default text height plus 8 pixels, but never less than 24.
        /// Example: text 13 high gives 21, so the height is 24; text 20 high gives 28. Reading
        /// Handle creates the window handle, which happens while the constructor runs.
        /// </summary>
        private int GetItemHeight() {
            using(AppearanceObject app = GetItemPaintAppearance()) {
                using(Graphics g = Graphics.FromHwnd(Handle)) {
                    using(GraphicsCache cache = new GraphicsCache(g)) {
                        return Math.Max(24, app.CalcDefaultTextSize(cache).Height + 8);
                    }
                }
            }
        }
        /// <summary>
        /// A row index of -1, or a row that is not laid out, has no item info, so nothing is
        /// invalidated.
        /// </summary>
        private void InvalidateItem(int index) {
            BaseListBoxViewInfo.ItemInfo info = ViewInfo.GetItemByIndex(index);
            if(info != null) {
                Invalidate(info.Bounds);
            }
        }
        private void UpdatePressedIndex(Point point) {
            int index = IndexFromPoint(point);
            SelectItemCore(index);
        }
        /// <summary>
        /// The pressed index is set first, so SelectedProperty already refers to the new row when
        /// the designer and the panel are told. An item that is not a PropertyModel gives a null
        /// SelectedProperty, and the panel then receives the object-level wrapper.
        /// </summary>
        private void SelectItemCore(int selectedItemIndex) {
            PressedItemIndex = selectedItemIndex;
            if(CurrentViewDesigner != null) {
                currentViewDesigner.SelectPropertyItem(SelectedProperty);
            }
            OnSelectionChanged(SelectedProperty);
        }
        private void UpdateHotTrackedIndex(Point point) {
            HotTrackedItemIndex = IndexFromPoint(point);
        }
        private void ResetHotTrackedIndex() {
            HotTrackedItemIndex = -1;
        }
        /// <summary>
        /// s is the dragged property name. A drop in the upper half of the target row inserts
        /// before it; a drop in the lower half inserts after it. Example: a row with top 48 and
        /// height 24 has its midpoint at 60, so a drop at Y 63 sets drawInBegin to false. Dropping
        /// a row onto itself does nothing. After the reorder, the dragged property is found by name
        /// and pressed again.
        /// </summary>
        private void ProcessReorderViaDragging(DragEventArgs e) {
            String s = (String)e.Data.GetData(typeof(String));
            Point pointInClient = PointToClient(new Point(e.X, e.Y));
            string targetProperty = null;
            object targetElement = ItemByPoint(pointInClient);
            if(targetElement != null) {
                targetProperty = ((PropertyInfo)targetElement).Name;
            }
            Rectangle targetElementRect = GetItemRectangle(Items.IndexOf(targetElement));
            bool drawInBegin = true;
            if(pointInClient.Y > targetElementRect.Top + targetElementRect.Height / 2) {
                drawInBegin = false;
            }
            if(targetProperty == s) {
                return;
            }
            ObjectModel.ReorderProperty(s, targetProperty, drawInBegin);
            object targetMEP = ItemByName(s);
            SelectItemCore(Items.IndexOf(targetMEP));
        }
        private ObjectState CalcObjectState(int index) {
            if(index == pressedItemIndex) {
                return ObjectState.Pressed;
            }
            if(index == hotTrackedItemIndex) {
                return ObjectState.Hot;
            }
            return ObjectState.Normal;
        }
        /// <summary>
        /// Hit-tests by scanning the item rectangles in order. It returns null over empty space
        /// below the last row.
        /// </summary>
        private object ItemByPoint(Point pt) {
            int count = Items.Count;
            for(int i = 0; i < count; i++) {
                if(GetItemRectangle(i).Contains(pt)) {
                    return Items[i];
                }
            }
            return null;
        }
        /// <summary>
        /// The first item whose Name equals the given name is returned, or null if none matches.
        /// </summary>
        private object ItemByName(string propertyName) {
            int count = Items.Count;
            for(int i = 0; i < count; i++) {
                if(((PropertyInfo)Items[i]).Name == propertyName) {
                    return Items[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Builds a generic name from the part of Name before the backtick. Example for
        /// List&lt;string&gt;: (false, false) gives "List&lt;&gt;", (true, false) gives
        /// "List&lt;String&gt;", and (true, true) gives
        /// "System.Collections.Generic.List&lt;System.String&gt;". Non-generic types use Name or
        /// FullName.
        /// </summary>
        private String GetTypeName(Type type, bool showTypeArguments, bool isFullName) {
            string result = null;
            if(type.IsGenericType) {
                string name = type.Name.Substring(0, type.Name.IndexOf('`'));
                result = isFullName ? type.Namespace + "." + name : name;
                result += "<";
                if(showTypeArguments) {
                    List<string> typeParameterNames = new List<string>();
                    foreach(Type parameterType in type.GetGenericArguments()) {
                        typeParameterNames.Add(GetTypeName(parameterType, showTypeArguments, isFullName));
                    }
                    result += string.Join(", ", typeParameterNames.ToArray());
                }
                result += ">";
            }
            else {
                result = isFullName ? type.FullName : type.Name;
            }
            return result;
        }
        /// <summary>
        /// The type name goes right-aligned in the space right of the caption, after a 10-pixel
        /// gap. Example: a caption area 200 wide with a name 60 wide leaves 130. Three texts are
        /// tried in order: namespace-qualified with type arguments, short with type arguments, then
        /// short with empty brackets. The first that fits is drawn; if none fits, nothing is drawn.
        /// </summary>
        private void DrawTypeNameText(GraphicsCache cache, PropertyInfo propertyInfo, HeaderObjectInfoArgs info) {
            int wordOffset = 10;
            int captionWidth = Appearance.CalcTextSizeInt(cache, propertyInfo.Name, info.CaptionRect.Width).Width;
            if(captionWidth < info.CaptionRect.Width) {
                Rectangle typeNameBounds = new Rectangle(info.CaptionRect.X + captionWidth + wordOffset, info.CaptionRect.Y, info.CaptionRect.Width - captionWidth - wordOffset, info.CaptionRect.Height);
                string typeFullName = GetTypeName(propertyInfo.PropertyType, false, false);
                string typeFormattedName = GetTypeName(propertyInfo.PropertyType, true, false);
                string typeTextShortCut = GetTypeName(propertyInfo.PropertyType, true, true);
                int typeFullNameLength = Appearance.CalcTextSizeInt(cache, typeFullName, info.CaptionRect.Width).Width;
                int typeFormattedNameLength = Appearance.CalcTextSizeInt(cache, typeFormattedName, info.CaptionRect.Width).Width;
                int typeTextShortCutLength = Appearance.CalcTextSizeInt(cache, typeTextShortCut, info.CaptionRect.Width).Width;
                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = StringAlignment.Far;
                string text = null;
                if(typeTextShortCutLength <= typeNameBounds.Width) {
                    text = typeTextShortCut;
                }
                else if(typeFormattedNameLength <= typeNameBounds.Width) {
                    text = typeFormattedName;
                }
                else if(typeFullNameLength <= typeNameBounds.Width) {
                    text = typeFullName;
                }
                if(text != null) {
                    Appearance.DrawString(cache, text, typeNameBounds, info.Appearance.GetForeBrush(cache), format);
                }
            }
        }
        /// <summary>
        /// The bounds are inset 2 pixels on the left, 1 on the top and 1 on the right. Properties
        /// not declared on this model are drawn in dark gray.
        /// </summary>
        private void DrawItemObject(GraphicsCache cache, int index, Rectangle bounds) {
            if(index < 0 || index >= Items.Count) {
                return;
            }
            bounds = new Rectangle(bounds.X + 2, bounds.Y + 1, bounds.Width - 3, bounds.Height - 1);
            HeaderObjectInfoArgs e = new HeaderObjectInfoArgs();
            e.Bounds = bounds;
            PropertyInfo item = (PropertyInfo)Items[index];
            e.Caption = item.Name;
            if(item.DeclaringType != (Type)ObjectModel) {
                e.Appearance.ForeColor = Color.DarkGray;
            }
            List<Image> images = null;
            propertyImages.TryGetValue(item.Name, out images);
            // Each image reserves its width plus 4 pixels. Example: two 16-pixel icons reserve 40
            // pixels, drawn at CaptionRect.Right + 4 and + 24.
            int totalImageWidth = 0;
            int imageOffset = 4;
            if(images != null) {
                foreach(Image image in images) {
                    totalImageWidth += image.Width + imageOffset;
                }
            }
            e.State = CalcObjectState(index);
            e.Graphics = cache.Graphics;
            // CalcObjectBounds fills in CaptionRect, so it can only be narrowed for the icons
            // after this call.
            painters.Header.CalcObjectBounds(e);
            e.CaptionRect = new Rectangle(new Point(e.CaptionRect.X, e.CaptionRect.Y), new Size(e.CaptionRect.Width - totalImageWidth, e.CaptionRect.Height));
            painters.Header.DrawObject(e);
            DrawTypeNameText(cache, item, e);
            if(images != null) {
                int left = e.CaptionRect.Right + imageOffset;
                foreach(Image image in images) {
                    cache.Graphics.DrawImage(image, new Point(left, e.CaptionRect.Y));
                    left += image.Width + imageOffset;
                }
            }
        }
        private void StopSelfDragging() {
            selfDragging = false;
            dragingPainter = null;
            mouseDownLocation = Point.Empty;
        }
        /// <summary>
        /// Mirrors a selection made in the designer by matching the property name. It sets
        /// PressedItemIndex directly instead of calling SelectItemCore, so the selection is not
        /// sent back to the designer or the panel.
        /// </summary>
        private void currentViewDesigner_SelectionChanged(object sender, ObjectEventArgs e) {
            IMemberSelection memberSelection = (e.SelectedObject as IMemberSelection);
            if(memberSelection != null) {
                PropertyInfo selectedItem = Items.OfType<PropertyInfo>().Where(i => i.Name == memberSelection.PropertyName).FirstOrDefault();
                if(selectedItem != null) {
                    PressedItemIndex = Items.IndexOf(selectedItem);
                }
            }
        }
        protected override void OnDragLeave(EventArgs e) {
            ProcessDragLeave(e);
        }
        /// <summary>
        /// The internal Process methods run the same handling as the overrides, so other code can
        /// forward mouse and drag events to this box.
        /// </summary>
        internal void ProcessDragLeave(EventArgs e) {
            base.OnDragLeave(e);
            StopSelfDragging();
            Update();
        }
        protected override void OnDragOver(DragEventArgs e) {
            ProcessDragOver(e);
        }
        /// <summary>
        /// During a drag from this box, every drag-over builds a new painter for the row under the
        /// cursor and repaints the whole control at once. Any drag carrying string data gets the
        /// Copy effect, whether or not it started here.
        /// </summary>
        internal void ProcessDragOver(DragEventArgs e) {
            base.OnDragOver(e);
            if(selfDragging) {
                Point pointInClient = PointToClient(new Point(e.X, e.Y));
                object targetElem = ItemByPoint(pointInClient);
                Rectangle targetElemRect = GetItemRectangle(Items.IndexOf(targetElem));
                dragingPainter = new DragingPainter(targetElemRect, pointInClient);
                Invalidate();
                Update();
            }
            if(e.Data.GetData(typeof(string)) != null) {
                e.Effect = DragDropEffects.Copy;
            }
        }
        protected override void OnDragDrop(DragEventArgs e) {
            ProcessDragDrop(e);
        }
        /// <summary>
        /// StopSelfDragging runs before the reorder, so the insertion line is gone when the reorder
        /// reselects. A string dropped from another drag is passed to the view designer's
        /// ProcessRemoveItem.
        /// </summary>
        internal void ProcessDragDrop(DragEventArgs e) {
            base.OnDragDrop(e);
            if(selfDragging) {
                StopSelfDragging();
                ProcessReorderViaDragging(e);
                return;
            }
            object dragData = e.Data.GetData(typeof(string));
            if(dragData != null) {
                currentViewDesigner.ProcessRemoveItem(dragData);
            }
        }
        protected override void OnQueryContinueDrag(QueryContinueDragEventArgs e) {
            ProcessQueryContinueDrag(e);
        }
        internal void ProcessQueryContinueDrag(QueryContinueDragEventArgs e) {
            base.OnQueryContinueDrag(e);
        }
        private EventHandler selectedPropertyChanged;
        /// <summary>
        /// Nothing is raised during a reload; the pressed index changes for each added item then.
        /// </summary>
        private void OnSelectedPropertyChanged() {
            if(isLoading) {
                return;
            }
            if(selectedPropertyChanged != null) {
                selectedPropertyChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Setting the same value does nothing. Otherwise the old and new rows are invalidated and
        /// Update repaints them at once, and then SelectedPropertyChanged is raised.
        /// </summary>
        protected int PressedItemIndex {
            get { return pressedItemIndex; }
            set {
                if(value != pressedItemIndex) {
                    int oldIndex = pressedItemIndex;
                    pressedItemIndex = value;
                    InvalidateItem(oldIndex);
                    InvalidateItem(pressedItemIndex);
                    Update();
                    OnSelectedPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Like PressedItemIndex, but it repaints only and raises no event.
        /// </summary>
        protected int HotTrackedItemIndex {
            get { return hotTrackedItemIndex; }
            set {
                if(value != hotTrackedItemIndex) {
                    int oldIndex = hotTrackedItemIndex;
                    hotTrackedItemIndex = value;
                    InvalidateItem(oldIndex);
                    InvalidateItem(hotTrackedItemIndex);
                    Update();
                }
            }
        }
        /// <summary>
        /// The insertion line is drawn after the base paint, so it sits on top of the rows.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if(selfDragging && dragingPainter != null) {
                dragingPainter.DrawDragingLine(e.Graphics);
            }
        }
        /// <summary>
        /// The row is drawn here in full, and Handled stops the default item drawing.
        /// </summary>
        protected override void RaiseDrawItem(ListBoxDrawItemEventArgs e) {
            if(e.Index < 0 || e.Index >= Items.Count) {
                return;
            }
            DrawItemObject(e.Cache, e.Index, e.Bounds);
            base.RaiseDrawItem(e);
            e.Handled = true;
        }
        protected override void OnMouseDown(MouseEventArgs e) {
            ProcessMouseDown(e);
        }
        /// <summary>
        /// The press position is stored before the pressed row changes, so the drag threshold in
        /// ProcessMouseMove measures from this press.
        /// </summary>
        internal void ProcessMouseDown(MouseEventArgs e) {
            mouseDownLocation = e.Location;
            UpdatePressedIndex(new Point(e.X, e.Y));
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e) {
            ProcessMouseUp(e);
        }
        internal void ProcessMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            StopSelfDragging();
        }
        protected override void OnMouseMove(MouseEventArgs e) {
            ProcessMouseMove(e);
        }
        /// <summary>
        /// Moves of less than 3 pixels on both axes from the stored press are ignored, and hot
        /// tracking is skipped for them too. After mouse up the stored point is (0,0), so moves
        /// near the control's top-left corner are ignored as well. A drag carrying the property
        /// name starts only with the left button held over a PropertyModel row.
        /// </summary>
        internal void ProcessMouseMove(MouseEventArgs e) {
            if(Math.Abs(mouseDownLocation.X - e.X) < 3 && Math.Abs(mouseDownLocation.Y - e.Y) < 3) {
                return;
            }
            UpdateHotTrackedIndex(new Point(e.X, e.Y));
            base.OnMouseMove(e);
            if(e.Button == MouseButtons.Left && SelectedProperty != null) {
                selfDragging = true;
                DoDragDrop(((MemberInfo)SelectedProperty).Name, DragDropEffects.Copy);
            }
        }
        protected override void OnMouseLeave(EventArgs e) {
            ProcessMouseLeave(e);
        }
        internal void ProcessMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            ResetHotTrackedIndex();
        }
        /// <summary>
        /// Uses flat header painters for the rows. AllowDrop enables the drag-reorder handling
        /// above.
        /// </summary>
        public ObjectModelBox(EditorPanel editorPanel) {
            this.editorPanel = editorPanel;
            this.painters = LookAndFeelPainterHelper.GetPainter(ActiveLookAndFeelStyle.Flat);
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.DoubleBuffer, true);
            SelectionMode = SelectionMode.MultiSimple;
            ItemHeight = GetItemHeight();
            AllowDrop = true;
            IncrementalSearch = true;
        }
        /// <summary>
        /// The old model is unsubscribed first. The items are reloaded before the new model is
        /// subscribed, so the reload itself cannot trigger ModelChanged handling here. Assigning
        /// the same model again still reloads the list.
        /// </summary>
        public ObjectModel ObjectModel {
            get { return objectModel; }
            set {
                if(objectModel != null) {
                    objectModel.ModelChanged -= new EventHandler<ModelChangedEventArgs>(objectModel_ModelChanged);
                }
                objectModel = value;
                ReloadObjectModel();
                if(objectModel != null) {
                    objectModel.ModelChanged += new EventHandler<ModelChangedEventArgs>(objectModel_ModelChanged);
                }
            }
        }
        /// <summary>
        /// Detaches from both the model and the designer events and drops the references. The
        /// controls are then not kept alive through those handlers.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(objectModel != null) {
                    objectModel.ModelChanged -= new EventHandler<ModelChangedEventArgs>(objectModel_ModelChanged);
                    objectModel = null;
                }
                if(currentViewDesigner != null) {
                    currentViewDesigner.SelectionChanged -= new EventHandler<ObjectEventArgs>(currentViewDesigner_SelectionChanged);
                    currentViewDesigner = null;
                }
                editorPanel = null;
                painters = null;
                renameManagerCore = null;
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The outgoing designer is unsubscribed and deactivated before the new one is subscribed
        /// and activated.
        /// </summary>
        public ObjectViewDesigner CurrentViewDesigner {
            get { return currentViewDesigner; }
            set {
                if(currentViewDesigner != null) {
                    currentViewDesigner.SelectionChanged -= new EventHandler<ObjectEventArgs>(currentViewDesigner_SelectionChanged);
                    currentViewDesigner.Deactivate();
                }
                currentViewDesigner = value;
                if(currentViewDesigner != null) {
                    currentViewDesigner.SelectionChanged += new EventHandler<ObjectEventArgs>(currentViewDesigner_SelectionChanged);
                    currentViewDesigner.Activate();
                }
            }
        }
        /// <summary>
        /// Returns null when nothing is pressed, when the index is past the end after a removal, or
        /// when the pressed item is not a PropertyModel.
        /// </summary>
        public PropertyModel SelectedProperty {
            get {
                if(PressedItemIndex >= 0 && PressedItemIndex < Items.Count) {
                    return Items[PressedItemIndex] as PropertyModel;
                }
                else {
                    return null;
                }
            }
        }
        /// <summary>
        /// The new item becomes the pressed row, because Items.Add returns its index. This overload
        /// does not rebuild the icon map.
        /// </summary>
        public void AddPropertyModel(System.Reflection.PropertyInfo propertyInfo) {
            PressedItemIndex = Items.Add(propertyInfo);
            OnSelectionChanged(propertyInfo);
        }
        /// <summary>
        /// The pressed index is left unchanged, so it may now point to a shifted row or past the
        /// end.
        /// </summary>
        public void RemovePropertyModel(System.Reflection.PropertyInfo propertyInfo) {
            Items.Remove(propertyInfo);
        }
        /// <summary>
        /// Same as the PropertyInfo overload, but it also rebuilds the icons so the new row shows
        /// its attribute images.
        /// </summary>
        public void AddPropertyModel(PropertyModel propertyModel) {
            PressedItemIndex = Items.Add(propertyModel);
            UpdatePropertyImages();
            OnSelectionChanged(propertyModel);
        }
        public void RemovePropertyModel(PropertyModel propertyModel) {
            Items.Remove(propertyModel);
        }
        public event EventHandler SelectedPropertyChanged {
            add { selectedPropertyChanged += value; }
            remove { selectedPropertyChanged -= value; }
        }
    }
    /// <summary>
    /// Draws the drop indicator. It places the line on the top or bottom edge of the target row,
    /// using the same half-height rule as ProcessReorderViaDragging, so the line matches where the
    /// drop inserts. Example: a row spanning Y 48 to 72 with the cursor at Y 63 draws at Y 72.
    /// </summary>
    internal class DragingPainter {
        protected System.Drawing.Pen DragBoundsPen {
            get {
                // The 2-pixel black pen is created on first use and kept for the painter's
                // lifetime.
                if(dragBoundsPen == null) {
                    dragBoundsPen = new Pen(Color.Black, 2);
                }
                return dragBoundsPen;
            }
        }
        private System.Drawing.Pen dragBoundsPen;
        private Point dragLineLeft = Point.Empty;
        private Point dragLineRight = Point.Empty;
        public DragingPainter(Rectangle itemRect, Point draggingPoint) {
            if(draggingPoint.Y > itemRect.Top + itemRect.Height / 2) {
                dragLineLeft = new Point(itemRect.Left, itemRect.Bottom);
                dragLineRight = new Point(itemRect.Right, itemRect.Bottom);
            }
            else {
                dragLineLeft = new Point(itemRect.Left, itemRect.Top);
                dragLineRight = new Point(itemRect.Right, itemRect.Top);
            }
        }
        public void DrawDragingLine(Graphics g) {
            // An endpoint equal to (0,0) counts as unset, and no line is drawn then.
            if(dragLineLeft != Point.Empty && dragLineRight != Point.Empty) {
                g.DrawLine(DragBoundsPen, dragLineLeft, dragLineRight);
            }
        }
    }
    /// <summary>
    /// Keeps at most one floating rename text box open. Opening a new one first commits and closes
    /// the previous one.
    /// </summary>
    internal class RenameItemManager {
        protected DevExpress.XtraLayout.Customization.RenamerTextBox Editor { get; set; }
        protected PropertyModel PropertyItem { get; set; }
        /// <summary>
        /// A null item or an empty rectangle is ignored. The editor is at least 20 pixels tall, is
        /// registered as a message filter while open, and commits its text when its form closes.
        /// </summary>
        public virtual void Rename(PropertyModel item, Rectangle screenEditorRect) {
            if(item == null || screenEditorRect.Size.IsEmpty) { return; }
            ReleasePropertyItem();
            PropertyItem = item;
            if(screenEditorRect.Height < 20) {
                screenEditorRect.Height = 20;
            }
            Editor = new DevExpress.XtraLayout.Customization.RenamerTextBox();
            Application.AddMessageFilter(Editor);
            Editor.Controls[0].BackColor = Color.LightBlue;
            Editor.Bounds = screenEditorRect;
            InitEditorByPropertyItem(PropertyItem);
            Editor.FormClosed += new FormClosedEventHandler(OnEditorClosed);
            Editor.Show();
        }
        private void ReleaseEditor() {
            if(Editor != null) {
                Application.RemoveMessageFilter(Editor);
                Editor.FormClosed -= new FormClosedEventHandler(OnEditorClosed);
                Editor.Dispose();
                Editor = null;
            }
        }
        /// <summary>
        /// Commits the text before the editor is disposed, because the result and EditText are read
        /// from the live editor. PropertyItem is cleared first, so a second release has nothing
        /// left to commit.
        /// </summary>
        private void ReleasePropertyItem() {
            if(Editor == null) { return; }
            if(PropertyItem != null) {
                InitPropertyItemByEditor(Editor, Editor.DialogResult);
                PropertyItem = null;
            }
            ReleaseEditor();
        }
        private void OnEditorClosed(object sender, FormClosedEventArgs e) {
            ReleasePropertyItem();
        }
        /// <summary>
        /// Any result except Cancel, including None, applies the edited text as the new name.
        /// </summary>
        protected virtual void InitPropertyItemByEditor(DevExpress.XtraLayout.Customization.RenamerTextBox editor, DialogResult result) {
            if(result != DialogResult.Cancel) {
                PropertyItem.SetName(editor.EditText);
            }
        }
        protected virtual void InitEditorByPropertyItem(PropertyModel item) {
            Editor.EditText = item.Name;
        }
    }
}
