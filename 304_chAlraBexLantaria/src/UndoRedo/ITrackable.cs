namespace ch.AlraBex.Lantaria.UndoRedo;

/// <summary>
/// Interface to be implemented by trackable components.
/// </summary>
public interface ITrackable
{
    /// <summary>
    /// Gets a boolean indicating whether the component must be tracked.
    /// </summary>
    bool MustBeTracked
    { get; }
}
