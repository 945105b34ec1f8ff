/*
 * Exposes one channel's magnetic-flux processing block, and the measurement types of its
 * protection domains, to a processing detail view. Editability goes to the base class. Both
 * derived properties are tagged as depending on Channel.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public class Mpc4g2MagneticFluxProcessingViewModel : Mpc4g2ProtectionSectionViewModel
{
    #region Public properties

    public Mpc4g2SingleChannel Channel
    {
        get => GetValue<Mpc4g2SingleChannel>();
        set => SetValue(value);
    }

    /// <summary>
    /// Null when Channel is null or its block is another type, because the `as` cast gives null on
    /// a mismatch.
    /// </summary>
    [DependsOnProperty(nameof(Channel))]
    public Mpc4g2MagneticFluxProcessingBlock? ProcessingBlock =>
        Channel?.ProcessingBlock as Mpc4g2MagneticFluxProcessingBlock;

    /// <summary>
    /// Select is deferred, so each domain is mapped to an identifier again every time the sequence
    /// is enumerated.
    /// </summary>
    [DependsOnProperty(nameof(Channel))]
    public IEnumerable<MeasurementTypeIdentifier>? ListFilterMeasurementTypes =>
        ProcessingBlock.Protection.Domains.Select(MeasurementTypeIdentifierHelper.DataEntityDomainToMeasurementTypeIdentifier);

    #endregion

    #region Constructors

    public Mpc4g2MagneticFluxProcessingViewModel(
      Mpc4g2SingleChannel channel,
      IsNonEditableViewModelCreatorParameters parameters)
      : base(parameters.IsNonEditable)
    {
        Channel = channel;
    }

    #endregion
}
