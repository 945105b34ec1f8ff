/*
 * Backs the view of a dual mathematical function processing block. It exposes the dual channel,
 * its two single channels and, for each single channel, the data entities that can be chosen as
 * inputs. Single channels A and B come from the X and Y slots. Their lists of available entities
 * are set once in the constructor, after Channel, and hold only the scalar entities of each single
 * channel's protection section.
 */
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2DualMathematicalFunctionProcessingViewModel : Mpc4g2ProtectionSectionViewModel
    {
        public Mpc4g2DualChannel Channel
        {
            get { return GetValue<Mpc4g2DualChannel>(); }
            set { SetValue(value); }
        }

        [DependsOnProperty(nameof(Channel))]
        public IEnumerable<Slot<Mpc4g2Channel>> SingleChannelSlots
        {
            get
            {
                // No channel yields an empty sequence rather than null.
                if (Channel is null) return Enumerable.Empty<Slot<Mpc4g2Channel>>();
                return Channel.GetSingleChannelSlots();
            }
        }

        [DependsOnProperty(nameof(Channel))]
        public Mpc4g2DualMathematicalFunctionProcessingBlock ProcessingBlock
        {
            // The direct cast requires Channel to be set and to hold a dual mathematical function
            // block; otherwise it throws.
            get { return (Mpc4g2DualMathematicalFunctionProcessingBlock)Channel.ProcessingBlock; }
        }

        [DependsOnProperty(nameof(Channel))]
        public Mpc4g2SingleChannel SingleChannelA
        {
            get
            {
                // Null when the X slot is empty or holds something other than a single channel.
                return Channel?.XSingleChannelSlot?.Object is Mpc4g2SingleChannel singleChannel
                    ? singleChannel
                    : null;
            }
        }

        [DependsOnProperty(nameof(Channel))]
        public Mpc4g2SingleChannel SingleChannelB
        {
            get
            {
                return Channel?.YSingleChannelSlot?.Object is Mpc4g2SingleChannel singleChannel
                    ? singleChannel
                    : null;
            }
        }

        public IEnumerable<IMpc4g2StaticDataEntity> AvailableDataEntitiesA
        {
            get { return GetValue<IEnumerable<IMpc4g2StaticDataEntity>>(); }
            set { SetValue(value); }
        }

        public IEnumerable<IMpc4g2StaticDataEntity> AvailableDataEntitiesB
        {
            get { return GetValue<IEnumerable<IMpc4g2StaticDataEntity>>(); }
            set { SetValue(value); }
        }

        public Mpc4g2DualMathematicalFunctionProcessingViewModel(Mpc4g2DualChannel channel,IsNonEditableViewModelCreatorParameters parameters) : base(parameters.IsNonEditable)
        {
            // Channel must be set before the lists, because SingleChannelA and SingleChannelB read
            // it.
            Channel = channel;
            AvailableDataEntitiesA = GetAvailableDataEntities(SingleChannelA);
            AvailableDataEntitiesB = GetAvailableDataEntities(SingleChannelB);
        }

        private static IEnumerable<IMpc4g2StaticDataEntity> GetAvailableDataEntities(Mpc4g2SingleChannel singleChannel)
        {
            if (singleChannel?.ProcessingBlock is Mpc4g2ProcessingBlock processingBlock)
            {
                // OfType is deferred, so the scalar filter runs again each time the list is
                // enumerated.
                return processingBlock.GetProtectionSection().Mpc4g2StaticDataEntities.OfType<IMpc4g2ScalarDataEntity>();
            }

            // A missing single channel or another block type gives an empty list instead of null.
            return Enumerable.Empty<IMpc4g2StaticDataEntity>();
        }
    }
}
