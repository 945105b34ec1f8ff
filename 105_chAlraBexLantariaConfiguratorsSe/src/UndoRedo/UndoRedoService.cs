using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.UndoRedo;

public class UndoRedoService : IUndoRedoService
{
    private readonly List<IUndoRedoServiceCallback> _callbacks = new();

    public UndoRedoService()
    {
        UndoRedoManager.Instance.NewActionDone += (_, action) => GetCallbacks().ForEach(c => c.HandleNewAction(action));
        UndoRedoManager.Instance.ActionUndone += (_, action) => GetCallbacks().ForEach(c => c.HandleActionUndone(action));
        UndoRedoManager.Instance.ActionRedone += (_, action) => GetCallbacks().ForEach(c => c.HandleActionRedone(action));
        UndoRedoManager.Instance.ActionsCleared += _ => GetCallbacks().ForEach(c => c.HandleActionsCleared());
    }

    public IEnumerable<IAction> ActionsToUndo => UndoRedoManager.Instance.ActionsToUndo;

    public IEnumerable<IAction> ActionsToRedo => UndoRedoManager.Instance.ActionsToRedo;

    public bool IsTracking
    {
        get => UndoRedoManager.Instance.IsTracking;
        set => UndoRedoManager.Instance.IsTracking = value;
    }

    public Transaction StartTransaction(string name)
    {
        return UndoRedoManager.Instance.StartTransaction(name);
    }

    public void RegisterAction(RevertableAction action)
    {
        UndoRedoManager.Instance.RegisterAction(action);
    }

    public Task Undo()
    {
        return Undo(1);
    }

    public Task Undo(int numberOfSteps)
    {
        for (int i = 0; i < numberOfSteps && UndoRedoManager.Instance.Undo(); i++)
        {
        }

        return Task.CompletedTask;
    }

    public Task Redo()
    {
        return Redo(1);
    }

    public Task Redo(int numberOfSteps)
    {
        for (int i = 0; i < numberOfSteps && UndoRedoManager.Instance.Redo(); i++)
        {
        }

        return Task.CompletedTask;
    }

    public Task Clear()
    {
        UndoRedoManager.Instance.Clear();
        return Task.CompletedTask;
    }

    public void RegisterCallback(IUndoRedoServiceCallback callbacks)
    {
        lock (_callbacks)
        {
            _callbacks.Add(callbacks);
        }
    }

    public void UnregisterCallback(IUndoRedoServiceCallback callbacks)
    {
        lock (_callbacks)
        {
            _callbacks.Remove(callbacks);
        }
    }

    private List<IUndoRedoServiceCallback> GetCallbacks()
    {
        lock (_callbacks)
        {
            return _callbacks.ToList();
        }
    }
}
