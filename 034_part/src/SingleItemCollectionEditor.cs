/// <summary>
/// Collection editor whose dialog lists the collection's items and edits the selected one in a
/// property grid, with each derived class supplying the dialog title. CreateCollectionForm builds
/// an EditorForm, which rebuilds its list from Items whenever the edit value changes and keeps the
/// same object selected. Add creates an instance of the first new-item type. Remove drops an item
/// from the list and queues it, and queued instances are destroyed only when the dialog closes with
/// OK. A property edit replaces the selected list entry so its text is read again through
/// GetDisplayText.
/// </summary>
internal abstract class SingleItemCollectionEditor : System.ComponentModel.Design.CollectionEditor
{
    public SingleItemCollectionEditor(System.Type type): base(type)
    {
    }

    #region CollectionEditor
    /// <summary>
    /// Allow only one selected instance.
    /// </summary>
    protected override bool CanSelectMultipleInstances()
    {
        return false;
    }

    protected override System.ComponentModel.Design.CollectionEditor.CollectionForm CreateCollectionForm()
    {
        EditorForm form = new EditorForm(this);
        form.Text = GetFormTitle();
        return form;
    }
    #endregion

    protected abstract string GetFormTitle();

    protected class EditorForm: System.ComponentModel.Design.CollectionEditor.CollectionForm
    {
        /// <summary>
        /// When ReadOnlyPropertyGrid is set, the selected value is placed in this wrapper and the
        /// grid shows the wrapper instead of the value itself.
        /// </summary>
        private readonly FSOTVLYIKZ curObject;
        private bool readOnlyProperties;
        /// <summary>
        /// Values removed from the list but not yet destroyed; they wait here until the form
        /// closes.
        /// </summary>
        private readonly System.Collections.ArrayList removedItems = new System.Collections.ArrayList();

        protected SingleItemCollectionEditor editor;
        protected System.Windows.Forms.PropertyGrid propertyGrid;
        protected System.Windows.Forms.Label propertyLabel;
        protected System.Windows.Forms.ListBox members;
        protected System.Windows.Forms.Label itemsLabel;
        protected System.Windows.Forms.Button close;
        protected System.Windows.Forms.Button add;
        protected System.Windows.Forms.Button remove;
        
        public EditorForm(SingleItemCollectionEditor editor): base(editor)
        {
            this.editor = editor;
            this.curObject = new FSOTVLYIKZ();
            this.InitializeComponent();
            // Initialize attaches handlers to controls created by InitializeComponent, so it has
            // to run second.
            this.Initialize();
        }

        protected bool ReadOnlyPropertyGrid
        {
            get { return this.readOnlyProperties; }
            set { this.readOnlyProperties = value; }
        }

        private void Initialize()
        {
            // The service may be null; PropertyGridSite then answers every request with null.
            var sp = (System.IServiceProvider)this.editor.GetService(typeof(System.IServiceProvider));
            this.propertyGrid.Site = new PropertyGridSite(sp);
            this.members.SelectedIndexChanged += this.members_SelectedIndexChanged;
            this.add.Click += this.add_Click;
            this.remove.Click += this.remove_Click;
            // KeyPreview lets Escape and Return reach KeyDownHandler even when a child control has
            // focus.
            this.KeyPreview = true;
            this.KeyDown += this.KeyDownHandler;
            this.propertyGrid.PropertyValueChanged += this.PropertyValueChanged;
        }

        private void PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            int index = this.members.SelectedIndex;
            if (index < 0)
                return;

            ListItem item = this.members.SelectedItem as ListItem;
            // A new ListItem around the same value makes the ListBox read ToString again, so the
            // shown text follows the edited property.
            this.members.Items[index] = new ListItem(this.editor, item.Value);
        }

        private void KeyDownHandler(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Setting DialogResult closes a modal form; Return counts as OK, so queued removals
            // are destroyed on close.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            else if (e.KeyCode == System.Windows.Forms.Keys.Return)
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        protected virtual void remove_Click(object sender, System.EventArgs e)
        {
            this.RemoveSelected();
        }

        protected virtual void add_Click(object sender, System.EventArgs e)
        {
            this.AddItem();
        }

        private void members_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var index = this.members.SelectedIndex;

            if (index < 0)
            {
                this.propertyGrid.SelectedObject = null;
                return;
            }

            ListItem item = this.members.Items[index] as ListItem;

            if (this.readOnlyProperties)
            {
                this.curObject.CurrentObject = item.Value;
                this.propertyGrid.SelectedObject = this.curObject;
            }
            else
                this.propertyGrid.SelectedObject = item.Value;
        }

