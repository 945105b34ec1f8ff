/*
 * Contract for an undo/redo history of revertable actions, with a tracking switch, named
 * transactions, asynchronous undo, redo and clear, and callback registration.
 */
using ch.AlraBex.Lantaria.UndoRedo;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;

public interface IUndoRedoService
{
    IEnumerable<IAction> ActionsToUndo { get; }

    IEnumerable<IAction> ActionsToRedo { get; }

    bool IsTracking { get; set; }

    Transaction StartTransaction(string name);

    void RegisterAction(RevertableAction action);

    Task Undo();

    Task Undo(int numberOfSteps);

    Task Redo();

    Task Redo(int numberOfSteps);

    Task Clear();

    /// <summary>
    /// Callbacks learn of added, undone, redone and cleared actions.
    /// </summary>
    void RegisterCallback(IUndoRedoServiceCallback callbacks);

    void UnregisterCallback(IUndoRedoServiceCallback callbacks);
}
