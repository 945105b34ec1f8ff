/*
 * Reuses the constraint editor and its form to edit a DataSet's DataRelationCollection. EditValue
 * takes the DataSet from the context and returns the value unchanged when there is no DataSet or
 * it has no tables; otherwise it opens a RelationCollectionForm. That form's Add and Edit buttons
 * open an FSOTVLYILF dialog, and on OK this editor is passed to the dialog's CreateRelatioin or
 * ReplaceRelation. AddReleation and DestroyInstance wrap each change in component change
 * notifications on a property of the DataSet and show any failure in a message box.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;

internal class DataRelationCollectionEditor : ConstraintCollectionEditor
{
    /// <summary>
    /// Set by EditValue. The base EditValue still runs and sets the inherited dataTable and
    /// constraints to null, because the instance is a DataSet and the value is a relation
    /// collection.
    /// </summary>
    protected DataSet dataSet;
    protected DataRelationCollection relations;

    public DataRelationCollectionEditor( System.Type type )
      : base( type )
    {
    }

    protected override CollectionForm CreateCollectionForm()
    {
        // Stored in the inherited form field so that AddReleation can refresh it after an add.
        form = new RelationCollectionForm( this );
        form.Text = GetFormTitle();
        return form;
    }
    /// <summary>
    /// Kept separate from the base class's private method of the same name; it counts up over
    /// relation names with its own prefix. With names ending in 1 and 2 taken, the result ends in
    /// 3.
    /// </summary>
    private string GetUniqueName()
    {
        Hashtable hashtable = new Hashtable();
        foreach ( DataRelation item in relations )
            hashtable.Add( item.RelationName, null );

        int index = 1;
        while ( true )
        {
            string name = FSOTVLYILI.CFUWIWDCBL( 33993 ) + index;
            if ( !hashtable.ContainsKey( name ) )
                return name;

            ++index;
        }
    }

    public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
    {
        dataSet = context.Instance as DataSet;
        // Without a DataSet there is nothing to relate, so no form opens and the value comes back
        // unchanged.
        if ( dataSet == null )
            return value;

        relations = dataSet.Relations;

        // With zero tables there are no columns to relate, so a warning read from resources is
        // shown and the editor closes without any change.
        if ( dataSet.Tables.Count < 1 )
        {
            ResourceManager resourceManager = new ResourceManager( FSOTVLYILI.CFUWIWDCBL( 34006 ), typeof( Lormenix.Data.Design.Initializer ).Assembly );
            MessageBox.Show(
              resourceManager.GetString( FSOTVLYILI.CFUWIWDCBL( 33834 ) ),
              resourceManager.GetString( FSOTVLYILI.CFUWIWDCBL( 33850 ) ),
              MessageBoxButtons.OK, MessageBoxIcon.Exclamation );

            return value;
        }

        return base.EditValue( context, provider, value );
    }

    /// <summary>
    /// Removes a relation with the same change notifications and error handling that the form's
    /// remove uses.
    /// </summary>
    public void RemoveRelation( DataRelation relation )
    {
        DestroyInstance( relation );
    }

    protected override bool CanRemoveInstance( object value )
    {
        // The relation collection decides whether the relation may be removed.
        return relations.CanRemove( value as DataRelation );
    }

    protected override void DestroyInstance( object instance )
    {
        IComponentChangeService changeService = (IComponentChangeService)dataSet.Site.GetService( typeof( IComponentChangeService ) );
        System.ComponentModel.MemberDescriptor relationProperty = TypeDescriptor.GetProperties( dataSet )[FSOTVLYILI.CFUWIWDCBL( 33807 )];

        try
        {
            changeService.OnComponentChanging( Context.Instance, relationProperty );
            relations.Remove( instance as DataRelation );
            changeService.OnComponentChanged( Context.Instance, relationProperty, null, null );
        }
        catch ( Exception ex )
        {
            MessageBox.Show( ex.Message );
        }
    }

    protected override string GetDisplayText( object value )
    {
        return ( ( DataRelation )value ).RelationName;
    }

    protected override string GetFormTitle()
    {
        ResourceManager resourceManager = new ResourceManager( FSOTVLYILI.CFUWIWDCBL( 33813 ), typeof( Lormenix.Data.Design.Initializer ).Assembly );
        return resourceManager.GetString( FSOTVLYILI.CFUWIWDCBL( 33897 ) );
    }

    /// <summary>
    /// Adds the relation within a single change notification; the form is refreshed even when Add
    /// threw and only the message box was shown.
    /// </summary>
    internal void AddReleation( DataRelation relation )
    {
        IComponentChangeService changeService = (IComponentChangeService)dataSet.Site.GetService( typeof( IComponentChangeService ) );
        System.ComponentModel.MemberDescriptor relationProperty = TypeDescriptor.GetProperties( dataSet )[FSOTVLYILI.CFUWIWDCBL( 33859 )];

        try
        {
            changeService.OnComponentChanging( Context.Instance, relationProperty );
            relations.Add( relation );
            changeService.OnComponentChanged( Context.Instance, relationProperty, null, null );
        }
        catch ( Exception ex )
        {
            MessageBox.Show( ex.Message );
        }

        form.RefreshContent();
    }

    /// <summary>
    /// Keeps the inherited Edit button and refresh logic; the base image on Add is cleared because
    /// Add here opens the relation dialog directly instead of a menu.
    /// </summary>
    protected class RelationCollectionForm : ConstraintCollectionEditor.ConstraintCollectionForm
    {
        public RelationCollectionForm( FSOTVLYILE editor )
          : base( editor )
        {
            add.Image = null;
        }

        /// <summary>
        /// Opens the relation dialog with a fresh name and no existing relation; on OK the dialog
        /// receives this editor to create the relation.
        /// </summary>
        protected override void add_Click( object sender, System.EventArgs e )
        {
            IWindowsFormsEditorService winformEditorService = (IWindowsFormsEditorService)Context.GetService( typeof( IWindowsFormsEditorService ) );

            FSOTVLYILF constraintDlg = new FSOTVLYILF();
            constraintDlg.ConstraintName = ((DataRelationCollectionEditor)editor).GetUniqueName();
            constraintDlg.SetRelation(((DataRelationCollectionEditor)editor).dataSet, null);

            if ( ( winformEditorService != null ? winformEditorService.ShowDialog( constraintDlg ) : constraintDlg.ShowDialog() ) == DialogResult.OK )
                constraintDlg.CreateRelatioin((DataRelationCollectionEditor)editor);
        }

        /// <summary>
        /// Edit opens the same dialog loaded with the selected relation and, on OK, passes both the
        /// editor and the old relation to ReplaceRelation.
        /// </summary>
        protected override void edit_Click( object sender, System.EventArgs e )
        {
            FSOTVLYILE.JEARGQWSWD.KMBLOJBYTX item = members.SelectedItem as FSOTVLYILE.JEARGQWSWD.KMBLOJBYTX;

            if ( item == null )
                return;

            DataRelation relation = item.Value as DataRelation;

            IWindowsFormsEditorService winformEditorService = (IWindowsFormsEditorService)Context.GetService( typeof( IWindowsFormsEditorService ) );
            FSOTVLYILF constraintDlg = new FSOTVLYILF();
            constraintDlg.ConstraintName = ((DataRelationCollectionEditor)editor).GetUniqueName();
            constraintDlg.SetRelation(((DataRelationCollectionEditor)editor).dataSet, relation );

            if ( ( winformEditorService != null ? winformEditorService.ShowDialog( constraintDlg ) : constraintDlg.ShowDialog() ) == DialogResult.OK )
                constraintDlg.ReplaceRelation((DataRelationCollectionEditor)editor, relation );
        }
    }
}
