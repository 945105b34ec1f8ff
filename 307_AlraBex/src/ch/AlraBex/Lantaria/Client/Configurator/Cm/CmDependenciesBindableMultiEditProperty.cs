/*
 * Reacts to edits made in the view: when the full display range of a spectrum data entity is
 * changed and no custom maximum exists yet, a zero maximum in the entity's default unit is set.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm;

public class CmDependenciesBindableMultiEditProperty(LantariaConfiguratorPropertyDescriptor descriptor, IConfigurationNode configurationNode) : BindableMultiEditProperty(descriptor, configurationNode)
{
    protected override void OnValueChangedFromView()
    {
        // Edits on any other node type leave the model unchanged.
        if (ConfigurationNode is not CmSpectrumDataEntity spectrumDataEntity) return;

        var spectrumDataEntities = spectrumDataEntity;
        if (Descriptor.Name == "FullDisplayRange" && spectrumDataEntities.CustomMaxFullDisplayValue == null && spectrumDataEntities.PhysicalQuantity != null)
        {
            spectrumDataEntities.CustomMaxFullDisplayValue = new PhysicalValue(0f, spectrumDataEntities.DefaultUnit, true);
            // Bindings on the whole entity are pulsed, because the value set here is not the
            // property that was edited.
            Binder.PulseAll(spectrumDataEntity);
        }
    }
}
