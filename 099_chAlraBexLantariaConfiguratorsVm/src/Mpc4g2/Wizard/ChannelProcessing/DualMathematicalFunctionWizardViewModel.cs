using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing.ProcessingProperties;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
	/// <summary>
	///     View model for supporting a mathematical functions for Vm600.
	/// </summary>
	/// <remarks>
	///     This class implements a Protection Processing and a Series processing
	///     of the type Lantaria.Configuration.Mpc4g2.Mpc4g2MathematicalFunctionsProcessingBlock
	/// </remarks>
	public sealed class DualMathematicalFunctionWizardViewModel : DualChannelWizardViewModel<Mpc4g2Channel, Mpc4g2NewChannelInformation>
	{
		#region Internal Properties

		/// <summary>
		/// The cast assumes the constructor has stored this exact type. The Function and DataEntity
		/// setters write through it, so they must not run before that assignment.
		/// </summary>
		private Mpc4g2.Wizard.ChannelProcessing.ProcessingProperties.DualMathematicalFunctionProcessingProperties ProcessingProperties { get => (Mpc4g2.Wizard.ChannelProcessing.ProcessingProperties.DualMathematicalFunctionProcessingProperties) DualChannelProperties.ProcessingProperties; }

		/// <summary>
		///     Gets/Sets the mathematical function.
		/// </summary>
		public MathematicalFunction Function
		{
			get => GetValue<MathematicalFunction>();
			set
			{
				SetValue(value);
				// The value is kept both in the view model store and in the processing properties.
				// Only this setter keeps the two in step.
				ProcessingProperties.Function = value;
			}
		}

		/// <summary>
		///     Gets the available scalar data entities of sensor channel A.
		/// </summary>
		public IEnumerable<IMpc4g2StaticDataEntity> AvailableDataEntitiesA
		{
			get => GetValue<IEnumerable<IMpc4g2StaticDataEntity>>();
			set => SetValue(value);
		}

		/// <summary>
		///     Gets the available scalar data entities of sensor channel B.
		/// </summary>
		public IEnumerable<IMpc4g2StaticDataEntity> AvailableDataEntitiesB
		{
			get => GetValue<IEnumerable<IMpc4g2StaticDataEntity>>();
			set => SetValue(value);
		}

		/// <summary>
		///     Gets/Sets what is the data entity of sensor channel A to use
		///     in the computing of the mathematical function.
		/// </summary>
		public IMpc4g2StaticDataEntity DataEntityA
		{
			get => GetValue<IMpc4g2StaticDataEntity>();
			set
			{
				SetValue(value);
					ProcessingProperties.DataEntityA = value;
			}
		}

		/// <summary>
		///     Gets/Sets what is the data entity of sensor channel B to use
		///     in the computing of the mathematical function.
		/// </summary>
		public IMpc4g2StaticDataEntity DataEntityB
		{
			get => GetValue<IMpc4g2StaticDataEntity>();
			set
			{
				SetValue(value);
				ProcessingProperties.DataEntityB = value;
			}
		}

		#endregion Internal Properties

		#region Constructor

		/// <summary>
		///     Constructor.
		/// </summary>
		/// <param name="parentViewModel">The parent wizard view model.</param>
		public DualMathematicalFunctionWizardViewModel(LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel)
			: base(parentViewModel)
		{
			// This must come before InitializeSingleChannels and the Function default, because
			// both write through ProcessingProperties.
			DualChannelProperties.ProcessingProperties = new Mpc4g2.Wizard.ChannelProcessing.ProcessingProperties.DualMathematicalFunctionProcessingProperties();

			InitializeSingleChannels();

			//Default values:
			Function = MathematicalFunction.Sum;
		}

		private void InitializeSingleChannels()
		{
			var factory = ParentViewModel.ModelToFill.ChannelAndProcessingFactoryService;
			// A factory is chosen per channel from its selected processing and slot. Both slots
			// must be set, because their descriptors and names are dereferenced below.
			var singleChannelAndProcessingFactoryX = (ISingleChannelAndProcessingFactory) factory.GetFactory(DualChannelProperties.ChannelItemX.Properties.SelectedProcessing, DualChannelProperties.ChannelItemX.Slot);
			var singleChannelAndProcessingFactoryY =
				(ISingleChannelAndProcessingFactory) factory.GetFactory(DualChannelProperties.ChannelItemY.Properties.SelectedProcessing, DualChannelProperties.ChannelItemY.Slot);
			var singleChannelX = (Mpc4g2SingleChannel) singleChannelAndProcessingFactoryX.CreateSingleChannelAndProcessing(DualChannelProperties.ChannelItemX.Properties, DualChannelProperties.ChannelItemX.Slot.Descriptor.NodeType, DualChannelProperties.ChannelItemX.Slot.Name);
			var singleChannelY = (Mpc4g2SingleChannel) singleChannelAndProcessingFactoryY.CreateSingleChannelAndProcessing(DualChannelProperties.ChannelItemY.Properties, DualChannelProperties.ChannelItemY.Slot.Descriptor.NodeType, DualChannelProperties.ChannelItemY.Slot.Name);
			// The entries are keyed by slot id. If both items shared a slot id, the Y channel
			// would replace the X channel.
			ProcessingProperties.SingleChannelsBySlotIds[DualChannelProperties.ChannelItemX.Slot.Id] = singleChannelX;
			ProcessingProperties.SingleChannelsBySlotIds[DualChannelProperties.ChannelItemY.Slot.Id] = singleChannelY;

			// Only scalar data entities are offered for selection on either side.
			AvailableDataEntitiesA = GetAvailableDataEntities(singleChannelX);
			AvailableDataEntitiesB = GetAvailableDataEntities(singleChannelY);

			// The default is the first static entity of the protection section, or null when it
			// has none. This pick is limited to the offered scalar entities.
			DataEntityA = AvailableDataEntitiesA.FirstOrDefault();
			DataEntityB = AvailableDataEntitiesB.FirstOrDefault();
		}

		/// <summary>
		/// This returns an empty sequence when the channel has no processing block. The scalar
		/// filter is lazy, so it is evaluated again on each enumeration.
		/// </summary>
		private static IEnumerable<IMpc4g2StaticDataEntity> GetAvailableDataEntities(Mpc4g2SingleChannel singleChannel)
		{
			var processingBlock = ((Mpc4g2Channel) singleChannel)?.ProcessingBlock;
			if (processingBlock != null)
			{
				return ((IMpc4g2StaticDataEntityOwner) processingBlock.GetProtectionSection()).Mpc4g2StaticDataEntities.OfType<IMpc4g2ScalarDataEntity>();
			}

			return Enumerable.Empty<IMpc4g2StaticDataEntity>();
		}

		#endregion Constructor

	}
}
