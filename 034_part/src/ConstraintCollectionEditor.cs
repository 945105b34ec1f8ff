/*
 * Edits a table's ConstraintCollection with its own form. That form's Add button offers a menu for
 * a unique or a foreign-key constraint, and its Edit button reopens the dialog that matches the
 * selected constraint. EditValue records the owning DataTable and the collection. The form then
 * calls back into AddConstraint, ReplaceConstraint and DestroyInstance, which wrap each change in
 * component change notifications for a property of the table and show any exception in a message
 * box. The primary key needs the most care: the table's PrimaryKey is cleared before a key
 * constraint is removed or replaced, and it is set from the new constraint's columns after the new
 * constraint is in the collection.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Resources;

internal class ConstraintCollectionEditor : FSOTVLYILE
{
    /// <summary>
    /// Both fields are set by EditValue, from the edited value and from context.Instance. Every
    /// later method of the editor and its form reads them.
    /// </summary>
    private ConstraintCollection constraints;
    private DataTable dataTable;
    /// <summary>
    /// Created by CreateCollectionForm; AddConstraint refreshes it after each add, and the derived
    /// relation editor stores its own form here.
    /// </summary>
    protected ConstraintCollectionForm form;

    public ConstraintCollectionEditor( Type type )
      : base( type )
    {
    }

    public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
    {
        // The object whose property is being edited is taken as the owning table; the cast gives
        // null for anything else.
        dataTable = context.Instance as DataTable;
        constraints = value as ConstraintCollection;

        return base.EditValue( context, provider, value );
    }

    protected override CollectionForm CreateCollectionForm()
    {
        // The custom form replaces the base one so that Add and Edit can open the constraint
        // dialogs instead of the default item handling.
        form = new ConstraintCollectionForm( this );
        form.Text = GetFormTitle();
        return form;
    }
    protected override string GetDisplayText( object value )
    {
        return ( (Constraint)value ).ConstraintName;
    }
    protected override bool CanRemoveInstance( object value )
    {
        // The collection itself decides; it can refuse a constraint that other parts of the data
        // still need.
        return constraints.CanRemove( value as Constraint );
    }
    protected override void DestroyInstance( object instance )
    {
        // The service and the property descriptor both come from the stored table, not from
        // Context.Instance.
        IComponentChangeService changeService = (IComponentChangeService)dataTable.Site.GetService( typeof( IComponentChangeService ) );
        System.ComponentModel.MemberDescriptor constraintsProperty = TypeDescriptor.GetProperties( dataTable )[FSOTVLYILI.CFUWIWDCBL( 33865 )];

        try
        {
            changeService.OnComponentChanging( Context.Instance, constraintsProperty );
            UniqueConstraint uConstraint = instance as UniqueConstraint;
            // A primary-key constraint first stops being the table's key, so the Remove below acts
            // on it as an ordinary unique constraint.
            if ( uConstraint != null && uConstraint.IsPrimaryKey )
                dataTable.PrimaryKey = new DataColumn[] { };

            constraints.Remove( instance as Constraint );

            if ( uConstraint != null && uConstraint.IsPrimaryKey )
                dataTable.PrimaryKey = new DataColumn[] { };

            // Changed is raised only when every step before it succeeded; if any step throws, the
            // catch shows the message instead.
            changeService.OnComponentChanged( Context.Instance, constraintsProperty, null, null );
        }
        catch ( Exception ex )
        {
            MessageBox.Show( ex.Message );
        }
    }
    protected override Type[] CreateNewItemTypes()
    {
        // These are the item types offered for new entries; FSOTVLYILH is the same type the form
        // opens as its dialog for unique constraints.
        return new Type[]{
      typeof( FSOTVLYILH ),
      typeof( ForeignKeyConstraint )
      };
    }

    protected override string GetFormTitle()
    {
        ResourceManager resourceManager = new ResourceManager( FSOTVLYILI.CFUWIWDCBL( 34722 ), typeof( Lormenix.Data.Design.Initializer ).Assembly );
        return resourceManager.GetString( FSOTVLYILI.CFUWIWDCBL( 34742 ) );
    }

    /// <summary>
    /// Works like the column editor's version but over constraint names, with its own prefix. With
    /// names ending in 1 and 2 present, it returns the prefix plus 3. The form's add handlers use
    /// it to prefill the dialog's ConstraintName.
    /// </summary>
    private string GetUniqueName()
    {
        Hashtable hashtable = new Hashtable();
        foreach ( Constraint item in constraints )
            hashtable.Add( item.ConstraintName, null );

        int index = 1;
        while ( true )
        {
            string name = FSOTVLYILI.CFUWIWDCBL( 34698 ) + index;
            if ( !hashtable.ContainsKey( name ) )
                return name;

            ++index;
        }
    }

    /// <summary>
    /// Adds a constraint that will not become the primary key; the foreign-key path of the form
    /// uses this overload.
    /// </summary>
    internal void AddConstraint( Constraint constraint )
    {
        AddConstraint( constraint, false );
    }

    /// <summary>
    /// When isPrimaryKey is true, any current key constraint is demoted first: its name and columns
    /// are copied into a non-key UniqueConstraint, and the table's key is cleared. The new
    /// constraint is then added and its columns become PrimaryKey. All of this happens inside a
    /// single Changing/Changed pair.
    /// </summary>
    internal void AddConstraint( Constraint constraint, bool isPrimaryKey )
    {
        IComponentChangeService changeService = (IComponentChangeService)dataTable.Site.GetService( typeof( IComponentChangeService ) );
        System.ComponentModel.MemberDescriptor constraintsProperty = TypeDescriptor.GetProperties( dataTable )[FSOTVLYILI.CFUWIWDCBL( 34705 )];

        try
        {
            changeService.OnComponentChanging( Context.Instance, constraintsProperty );

            if ( isPrimaryKey )
            {
                UniqueConstraint uConstraint = null;
                // Scans the whole collection and keeps the last constraint that reports
                // IsPrimaryKey.
                foreach ( Constraint c in constraints )
                {
                    UniqueConstraint u = c as UniqueConstraint;
                    if ( u != null && u.IsPrimaryKey )
                        uConstraint = u;
                }

                if ( uConstraint != null )
                {
                    // The last argument, false, makes the copy a plain unique constraint over the
                    // same columns under the same name.
                    UniqueConstraint newUConstraint = new UniqueConstraint( uConstraint.ConstraintName, uConstraint.Columns, false );

                    dataTable.PrimaryKey = new DataColumn[] { };
                    // The copy has the old name, so it is added only when clearing the key took the
                    // old constraint out of the collection; otherwise the old one stays as a plain
                    // unique constraint.
                    if ( !constraints.Contains( uConstraint.ConstraintName ) )
                        constraints.Add( newUConstraint );
                }
            }

            // The constraint is added first, and only then are its columns made the key; the cast
            // relies on callers passing isPrimaryKey true only together with a UniqueConstraint.
            constraints.Add( constraint );
            if ( isPrimaryKey )
                dataTable.PrimaryKey = ( ( UniqueConstraint )constraint ).Columns;

            changeService.OnComponentChanged( Context.Instance, constraintsProperty, null, null );
        }
        catch ( Exception ex )
        {
            MessageBox.Show( ex.Message );
        }

        // Runs whether or not the change succeeded, so the form's list and Edit button follow the
        // collection's actual state.
        form.RefreshContent();
    }

    /// <summary>
    /// Swaps constraint for newConstraint within a single change notification and, if asked, makes
    /// the new one the key. wasPrimaryKey is captured before the key is cleared, because the
    /// rollback in the catch block needs the old constraint's original role.
    /// </summary>
    internal void ReplaceConstraint( Constraint constraint, Constraint newConstraint, bool isPrimaryKey )
    {
        IComponentChangeService changeService = (IComponentChangeService)dataTable.Site.GetService( typeof( IComponentChangeService ) );
        System.ComponentModel.MemberDescriptor constraintsProperty = TypeDescriptor.GetProperties( dataTable )[FSOTVLYILI.CFUWIWDCBL( 34794 )];
        bool wasPrimaryKey = constraint is UniqueConstraint && ( (UniqueConstraint)constraint ).IsPrimaryKey;

        try
        {
            changeService.OnComponentChanging( Context.Instance, constraintsProperty );

            UniqueConstraint uConstraint = constraint as UniqueConstraint;
            // Only a constraint that is currently the key has the table's PrimaryKey cleared
            // before it is removed; other constraints are removed directly.
            if ( uConstraint != null && uConstraint.IsPrimaryKey )
                dataTable.PrimaryKey = new DataColumn[] { };

            constraints.Remove( constraint );
            constraints.Add( newConstraint );

            if ( isPrimaryKey )
                dataTable.PrimaryKey = ( ( UniqueConstraint )newConstraint ).Columns;

            changeService.OnComponentChanged( Context.Instance, constraintsProperty, null, null );
        }
        catch ( Exception ex )
        {
            // Rolls back only when the failure left neither constraint in the collection, for
            // instance when Add threw after Remove succeeded. In that case the old constraint is
            // put back and, if it was the key, its columns are restored as PrimaryKey.
            if ( constraints.IndexOf( newConstraint ) < 0 && constraints.IndexOf( constraint ) < 0 )
            {
                constraints.Add( constraint );
                if ( wasPrimaryKey )
                    dataTable.PrimaryKey = ( (UniqueConstraint)constraint ).Columns;
            }
            MessageBox.Show( ex.Message );
        }
    }

    /// <summary>
    /// Adds an Edit button next to the base form's Add button and replaces what Add does. The
    /// editor passed in is cast back to ConstraintCollectionEditor to reach its table, its name
    /// generator and its add and replace methods.
    /// </summary>
    protected class ConstraintCollectionForm : FSOTVLYILE.JEARGQWSWD
    {
        private readonly System.Windows.Forms.Button edit;

        public ConstraintCollectionForm( FSOTVLYILE editor )
          : base( editor )
        {
            ResourceManager resourceManager = new ResourceManager( FSOTVLYILI.CFUWIWDCBL( 34815 ), typeof( Lormenix.Data.Design.Initializer ).Assembly );

            edit = new System.Windows.Forms.Button();

            SuspendLayout();
            // Add gets an image from the same resource set, aligned to the right side of the
            // button, because Add here opens a menu.
            add.Image = ( Image )resourceManager.GetObject( FSOTVLYILI.CFUWIWDCBL( 34771 ) );
            add.ImageAlign = ContentAlignment.MiddleRight;
            edit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            // Edit starts disabled; OnEditValueChanged turns it on once the list has a selected
            // item.
            edit.Enabled = false;
            edit.Location = new Point( 91, 243 );
            edit.Name = FSOTVLYILI.CFUWIWDCBL( 34782 );
            edit.Size = new Size( 75, 23 );
            edit.TabIndex = 7;
            edit.Text = resourceManager.GetString( FSOTVLYILI.CFUWIWDCBL( 34595 ) );
            edit.UseVisualStyleBackColor = true;
            edit.Click += new EventHandler( edit_Click );
            Controls.Add( edit );
            ResumeLayout();

            ReadOnlyPropertyGrid = true;
        }

        /// <summary>
        /// Opens the dialog that matches the selected constraint's type, prefilled with that
        /// constraint, and on OK passes the dialog's new object to ReplaceConstraint instead of
        /// changing the old one. It is virtual so that the relation form can show its own dialog.
        /// </summary>
        protected virtual void edit_Click( object sender, System.EventArgs e )
        {
            FSOTVLYILE.JEARGQWSWD.KMBLOJBYTX item = members.SelectedItem as FSOTVLYILE.JEARGQWSWD.KMBLOJBYTX;
            if ( item == null )
                return;

            Constraint constraint = item.Value as Constraint;
            Constraint newConstraint = null;
            bool isPrimaryKey = false;

            // When the editor service is available the dialog is shown through it; otherwise the
            // dialog's own ShowDialog is used.
            IWindowsFormsEditorService winformEditorService = (IWindowsFormsEditorService)Context.GetService( typeof( IWindowsFormsEditorService ) );

            if ( constraint is UniqueConstraint )
            {
                FSOTVLYILH uniqueDlg = new FSOTVLYILH();
                uniqueDlg.SetConstraint(((ConstraintCollectionEditor)editor).dataTable, constraint as UniqueConstraint );

                if ( ( winformEditorService != null ? winformEditorService.ShowDialog( uniqueDlg ) : uniqueDlg.ShowDialog() ) == DialogResult.OK )
                {
                    newConstraint = uniqueDlg.CreateConstraint();
                    // Only the unique-constraint dialog can make a primary key; for a foreign-key
                    // edit, isPrimaryKey stays false.
                    isPrimaryKey = uniqueDlg.IsPrimaryKey;
                }
            }
            else if ( constraint is ForeignKeyConstraint )
            {
                FSOTVLYILG foreignDlg = new FSOTVLYILG();
                foreignDlg.SetConstraint(((ConstraintCollectionEditor)editor).dataTable, constraint as ForeignKeyConstraint );

                if ( ( winformEditorService != null ? winformEditorService.ShowDialog( foreignDlg ) : foreignDlg.ShowDialog() ) == DialogResult.OK )
                    newConstraint = foreignDlg.CreateConstraint();
            }

            if ( newConstraint != null )
            {
                ( (ConstraintCollectionEditor)editor ).ReplaceConstraint( constraint, newConstraint, isPrimaryKey );
                // The list item is pointed at the new object only if the replacement is actually
                // in the collection; after a rollback, the item keeps the old constraint.
                if ( ( (ConstraintCollectionEditor)editor ).constraints.IndexOf( newConstraint ) >= 0 )
                    item.Value = newConstraint;
                RefreshContent();
            }
        }

        /// <summary>
        /// Internal entry point so that the editor can refresh the list after AddConstraint; it
        /// reuses the value-changed handling.
        /// </summary>
        public void RefreshContent()
        {
            OnEditValueChanged();
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            // Edit is enabled only when the list has items and one of them is selected; for
            // example, 3 items with SelectedIndex -1 leave it disabled.
            edit.Enabled = ( members.Items.Count > 0 && !( members.SelectedIndex < 0 ) );
        }

        /// <summary>
        /// Instead of creating an item directly, Add pops up a two-entry menu at the Add button's
        /// bottom-left corner; each entry runs its own dialog.
        /// </summary>
        protected override void add_Click( object sender, System.EventArgs e )
        {
            System.Windows.Forms.MenuItem menuItemUnique = new System.Windows.Forms.MenuItem(FSOTVLYILI.CFUWIWDCBL( 34596 ), new System.EventHandler( AddUniqueConstraint ) );
            System.Windows.Forms.MenuItem menuItemFK = new System.Windows.Forms.MenuItem(FSOTVLYILI.CFUWIWDCBL( 34618 ), new System.EventHandler( AddFKConstrint ) );

            ContextMenu popup = new ContextMenu( new System.Windows.Forms.MenuItem[]{
        menuItemUnique, 
        menuItemFK } );

            Point atPoint = new Point( add.Left, add.Bottom );
            popup.Show( this, atPoint );
        }
        /// <summary>
        /// Prefills a fresh name, opens the dialog with no existing constraint, and on OK adds the
        /// result, as the key if the dialog says so. A null result from CreateConstraint adds
        /// nothing.
        /// </summary>
        private void AddUniqueConstraint( object sender, System.EventArgs e )
        {
            IWindowsFormsEditorService winformEditorService = (IWindowsFormsEditorService)Context.GetService( typeof( IWindowsFormsEditorService ) );

            FSOTVLYILH constraintUnique = new FSOTVLYILH();
            constraintUnique.ConstraintName = ((ConstraintCollectionEditor)editor).GetUniqueName();
            constraintUnique.SetConstraint(((ConstraintCollectionEditor)editor).dataTable, null );

            if ( ( winformEditorService != null ? winformEditorService.ShowDialog( constraintUnique ) : constraintUnique.ShowDialog() ) == DialogResult.OK )
            {
                Constraint newConstraint = constraintUnique.CreateConstraint();
                if ( newConstraint != null )
                    ((ConstraintCollectionEditor)editor).AddConstraint( newConstraint, constraintUnique.IsPrimaryKey );
            }
        }

        /// <summary>
        /// Same flow for a foreign key; it goes through the single-argument AddConstraint, so it
        /// never becomes the primary key.
        /// </summary>
        private void AddFKConstrint( object sender, System.EventArgs e )
        {
            IWindowsFormsEditorService winformEditorService = (IWindowsFormsEditorService)Context.GetService( typeof( IWindowsFormsEditorService ) );

            FSOTVLYILG constraintFK = new FSOTVLYILG();
            constraintFK.ConstraintName = ((ConstraintCollectionEditor)editor).GetUniqueName();
            constraintFK.SetConstraint(((ConstraintCollectionEditor)editor).dataTable, null );

            if ( ( winformEditorService != null ? winformEditorService.ShowDialog( constraintFK ) : constraintFK.ShowDialog() ) == DialogResult.OK )
            {
                Constraint newConstraint = constraintFK.CreateConstraint();
                if ( newConstraint != null )
                    ((ConstraintCollectionEditor)editor).AddConstraint( newConstraint );
            }
        }
    }
}
