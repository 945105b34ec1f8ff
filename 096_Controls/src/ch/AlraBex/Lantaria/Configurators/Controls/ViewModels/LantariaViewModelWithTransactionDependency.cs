using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

public abstract class LantariaViewModelWithTransactionDependency<TModel> : LantariaViewModelWithDependencies<TModel> where TModel : class
{
    private readonly IUndoRedoService _undoRedoService = PrismServiceProvider.Instance.GetService<IUndoRedoService>();

    protected LantariaViewModelWithTransactionDependency()
    {
    }

    protected LantariaViewModelWithTransactionDependency(IUndoRedoService undoRedoService)
    {
        _undoRedoService = undoRedoService;
    }

    protected void WrapChangeInTransaction<T>(Action change, T oldValue, T newValue, [CallerMemberName] string propertyName = null)
    {
        if (Equals(oldValue, newValue))
        {
            return;
        }
        WrapChangeInTransactionWithCustomMessage(change, propertyName);
    }

    protected void WrapChangeInTransactionWithCustomMessage(Action change, string message)
    {
        if (_undoRedoService == null)
        {
            change();
            return;
        }
        using (Transaction transaction = _undoRedoService.StartTransaction(message))
        {
            change();
            transaction.Commit();
        }
    }
}