        private void RemoveSelected()
        {
            int index = this.members.SelectedIndex;
            if (index < 0)
                return;

            var item = this.members.Items[index] as ListItem;
            var value = item.Value;

            // A value the editor refuses to remove stays both in the list and out of the pending
            // queue.
            if (!this.editor.CanRemoveInstance(value))
                return;

            // The instance is destroyed only when the dialog is accepted, so a refusal from
            // CanRemoveInstance or a cancel leaves it untouched.
            this.removedItems.Add(value);
            this.members.Items.RemoveAt(index);

            // Selection moves to the same index or to the last item: removing index 2 of 3 items
            // leaves 2 and selects index 1; removing the only item leaves nothing selected.
            if (this.members.SelectedIndex < 0)
            {
                if (index >= this.members.Items.Count)
                    index = this.members.Items.Count - 1;
                if (index >= 0)
                    this.members.SelectedIndex = index;
            }

        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            // Only OK destroys queued values; any other result discards the queue, and clearing it
            // keeps a reused form from destroying them again.
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
                foreach (object value in this.removedItems)
                    this.editor.DestroyInstance(value);
            this.removedItems.Clear();
            base.OnFormClosed(e);
        }

        private void AddItem()
        {
            // Only the first entry of NewItemTypes is ever created, so at least one type is
            // needed.
            var item = this.CreateInstance(this.NewItemTypes[0]);

            var item2 = new ListItem(this.editor, item);
            int index = this.members.Items.Add(item2);
            this.members.SelectedIndex = index;
            this.remove.Enabled = true;
        }

        protected override void OnEditValueChanged()
        {
            // The old selection is matched by reference, e.g. an object that was third and is now
            // first gets index 0 selected again; if it is gone, the first item is selected
            // instead.
            object[] values = this.Items;
            var currentItem = this.members.SelectedItem as ListItem;
            object current = currentItem == null ? null : currentItem.Value;
            int itemToSelect = -1;

            this.members.Items.Clear();
            foreach (object o in values)
            {
                ListItem item = new ListItem(this.editor, o);
                int index = this.members.Items.Add(item);
                if (o == current)
                    itemToSelect = index;
            }

            if (this.members.Items.Count > 0)
            {
                if (itemToSelect < 0)
                    this.members.SelectedIndex = 0;
                else
                    this.members.SelectedIndex = itemToSelect;
                this.remove.Enabled = true;
            }
            else
                this.remove.Enabled = false;
        }

