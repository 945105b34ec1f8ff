/*
 * Exposes one channel's dynamic custom processing block and the measurement types of its
 * protection domains, with editability taken from the creator parameters.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public class Mpc4g2DynamicCustomProcessingViewModel : Mpc4g2ProtectionSectionViewModel
{
    public Mpc4g2SingleChannel Channel
    {
        get =>GetValue<Mpc4g2SingleChannel>();
        set => SetValue(value);
    }

    /// <summary>
    /// Casts the channel to Mpc4g2Channel and returns its processing block only if it is a
    /// Mpc4g2DynamicCustomProcessingBlock, otherwise null; a null Channel also gives null.
    /// </summary>
    [DependsOnProperty(nameof(Channel))] public Mpc4g2DynamicCustomProcessingBlock? ProcessingBlock => ((Mpc4g2Channel?)Channel)?.ProcessingBlock as Mpc4g2DynamicCustomProcessingBlock;

    /// <summary>
    /// Maps each protection domain to a measurement type identifier in domain order, and expects
    /// ProcessingBlock to be non-null.
    /// </summary>
    [DependsOnProperty(nameof(Channel))]
    public IEnumerable<MeasurementTypeIdentifier> ListFilterMeasurementTypes => ProcessingBlock!.Protection.Domains.Select(MeasurementTypeIdentifierHelper.DataEntityDomainToMeasurementTypeIdentifier);

    public Mpc4g2DynamicCustomProcessingViewModel(Mpc4g2SingleChannel channel, IsNonEditableViewModelCreatorParameters parameters) 
        : base(parameters.IsNonEditable)
    {
        Channel = channel;
    }
}
