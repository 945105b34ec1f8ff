/*
 * Edits a DataTableCollection through the FSOTVLYILE base class in the same way the column editor
 * handles columns. EditValue stores the collection, and the later hooks read that field.
 * CreateInstance gives each new table the first free numbered name, adds it to the collection
 * inside component change notifications, and then registers it in the design container.
 * DestroyInstance removes a table inside the same kind of notification. Failures in either path
 * are shown in a message box.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

internal class DataTableCollectionEditor : FSOTVLYILE
{
    private DataTableCollection tables;

    public DataTableCollectionEditor( Type type )
      : base( type )
    {
    }

    public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
    {
        // The cast gives null for any other value type; the hooks below read this field.
        tables = value as DataTableCollection;
        return base.EditValue( context, provider, value );
    }

    protected override bool CanRemoveInstance( object value )
    {
        // The collection decides; for instance, it can refuse a table that relations still use.
        return tables.CanRemove( value as DataTable );
    }
    protected override void DestroyInstance( object instance )
    {
        // The change service and the property descriptor come from the component whose property is
        // being edited.
        IComponentChangeService changeService = (IComponentChangeService)( Context.Instance as IComponent ).Site.GetService( typeof( IComponentChangeService ) );
        System.ComponentModel.MemberDescriptor tableProperty = TypeDescriptor.GetProperties( Context.Instance )[FSOTVLYILI.CFUWIWDCBL( 34632 )];

        try
        {
            changeService.OnComponentChanging( Context.Instance, tableProperty );
            tables.Remove( instance as DataTable );
            changeService.OnComponentChanged( Context.Instance, tableProperty, null, null );
        }
        catch ( Exception ex )
        {
            MessageBox.Show( ex.Message );
        }
    }
    protected override string GetDisplayText( object value )
    {
        return ( ( DataTable )value ).TableName;
    }
    protected override object CreateInstance( System.Type itemType )
    {
        IComponentChangeService changeService = (IComponentChangeService)( Context.Instance as IComponent ).Site.GetService( typeof( IComponentChangeService ) );
        // The descriptor name comes from a different FSOTVLYILI.CFUWIWDCBL argument than the one
        // in DestroyInstance.
        System.ComponentModel.MemberDescriptor tableProperty = TypeDescriptor.GetProperties( Context.Instance )[FSOTVLYILI.CFUWIWDCBL( 34643 )];

        DataTable table = base.CreateInstance( itemType ) as DataTable;
        // The table is named before it is added, so the collection never receives a clashing name.
        table.TableName = GetUniqueName();

        try
        {
            changeService.OnComponentChanging( Context.Instance, tableProperty );
            tables.Add( table );
            changeService.OnComponentChanged( Context.Instance, tableProperty, null, null );
        }
        catch ( Exception ex )
        {
            MessageBox.Show( ex.Message );
        }

        // Runs after the try block, so the table is added to Context.Container even when the
        // collection add failed.
        Context.Container.Add( table );
        return table;
    }

    private string GetUniqueName()
    {
        // Collects the current table names and counts up from 1 until the prefix plus the counter
        // is free; with suffixes 1 and 2 taken, it returns the prefix plus 3.
        Hashtable hashtable = new Hashtable();
        foreach ( DataTable item in tables )
            hashtable.Add( item.TableName, null );

        int index = 1;
        while ( true )
        {
            string name = FSOTVLYILI.CFUWIWDCBL( 34650 ) + index;
            if ( !hashtable.ContainsKey( name ) )
                return name;

            ++index;
        }
    }

    protected override string GetFormTitle()
    {
        // The title is read from a resource set in the assembly that contains
        // Lormenix.Data.Design.Initializer.
        System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager( FSOTVLYILI.CFUWIWDCBL( 34652 ), typeof( Lormenix.Data.Design.Initializer ).Assembly );
        return resourceManager.GetString( FSOTVLYILI.CFUWIWDCBL( 34480 ) );
    }
}
