using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

public abstract class LantariaViewModelWithTransactionDependency<TModel> : LantariaViewModel where TModel : class
{
    private readonly IUndoRedoService _undoRedoService = PrismServiceProvider.Instance.GetService<IUndoRedoService>();

    public abstract TModel Model { get; set; }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
        if (propertyName == nameof(Model))
        {
            if (previousValue is INotifyPropertyChanged previousModel)
            {
                previousModel.PropertyChanged -= OnModelPropertyChanged;
            }
            if (newValue is INotifyPropertyChanged newModel)
            {
                newModel.PropertyChanged += OnModelPropertyChanged;
            }
        }
    }

    protected virtual void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        foreach (PropertyInfo property in GetType().GetProperties())
        {
            if (property.GetCustomAttributes<DependsOnModelPropertyAttribute>().Any(a => a.ModelPropertyName == e.PropertyName))
            {
                RaisePropertyChanged(property.Name);
            }
        }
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
