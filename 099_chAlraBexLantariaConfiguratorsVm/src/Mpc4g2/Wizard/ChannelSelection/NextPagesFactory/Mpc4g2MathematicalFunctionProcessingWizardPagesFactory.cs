/*
 * Supplies the wizard pages for a new Mpc4g2 channel whose selected processing is the dual
 * mathematical function block. IsApplicable checks that selection, and SetupWizardSession passes
 * the model's dual channel properties to the slot helper. GetWizardStepPages then returns five
 * pages in this order: processing and signal input for ChannelItemX, processing and signal input
 * for ChannelItemY, and a final page from the channel processing factory manager. Each processing
 * list comes from the factories compatible with one of the single-channel slots inside the dual
 * slot. ChannelItemY's list is also limited to the family chosen for ChannelItemX.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing.Factory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelSignalInput;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using ch.AlraBex.Lantaria.Wpf.Wizard.Shared.CategorizedSelection;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelSelection.NextPagesFactory
{
    public class Mpc4g2MathematicalFunctionProcessingWizardPagesFactory : IWizardStepPagesFactory<Mpc4g2NewChannelInformation>
    {
        /// <summary>
        /// Constant priority reported to the wizard infrastructure; how it ranks against other page
        /// factories is decided by the code that reads it.
        /// </summary>
        public int Priority => 100;

        public bool IsApplicable(IWizardSession<Mpc4g2NewChannelInformation> wizardSession)
        {
            // Uses ==, so unless the descriptor type overloads that operator, this matches only
            // the shared static Descriptor instance.
            return wizardSession.ModelToFill.SelectedProcessing == Mpc4g2DualMathematicalFunctionProcessingBlock.Descriptor;
        }

        public IEnumerable<WizardPageDescriptor<Mpc4g2NewChannelInformation>> GetWizardStepPages()
        {
            // Page builders are lambdas that receive the model when their view model is created.
            // Channel B's option list reads channel A's SelectedProcessing, so the pages depend on
            // this order.
            return new List<WizardPageDescriptor<Mpc4g2NewChannelInformation>>()
            {
                // Processing of channel A
                new WizardPageDescriptor<Mpc4g2NewChannelInformation>(
                    (model, viewModel) =>
                    {
                        // The selection callback stores the chosen descriptor on ChannelItemX and
                        // then calls ResetSensorChainParameters on the same properties, on every
                        // selection.
                        var processingSelectionViewModel = new CategorizedSelectionViewModel<Mpc4g2NewChannelInformation, ProcessingBlockDescriptor>(
                            viewModel,
                            NewProcessing.SensorFamily,
                            GetAvailableProcessingsForFirstSingleChannelOfDualChannel(model),
                            v =>
                            {
                                ((DualChannelProperties)model.ChannelProperties).ChannelItemX.Properties.SelectedProcessing = v;
                                ((DualChannelProperties)model.ChannelProperties).ChannelItemX.Properties.ResetSensorChainParameters();
                            });

                        processingSelectionViewModel.Title = NewProcessing.ProcessingChoiceChannelA_Title;

                        return processingSelectionViewModel;
                    }),

                // Signal input of channel A
                new WizardPageDescriptor<Mpc4g2NewChannelInformation>(
                    (model, viewModel) => new ChannelSignalInputViewModel<Mpc4g2NewChannelInformation>(viewModel, m => ((DualChannelProperties)m.ChannelProperties).ChannelItemX.Properties, ((DualChannelProperties)model.ChannelProperties).ChannelItemX.Slot)
                    {
                        Title = NewProcessing.ChannelASignalInput_Title
                    }),

                // Processing of channel B
                new WizardPageDescriptor<Mpc4g2NewChannelInformation>(
                    (model, viewModel) =>
                    {
                        // Mirrors channel A's page but writes to ChannelItemY. Its options are
                        // computed from the family already stored on ChannelItemX when this page
                        // is built.
                        var processingSelectionViewModel = new CategorizedSelectionViewModel<Mpc4g2NewChannelInformation, ProcessingBlockDescriptor>(
                            viewModel,
                            NewProcessing.SensorFamily,
                            GetAvailableProcessingsForSecondSingleChannelOfDualChannel(model),
                            v =>
                            {
                                ((DualChannelProperties)model.ChannelProperties).ChannelItemY.Properties.SelectedProcessing = v;
                                ((DualChannelProperties)model.ChannelProperties).ChannelItemY.Properties.ResetSensorChainParameters();
                            });

                        processingSelectionViewModel.Title = NewProcessing.ProcessingChoiceChannelB_Title;

                        return processingSelectionViewModel;
                    }),

                // Signal input of channel B
                new WizardPageDescriptor<Mpc4g2NewChannelInformation>(
                    (model, viewModel) => new ChannelSignalInputViewModel<Mpc4g2NewChannelInformation>(viewModel, m => ((DualChannelProperties)m.ChannelProperties).ChannelItemY.Properties, ((DualChannelProperties)model.ChannelProperties).ChannelItemY.Slot)
                    {
                        Title = NewProcessing.ChannelBSignalInput_Title
                    }),

                new WizardPageDescriptor<Mpc4g2NewChannelInformation>(
                    (model, viewModel) => ChannelProcessingWizardViewModelFactoryManager.GetFactory(model).CreateViewModel(viewModel)),

            };
        }

        public void SetupWizardSession(IWizardSession<Mpc4g2NewChannelInformation> wizardSession)
        {
            // The as cast yields null instead of throwing when ChannelProperties is not
            // DualChannelProperties, and the helper receives that null.
            Mpc4g2DualProcessingWizardPagesFactoryHelper.InitializeChannelSlots(wizardSession.ModelToFill, wizardSession.ModelToFill.ChannelProperties as DualChannelProperties);
        }

        /// <summary>
        /// Gets all mathematical functions compatible with the first single channel of the dual channel
        /// </summary>
        /// <returns>The list of all compatible processings.</returns>
        private static SortedList<ISortedElementDescriptor, IEnumerable<ProcessingBlockDescriptor>> GetAvailableProcessingsForFirstSingleChannelOfDualChannel(Mpc4g2NewChannelInformation newChannelInformation)
        {
            // The first single channel defines the calculation formulas
            var singleChannelSlot = GetSingleChannelSlotsOfDualChannel(newChannelInformation).First();
            // Keeps factories compatible with the first single slot whose family is
            // single-channel, and takes their descriptors. It then groups them by family. For
            // example, two descriptors of family F1 and one of F2 give the keys F1 (two items) and
            // F2 (one item).
            var processingsList = newChannelInformation.ChannelAndProcessingFactoryService.GetFactories()
                                                       .Where(f => f.IsCompatible(singleChannelSlot) && f.Descriptor.Family.ChannelType == ChannelType.Single)
                                                       .Select(f => f.Descriptor)
                                                       .GroupBy(d => d.Family)
                                                       .ToDictionary(e => e.Key, e => e.ToList());

            // GroupBy makes the keys distinct by equality. SortedList.Add throws ArgumentException
            // if two of them still compare as equal under the list's comparer.
            var sortedForViewModel = new SortedList<ISortedElementDescriptor, IEnumerable<ProcessingBlockDescriptor>>();
            // Copies each family group into the sorted list, so families reach the view model in
            // sorted order.
            processingsList.ForEach(p => sortedForViewModel.Add(p.Key, p.Value));

            return sortedForViewModel;
        }

        /// <summary>
        /// Gets the slots of the single channels of the given dual channel.
        /// </summary>
        /// <param name="newChannelInformation">The information holding the source dual channel.</param>
        /// <remarks>A dual channel can only have two single channels</remarks>
        private static IEnumerable<ISlot> GetSingleChannelSlotsOfDualChannel(Mpc4g2NewChannelInformation newChannelInformation)
        {
            // A missing ChannelProperties or one that is not of dual channel type stops the lookup
            // with an exception.
            if (newChannelInformation.ChannelProperties == null || newChannelInformation.ChannelProperties.ChannelType != ChannelType.Dual)
            {
                throw new InvalidOperationException("Channel properties are missing or have a wrong type !");
            }

            // Without a slot there is no owning collection from which to find the single slots.
            if (!newChannelInformation.TryGetSlot(out var dualChannelSlot))
            {
                throw new InvalidOperationException("No slot associated to the new channel");
            }

            // The collection descriptor maps the dual slot's index to the indexes of its single
            // slots. If it returned 4 and 5, the slots at positions 4 and 5 would be used.
            var slotDescriptors = dualChannelSlot.OwningCollection.Descriptor.GetIndexesOfSingleSlotsInGroup(dualChannelSlot.Index);

            // The sequence is lazy, so First and Last each enumerate it again. Index order decides
            // which slot is channel A (First) and which is channel B (Last). With one index both
            // get the same slot, and with none First and Last throw InvalidOperationException.
            return slotDescriptors.Select(i => dualChannelSlot.OwningCollection.GetElementAt(i));
        }

        /// <summary>
        /// Gets all mathematical functions compatible with the second single channel of the dual channel
        /// </summary>
        /// <returns>The list of all compatible processings.</returns>
        public SortedList<ISortedElementDescriptor, IEnumerable<ProcessingBlockDescriptor>> GetAvailableProcessingsForSecondSingleChannelOfDualChannel(Mpc4g2NewChannelInformation newChannelInformation)
        {
            // The pattern also fails when ChannelProperties is null, so both cases throw here.
            if (!(newChannelInformation.ChannelProperties is DualChannelProperties dualChannelProperties))
            {
                throw new InvalidOperationException("DualChannelProperties is null");
            }

            // The second channel is compatible only with processing of the same family as the first processing selected for the first channel
            // (constant input, difference, sum etc.)
            var processingBlockFamily = dualChannelProperties.ChannelItemX.Properties.SelectedProcessing.Family;
            // Channel A's family is read before the slot lookup, so SelectedProcessing on
            // ChannelItemX must already be set when this runs.
            var singleChannelSlot = GetSingleChannelSlotsOfDualChannel(newChannelInformation).Last();
            // Same pipeline as channel A plus a family equality filter, so the result holds at
            // most one key: the family selected for channel A.
            var processingsList = newChannelInformation.ChannelAndProcessingFactoryService.GetFactories()
                                               .Where(f => f.Descriptor.Family.Equals(processingBlockFamily) && f.IsCompatible(singleChannelSlot) && f.Descriptor.Family.ChannelType == ChannelType.Single)
                                               .Select(f => f.Descriptor)
                                               .GroupBy(d => d.Family)
                                               .ToDictionary(e => e.Key, e => e.ToList());

            // Same copy into a sorted list as for channel A. The list is empty when no factory
            // passes all three filters.
            var sortedForViewModel = new SortedList<ISortedElementDescriptor, IEnumerable<ProcessingBlockDescriptor>>();
            processingsList.ForEach(p => sortedForViewModel.Add(p.Key, p.Value));

            return sortedForViewModel;
        }
    }
}
