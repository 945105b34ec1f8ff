using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.Views.DataEntity;

public class OpcUaScalarDataEntityViewModel : LantariaViewModelWithTransactionDependency<OpcUaScalarDataEntity>
{
    public sealed override OpcUaScalarDataEntity Model
    {
        get => GetValue<OpcUaScalarDataEntity>();
        set => SetValue(value);
    }

    public OpcUaScalarDataEntityViewModel(OpcUaScalarDataEntity opcUaScalarDataEntity)
    {
        Model = opcUaScalarDataEntity;
    }
}
