namespace ch.AlraBex.Lantaria.Common.Configuration.CloneManager;

/// <summary>
/// The clone manager for the LANTARIA configuration. Keeps track of cloned objects and provides a way to get a clone of an object.
/// </summary>
public class ConfigCloneManager : CloneManager
{
    /// <summary>
    /// The object that started cloning the configuration.
    /// </summary>
    public ConfigurationNodeType Origin { get; }
    
    /// <summary>
    /// Creates a new instance of the <see cref="ConfigCloneManager"/> class.
    /// </summary>
    /// <param name="origin">The object that started cloning the configuration</param>
    public ConfigCloneManager(ConfigurationNodeType origin)
    {
        Origin = origin;
    }

    /// <inheritdoc/>
    public override T GetClone<T>(T source)
    {
        // Check if the object is valid
        if (source == null)
        {
            // For a reference T this is null. A null source is never recorded.
            return default;
        }

        // Check if the object was already cloned or is not a configuration node
        if (IsCloned(source) || source is not ILantariaCloneable)
        {
            // Already-cloned objects get their stored clone. Other objects fall back to the plain
            // ICloneable.Clone path.
            return base.GetClone(source);
        }
        
        // The object is a configuration node, we clone it and add it to the manager
        T clone = ((ILantariaCloneable)source).Clone(this) as T;
        // Clone(this) hands this manager to the node. If the node registered itself during that
        // call, this Add is ignored.
        Add(source, clone);
        return clone;
    }
}
