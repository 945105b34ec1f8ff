/*
 * Wraps one channel for a position-processing detail view. It exposes the channel's position
 * processing block and that block's DC domain parameters. Channel can only be set by the
 * constructor, and both derived properties are recomputed from it on every read.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public class Mpc4g2PositionProcessingViewModel : Mpc4g2ProtectionSectionViewModel
{
    #region Public properties

    public Mpc4g2SingleChannel Channel
    {
        get => GetValue<Mpc4g2SingleChannel>();
        private set => SetValue(value);
    }

    public Mpc4g2PositionProcessingBlock? ProcessingBlock =>
      Channel?.ProcessingBlock as Mpc4g2PositionProcessingBlock;

    /// <summary>
    /// Null when any link in the chain is missing, or when the domain parameters are not
    /// DcDomainParameters.
    /// </summary>
    public DcDomainParameters? DcDomainParameters => ProcessingBlock?.Protection?.DataEntity?.DomainParameters as DcDomainParameters;

    #endregion

    #region Constructors

    public Mpc4g2PositionProcessingViewModel(
      Mpc4g2SingleChannel channel,
      IsNonEditableViewModelCreatorParameters parameters)
      : base(parameters.IsNonEditable)
    {
        Channel = channel;
    }

    #endregion
}
