using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;

/// <summary>
/// Provides callback(s) for the <see cref="IUndoRedoService"/>
/// </summary>
public interface IUndoRedoServiceCallback
{
    /// <summary>
    /// Is call when an action is added
    /// </summary>
    /// <param name="action">The action</param>
    void HandleNewAction(RevertableAction action);

    /// <summary>
    /// Is call when an action is redone
    /// </summary>
    /// <param name="action">The action</param>
    void HandleActionRedone(RevertableAction action);

    /// <summary>
    /// Is call when an action is undone
    /// </summary>
    /// <param name="action">The action</param>
    void HandleActionUndone(RevertableAction action);

    /// <summary>
    /// Is call when the actions are clear
    /// </summary>
    void HandleActionsCleared();
}
