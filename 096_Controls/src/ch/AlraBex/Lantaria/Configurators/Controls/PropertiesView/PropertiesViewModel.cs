using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Controls.PropertiesView;

public abstract class PropertiesViewModel<TModel> : LantariaViewModelWithTransactionDependency<TModel> where TModel : class
{
}
