/*
 * Base for add components: it adds a settable AddCommand typed on AddComponentViewModel and passes
 * size and connection mappings unchanged to ComponentViewModel.
 */
using DevExpress.Mvvm;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.AddComponents;

public abstract class AddComponentViewModel : ComponentViewModel
{
    public ICommand<AddComponentViewModel> AddCommand { get; set; }

    protected AddComponentViewModel(double width, double height, 
        ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(width, height, connectionDescriptorMappings)
    {
    }
}
