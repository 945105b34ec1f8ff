/*
 * Presents one channel's shaft-relative processing for editing; the channel sits in the base
 * class's value store, and the processing block and measurement-type filter are read through it on
 * every access.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using System.Collections.Generic;
using System.Linq;
 
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2ShaftRelativeProcessingViewModel : Mpc4g2ProtectionSectionViewModel
    {
        public Mpc4g2SingleChannel Channel
        {
            get => GetValue<Mpc4g2SingleChannel>();
            set => SetValue(value);
        }

        [DependsOnProperty(nameof(Channel))]
        public Mpc4g2ShaftRelativeProcessingBlock ProcessingBlock
        {
            // The cast throws InvalidCastException if the channel holds another kind of processing
            // block.
            get => (Mpc4g2ShaftRelativeProcessingBlock)Channel.ProcessingBlock;
        }

        [DependsOnProperty(nameof(Channel))]
        public IEnumerable<MeasurementTypeIdentifier> ListFilterMeasurementTypes
        {
            // Select is deferred, so domains are converted on each enumeration, not when the
            // property is read.
            get => ProcessingBlock.Protection.Domains.Select(MeasurementTypeIdentifierHelper.DataEntityDomainToMeasurementTypeIdentifier);
        }

        public Mpc4g2ShaftRelativeProcessingViewModel(Mpc4g2SingleChannel channel, IsNonEditableViewModelCreatorParameters parameters) : base(parameters.IsNonEditable)
        {
            Channel = channel;
        }
    }
}
