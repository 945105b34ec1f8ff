namespace ch.AlraBex.Lantaria.UndoRedo;

/// <summary>
/// Interface that defines an action which can be reverted.
/// </summary>
public interface IAction
{
    /// <summary>
    /// The description of the action being undone/redone.
    /// </summary>
    public string Description
    { get; }
}
