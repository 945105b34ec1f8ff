/*
 * Edits a DataColumnCollection through the FSOTVLYILE base class and tells the designer about each
 * add and remove. EditValue stores the collection before the base editor runs, and the later hooks
 * all act on that stored field. A new column first gets the first numbered name not yet used. It
 * is then added to the collection and to the design container, with the change bracketed by
 * OnComponentChanging and OnComponentChanged for the edited component's property. Any exception
 * from these steps is shown in a message box rather than passed on.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

internal class ColumnCollectionEditor : FSOTVLYILE
{
    private DataColumnCollection columns;

    public ColumnCollectionEditor( Type type )
      : base( type )
    {
    }

    public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
    {
        // Must be set here, before base.EditValue, because CreateInstance, CanRemoveInstance,
        // DestroyInstance and GetUniqueName all read this field; any value that is not a
        // DataColumnCollection leaves it null.
        columns = value as DataColumnCollection;

        return base.EditValue( context, provider, value );
    }

    protected override object CreateInstance( System.Type itemType )
    {
        // The change service comes from the Site of the component that owns the edited property,
        // and the property descriptor is looked up on that same component by the name
        // FSOTVLYILI.CFUWIWDCBL returns.
        IComponentChangeService changeService = (IComponentChangeService)( Context.Instance as IComponent ).Site.GetService( typeof( IComponentChangeService ) );
        System.ComponentModel.MemberDescriptor columnProperty = TypeDescriptor.GetProperties( Context.Instance )[FSOTVLYILI.CFUWIWDCBL( 34573 )];

        DataColumn column = base.CreateInstance( itemType ) as DataColumn;
        // The column is named before it is added, so the collection never receives a clashing
        // name.
        column.ColumnName = GetUniqueName();

        try
        {
            // Changing must come before the edit and Changed after it, so the designer sees the
            // property change as a single step; Context.Container.Add also registers the column as
            // a component of the design container.
            changeService.OnComponentChanging( Context.Instance, columnProperty );
            columns.Add( column );
            Context.Container.Add( column );
            changeService.OnComponentChanged( Context.Instance, columnProperty, null, null );
        }
        catch ( Exception ex )
        {
            MessageBox.Show( ex.Message );
        }

        // The column is returned even when the try block failed and only the message box was
        // shown.
        return column;
    }
    protected override bool CanRemoveInstance( object value )
    {
        // The data layer decides whether the column may go, for example when the column is still
        // in use elsewhere in the table.
        return columns.CanRemove( value as DataColumn );
    }
    protected override void DestroyInstance( object instance )
    {
        IComponentChangeService changeService = (IComponentChangeService)( Context.Instance as IComponent ).Site.GetService( typeof( IComponentChangeService ) );
        System.ComponentModel.MemberDescriptor columnProperty = TypeDescriptor.GetProperties( Context.Instance )[FSOTVLYILI.CFUWIWDCBL( 34581 )];

        try
        {
            changeService.OnComponentChanging( Context.Instance, columnProperty );
            columns.Remove( instance as DataColumn );
            changeService.OnComponentChanged( Context.Instance, columnProperty, null, null );
        }
        catch ( Exception ex )
        {
            MessageBox.Show( ex.Message );
        }
    }
    protected override string GetDisplayText( object value )
    {
        return ( ( DataColumn )value ).ColumnName;
    }


    private string GetUniqueName()
    {
        // Collects the current names, then counts up from 1 until the prefix plus the counter is
        // free; with suffixes 1 and 3 taken, index stops at 2.
        Hashtable hashtable = new Hashtable();
        foreach ( DataColumn item in columns )
            hashtable.Add( item.ColumnName, null );

        int index = 1;
        while ( true )
        {
            string name = FSOTVLYILI.CFUWIWDCBL( 34589 ) + index;
            if ( !hashtable.ContainsKey( name ) )
                return name;

            ++index;
        }
    }

    protected override string GetFormTitle()
    {
        // The title is read from a resource set in the assembly that contains
        // Lormenix.Data.Design.Initializer.
        System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager( FSOTVLYILI.CFUWIWDCBL( 34660 ), typeof( Lormenix.Data.Design.Initializer ).Assembly );
        return resourceManager.GetString( FSOTVLYILI.CFUWIWDCBL( 34680 ) );
    }
}
