using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Wpf.Structure;

public abstract class LantariaViewModelWithDependencies<TModel> : LantariaViewModel where TModel : class
{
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
}
