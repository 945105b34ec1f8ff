using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States;

/// <summary>
///     Definition of the base of a single state value
///     Inheritance of object, this class is the foundation of the state values
/// </summary>
public abstract class LantariaStateValueBase:ILantariaStateValue
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="LantariaStateValueBase" /> class without parameter
    /// </summary>
    protected LantariaStateValueBase()
    {
        
    }
    
    /// <summary>
    ///     Initializes a new instance of the <see cref="LantariaStateValueBase" /> class with a Guid id parameter
    /// </summary>
    /// <param name="id"> Guid id </param>
    protected LantariaStateValueBase(Guid id)
    {
        // Id has no setter, so it can only be assigned in a constructor.
        Id = id;
    }
    
    /// <summary>
    ///     Gets the name of the state value
    /// </summary>
    /// <returns>
    ///     Returns state value name
    /// </returns>
    public abstract String Name { get; }
    
    /// <summary>
    ///      Gets the id of state value
    /// </summary>
    /// <returns>
    ///      Returns the GUID of the individual state value.
    /// </returns>
    public Guid Id { get; }
    
    /// <summary>
    ///     Gets or sets the definition of state value as instance of ILantariaStateDefinition
    /// </summary>
    /// <returns>
    ///     Return the definition of the state value as ILantariaStateDefinition type
    /// </returns>
    public ILantariaStateDefinition Definition { get; internal set; }

    /// <summary>
    ///     Gets the numeric value of state value
    /// </summary>
    /// <returns>
    ///     Returns a double type number as the value of state value
    /// </returns>
    public double GetNumericValue ()
    {
        // Definition must be assigned first, or this throws a NullReferenceException.
        return Definition.GetStateNumericValue (this);
    }

    /// <summary>
    ///     Determines whether this instance and a specified state value have the same id.
    /// </summary>
    /// <param name="other">The state value to be compared</param>
    /// <returns>true if other is not null and has the same id as this instance otherwise false</returns>
    public bool Equals (ILantariaStateValue other)
    {
        // Equality uses only the id, so values of different concrete types or names with the same
        // id are equal.
        return other != null && Id.Equals (other.Id);
    }

    /// <summary>
    ///     Determines whether this instance and a specified object, which must also be a System.Object have the same value.
    /// </summary>
    /// <param name="obj">The object to be compared, which must also be a System.Object</param>
    /// <returns>true if obj is an System.Object instance and equals the value of this instance otherwise false</returns>
    public override bool Equals(object obj)
    {
        // Any ILantariaStateValue is accepted, not just subclasses of this base.
        return obj is ILantariaStateValue val && Equals(val);
    }
    
    /// <summary>
    ///     Gets the hash code of this system object
    /// </summary>
    /// <returns>
    ///     Returns tha hash code
    /// </returns>
    public override int GetHashCode()
    {
        // The hash is based on the id alone, which matches Equals.
        return Id.GetHashCode ();
    }

    /// <summary>
    ///     Convert a system object into a string
    /// </summary>
    /// <returns>
    ///     Return a string with the state value name
    /// </returns>
    public override string ToString()
    {
        // LantariaStateItem.ToString shows this name for its state value.
        return Name;
    }
}
