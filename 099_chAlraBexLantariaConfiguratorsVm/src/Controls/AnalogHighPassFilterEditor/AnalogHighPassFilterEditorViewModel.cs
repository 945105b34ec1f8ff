using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Controls.AnalogHighPassFilterEditor;

public class AnalogHighPassFilterEditorViewModel : LantariaViewModelWithDependencies<IDynamicInputChannel>
{
    public override IDynamicInputChannel Model
    {
        get => GetValue<IDynamicInputChannel>(nameof(Model));
        set => SetValue(value, nameof(Model));
    }

    public IEnumerable<PhysicalValue> PossibleValues
    {
        get => GetValue<IEnumerable<PhysicalValue>>(nameof(PossibleValues));
        set => SetValue(value, nameof(PossibleValues));
    }
}
