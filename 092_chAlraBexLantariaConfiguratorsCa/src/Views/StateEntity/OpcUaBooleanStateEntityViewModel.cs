using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;

namespace ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.Views.StateEntity;

public class OpcUaBooleanStateEntityViewModel : LantariaViewModelWithTransactionDependency<OpcUaBooleanStateEntity>
{
    public sealed override OpcUaBooleanStateEntity Model
    {
        get => GetValue<OpcUaBooleanStateEntity>();
        set => SetValue(value);
    }

    public OpcUaBooleanStateEntityViewModel(OpcUaBooleanStateEntity opcUaBooleanStateEntity)
    {
        Model = opcUaBooleanStateEntity;
    }
}