        /// <summary>
        /// The close button carries DialogResult OK, so clicking it accepts the dialog; remove
        /// starts disabled until the list holds an item.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.Resources.ResourceManager(FSOTVLYILI.CFUWIWDCBL(34435), typeof(Lormenix.Data.Design.Initializer).Assembly);
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.propertyLabel = new System.Windows.Forms.Label();
            this.members = new System.Windows.Forms.ListBox();
            this.itemsLabel = new System.Windows.Forms.Label();
            this.close = new System.Windows.Forms.Button();
            this.add = new System.Windows.Forms.Button();
            this.remove = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGrid.CommandsVisibleIfAvailable = false;
            this.propertyGrid.Location = new System.Drawing.Point(217, 25);
            this.propertyGrid.Name = FSOTVLYILI.CFUWIWDCBL(34455);
            this.propertyGrid.Size = new System.Drawing.Size(234, 241);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.HelpVisible = false;
            // 
            // propertyLabel
            // 
            this.propertyLabel.AutoSize = true;
            this.propertyLabel.Location = new System.Drawing.Point(214, 8);
            this.propertyLabel.Name = FSOTVLYILI.CFUWIWDCBL(34528);
            this.propertyLabel.Size = new System.Drawing.Size(57, 13);
            this.propertyLabel.TabIndex = 1;
            this.propertyLabel.Text = resources.GetString(FSOTVLYILI.CFUWIWDCBL(34546));
            // 
            // members
            // 
            this.members.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.members.FormattingEnabled = true;
            this.members.IntegralHeight = false;
            this.members.Location = new System.Drawing.Point(12, 25);
            this.members.Name = FSOTVLYILI.CFUWIWDCBL(34556);
            this.members.Size = new System.Drawing.Size(154, 212);
            this.members.TabIndex = 2;
            // 
            // itemsLabel
            // 
            this.itemsLabel.AutoSize = true;
            this.itemsLabel.Location = new System.Drawing.Point(9, 8);
            this.itemsLabel.Name = FSOTVLYILI.CFUWIWDCBL(34500);
            this.itemsLabel.Size = new System.Drawing.Size(53, 13);
            this.itemsLabel.TabIndex = 3;
            this.itemsLabel.Text = resources.GetString(FSOTVLYILI.CFUWIWDCBL(34515));
            // 
            // close
            // 
            this.close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.close.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.close.Location = new System.Drawing.Point(376, 272);
            this.close.Name = FSOTVLYILI.CFUWIWDCBL(34524);
            this.close.Size = new System.Drawing.Size(75, 23);
            this.close.TabIndex = 4;
            this.close.Text = resources.GetString(FSOTVLYILI.CFUWIWDCBL(34342));
            this.close.UseVisualStyleBackColor = true;
            // 
            // add
            // 
            this.add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.add.Location = new System.Drawing.Point(12, 243);
            this.add.Name = FSOTVLYILI.CFUWIWDCBL(34344);
            this.add.Size = new System.Drawing.Size(75, 23);
            this.add.TabIndex = 5;
            this.add.Text = resources.GetString(FSOTVLYILI.CFUWIWDCBL(34348));
            this.add.UseVisualStyleBackColor = true;
            // 
            // remove
            // 
            this.remove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.remove.Enabled = false;
            this.remove.Image = (System.Drawing.Image)resources.GetObject(FSOTVLYILI.CFUWIWDCBL(34352));
            this.remove.Location = new System.Drawing.Point(172, 214);
            this.remove.Name = FSOTVLYILI.CFUWIWDCBL(34364);
            this.remove.Size = new System.Drawing.Size(26, 23);
            this.remove.TabIndex = 6;
            this.remove.UseVisualStyleBackColor = true;
            // 
            // EditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 311);
            this.Controls.Add(this.remove);
            this.Controls.Add(this.add);
            this.Controls.Add(this.close);
            this.Controls.Add(this.itemsLabel);
            this.Controls.Add(this.members);
            this.Controls.Add(this.propertyLabel);
            this.Controls.Add(this.propertyGrid);
            this.Name = FSOTVLYILI.CFUWIWDCBL(34311);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Minimal site that gives the property grid access to the editor's services; it has no
        /// component, container or name, and DesignMode is false.
        /// </summary>
        internal class PropertyGridSite: System.IServiceProvider, System.ComponentModel.ISite
        {
            private readonly System.IServiceProvider sp;

            public PropertyGridSite(System.IServiceProvider sp)
            {
                this.sp = sp;
            }

            #region ISite
            public System.ComponentModel.IComponent Component { get { return null; } }
            public System.ComponentModel.IContainer Container { get { return null; } }
            public bool DesignMode { get { return false; } }
            public string Name { get { return null; } set { } }
            #endregion

            public object GetService(System.Type serviceType)
            {
                return this.sp == null ? null : this.sp.GetService(serviceType);
            }
        }

        /// <summary>
        /// Pairs a value with its editor so the ListBox, which shows ToString, displays the
        /// editor's GetDisplayText for the value.
        /// </summary>
        internal class ListItem
        {
            private readonly SingleItemCollectionEditor editor;
            private object value;

            public ListItem(SingleItemCollectionEditor editor, object value)
            {
                this.editor = editor;
                this.value = value;
            }

            public override string ToString()
            {
                return this.editor.GetDisplayText(this.value);
            }

            public object Value
            {
                get
                {
                    return this.value;
                }
                set
                {
                    this.value = value;
                }
            }
        }
    }
}
