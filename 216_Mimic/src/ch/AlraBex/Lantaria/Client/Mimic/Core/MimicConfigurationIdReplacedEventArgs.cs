namespace ch.AlraBex.Lantaria.Client.Mimic.Core;

/// <summary>
/// Provides arguments for an event reporting that a configuration identifier has been replaced.
/// </summary>
public class MimicConfigurationIdReplacedEventArgs : EventArgs
{
    /// <summary>
    /// Gets the old identifier of the root node.
    /// </summary>
    public Guid OldId { get; private set; }

    /// <summary>
    /// Gets the new identifier of the root node.
    /// </summary>
    public Guid NewId { get; private set; }

    #region Initialization

    /// <summary>
    /// Initializes a new instance of the <see cref="MimicConfigurationIdReplacedEventArgs"/> class.
    /// </summary>
    /// <param name="oldId"> The old configuration id. </param>
    /// <param name="newId"> The new configuration id. </param>
    public MimicConfigurationIdReplacedEventArgs(Guid oldId, Guid newId)
    {
        // Assignment order does not matter; both values are only set here.
        NewId = newId;
        OldId = oldId;
    }

    #endregion

}
