/*
 * Picks a view model for an object by context. Creator delegates are registered under a
 * ViewContext, and two contexts are equal when their Guids are equal. A lookup returns the result
 * of the highest-priority creator whose applicability test accepts the object.
 */
namespace ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

public class ViewContext : IEquatable<ViewContext>
{
    private readonly Guid _contextId;

    public ViewContext(Guid contextId)
    {
        _contextId = contextId;
    }

    /// <summary>
    /// Requires the exact same runtime type before comparing Guids, so through this overload a
    /// derived context never equals a base one.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((ViewContext)obj);
    }

    public bool Equals(ViewContext? other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        return _contextId.Equals(other._contextId);
    }

    /// <summary>
    /// Hashes only the Guid, which matches Equals, so contexts work as dictionary keys in the
    /// registry below.
    /// </summary>
    public override int GetHashCode()
    {
        return _contextId.GetHashCode();
    }
}

public class ViewModelRegisterParameters
{
    public Func<object, bool> IsApplicableDelegate { get; }

    public Func<object, IViewModelCreatorParameters, Structure.LantariaViewModel> Creator { get; }

    public int ViewModelPriority { get; }

    public ViewModelRegisterParameters(Func<object, bool> isApplicableDelegate, Func<object, IViewModelCreatorParameters, Structure.LantariaViewModel> creator, int viewModelPriority)
    {
        IsApplicableDelegate = isApplicableDelegate;
        Creator = creator;
        ViewModelPriority = viewModelPriority;
    }
}

public class ViewModelRegisterService : IViewModelRegisterService
{
    private readonly Dictionary<ViewContext, List<ViewModelRegisterParameters>> _registry = new();

    /// <summary>
    /// Appends without checking for duplicates, so registering the same creator twice keeps both
    /// entries.
    /// </summary>
    public void Register(ViewContext viewContext, Func<object, bool> isApplicableDelegate, Func<object, IViewModelCreatorParameters, Structure.LantariaViewModel> creator, int viewModelPriority)
    {
        if (!_registry.TryGetValue(viewContext, out var viewModelRegisterParameters))
        {
            viewModelRegisterParameters = new List<ViewModelRegisterParameters>();
            _registry[viewContext] = viewModelRegisterParameters;
        }

        viewModelRegisterParameters.Add(new ViewModelRegisterParameters(isApplicableDelegate, creator, viewModelPriority));
    }

    public Structure.LantariaViewModel? GetViewModel(ViewContext viewContext, object? node, IViewModelCreatorParameters parameters)
    {
        if (node == null)
        {
            return null;
        }

        // The indexer throws KeyNotFoundException if nothing was ever registered for this context.
        // Example: if entries with priorities 1 and 5 both apply, the entry with 5 is chosen. With
        // equal priorities the stable sort keeps registration order, so the earlier entry wins.
        var creatorParameters = _registry[viewContext]
            .Where(p => p.IsApplicableDelegate(node))
            .OrderByDescending(p => p.ViewModelPriority)
            .FirstOrDefault();

        // Null when no entry accepts the node.
        return creatorParameters?.Creator(node, parameters);
    }
}
