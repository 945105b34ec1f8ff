/*
 * Builds the step tree of a wizard that creates a new channel and links it to a machine point
 * location, filling one XmxNewChannelInformation model as the user moves through it. The root step
 * asks for the channel type and replaces the model's ChannelProperties with a fresh object from
 * the properties factory. Its three child steps each hold a condition on that type and each offers
 * a processing choice. The Single branch then shows a signal-input page, the Dual and Quad
 * branches hand off to dynamic pages built by their factory managers, and all three end on the
 * same machine location step. Two helper methods let the channel type step and the location step
 * return true without any user input when the model leaves only one option or, for location, no
 * component to connect.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelSignalInput;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelSelection.NextPagesFactory;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using ch.AlraBex.Lantaria.Wpf.Wizard.Shared;
using ch.AlraBex.Lantaria.Wpf.Wizard.Shared.OneChoice;
using ch.AlraBex.Lantaria.Wpf.Wizard.Shared.CategorizedSelection;
using ChannelPropertiesFactory = ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelPropertiesFactory;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel;

/// <summary>
/// Every descriptor here is an expression-bodied property, so each read builds new descriptor
/// objects. Reading WizardDescriptor therefore constructs the whole tree again, and the machine
/// location step is created once for each of the three branches rather than shared.
/// </summary>
public static class XmxChannelCreationAndConnectionWizardDescriptors
{
    /// <summary>
    /// Window size handed to WizardOption: 1150 wide by 700 high.
    /// </summary>
    private const int WINDOW_HEIGHT = 700;
    private const int WINDOW_WIDTH = 1150;

    #region Wrapper

    /// <summary>
    /// Entry point of the tree: the channel type step becomes the first step, with the title and
    /// window size as options. A new instance comes back on every read, so two wizards never hold
    /// the same descriptor objects.
    /// </summary>
    public static WizardDescriptor<XmxNewChannelInformation> WizardDescriptor => new
        (
         ChannelTypeDescriptor,
         new WizardOption
         {
             Title = Localization.Clients.Configurators.Wizard.NewProcessing.Wizard_Title,
             WindowHeight = WINDOW_HEIGHT,
             WindowWidth = WINDOW_WIDTH
         }
        );

    #endregion

    #region Signal Input Selection Descriptors

    /// <summary>
    /// Processing choice for single channels, followed only by the signal-input step. The condition
    /// is true only when ChannelProperties exists and its ChannelType is Single. The Dual and Quad
    /// siblings test for their own type, and a model has one ChannelType, so at most one of the
    /// three conditions holds at a time.
    /// </summary>
    private static WizardStepDescriptor<XmxNewChannelInformation> SingleChannelSelectionDescriptor =>
        new StaticPageWizardStepDescriptor<XmxNewChannelInformation>([ChannelSignalInputDescriptor],
                                                                     new(
                                                                         (
                                                                             model,
                                                                             viewModel) =>
                                                                         {
                                                                             // The view model is built when the page is created.
                                                                             // GetAvailableProcessing is read from the model at
                                                                             // that moment, after the channel type step has
                                                                             // already set ChannelProperties.
                                                                             return new
                                                                                 CategorizedSelectionViewModel<
                                                                                     XmxNewChannelInformation,
                                                                                     ProcessingBlockDescriptor>(
                                                                                     viewModel,
                                                                                     Localization.Clients.Configurators.Wizard.NewProcessing.SensorFamily,
                                                                                     model.GetAvailableProcessing(),
                                                                                     (
                                                                                         v) =>
                                                                                     {
                                                                                         // Stores the picked processing block on the current
                                                                                         // channel properties. These are the properties
                                                                                         // created by the channel type step or its bypass,
                                                                                         // not a copy.
                                                                                         model.ChannelProperties
                                                                                             .SelectedProcessing =
                                                                                             v;
                                                                                         // Runs after every assignment, including when the
                                                                                         // same block is picked again, so sensor-chain
                                                                                         // parameters are reset each time a choice is made.
                                                                                         model.ChannelProperties
                                                                                             .ResetSensorChainParameters();
                                                                                     }) { Title = Localization.Clients.Configurators.Wizard.NewProcessing.ProcessingChoice_Title };
                                                                         }),
                                                                     s
                                                                         => s.ModelToFill.ChannelProperties is not null &&
                                                                            s.ModelToFill.ChannelProperties
                                                                             .ChannelType == global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor.ChannelType.Single);

    /// <summary>
    /// Same processing page and callback as the single branch, but guarded by ChannelType.Dual. It
    /// continues to a dynamic processing step instead of the signal-input page.
    /// </summary>
    private static WizardStepDescriptor<XmxNewChannelInformation> DualChannelSelectionDescriptor =>
        new StaticPageWizardStepDescriptor<XmxNewChannelInformation>([DualChannelProcessingDescriptor],
                                                                     new(
                                                                         (
                                                                             model,
                                                                             viewModel) =>
                                                                         {
                                                                             return new
                                                                                 CategorizedSelectionViewModel<
                                                                                     XmxNewChannelInformation,
                                                                                     ProcessingBlockDescriptor>(
                                                                                     viewModel,
                                                                                     Localization.Clients.Configurators.Wizard.NewProcessing.SensorFamily,
                                                                                     model.GetAvailableProcessing(),
                                                                                     (
                                                                                         v) =>
                                                                                     {
                                                                                         model.ChannelProperties
                                                                                             .SelectedProcessing =
                                                                                             v;
                                                                                         model.ChannelProperties
                                                                                             .ResetSensorChainParameters();
                                                                                     }) { Title = Localization.Clients.Configurators.Wizard.NewProcessing.ProcessingChoice_Title };
                                                                         }),
                                                                     s
                                                                         => s.ModelToFill.ChannelProperties is not null &&
                                                                            s.ModelToFill.ChannelProperties
                                                                             .ChannelType == global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor.ChannelType.Dual);

    /// <summary>
    /// Quad variant of the same page and callback, guarded by ChannelType.Quad and followed by the
    /// quad dynamic processing step.
    /// </summary>
    private static WizardStepDescriptor<XmxNewChannelInformation> QuadChannelSelectionDescriptor =>
        new StaticPageWizardStepDescriptor<XmxNewChannelInformation>([QuadChannelProcessingDescriptor],
                                                                     new
                                                                     (
                                                                         (m,
                                                                          wvm) => new
                                                                              CategorizedSelectionViewModel<
                                                                                  XmxNewChannelInformation,
                                                                                  ProcessingBlockDescriptor>(wvm,
                                                                                                               Localization.Clients.Configurators.Wizard.NewProcessing.SensorFamily,
                                                                                                               m.GetAvailableProcessing(),
                                                                                                               v =>
                                                                                                               {
                                                                                                                   // Same assignment-then-reset order as the single and
                                                                                                                   // dual branches, so all three processing pages leave
                                                                                                                   // the properties in the same state.
                                                                                                                   m.ChannelProperties.SelectedProcessing =
                                                                                                                       v;
                                                                                                                   m.ChannelProperties.ResetSensorChainParameters();
                                                                                                               })
                                                                         {
                                                                             Title = Localization.Clients.Configurators.Wizard.NewProcessing.ProcessingChoice_Title
                                                                         }),
                                                                     s
                                                                         => s.ModelToFill.ChannelProperties is not null &&
                                                                            s.ModelToFill.ChannelProperties
                                                                             .ChannelType == global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor.ChannelType.Quad);


    /// <summary>
    ///     Choice of type of channel
    /// </summary>
    private static WizardStepDescriptor<XmxNewChannelInformation> ChannelTypeDescriptor =>
        new StaticPageWizardStepDescriptor<XmxNewChannelInformation>(
                                                                     [
                                                                         SingleChannelSelectionDescriptor,
                                                                         DualChannelSelectionDescriptor,
                                                                         QuadChannelSelectionDescriptor
                                                                     ],
                                                                     new
                                                                     (
                                                                         (m,
                                                                          wvm) => new
                                                                             WizardChoiceViewModel
                                                                             <
                                                                                 XmxNewChannelInformation,
                                                                                 global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor.ChannelType
                                                                             >(
                                                                              wvm,
                                                                              m.GetAvailableChannelTypes()
                                                                               .Select(c => new
                                                                                           WizardOneChoice
                                                                                           <global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor.ChannelType
                                                                                           >(
                                                                                            c.ToLocalizedString(),
                                                                                            c
                                                                                               .GetImage(),
                                                                                            c,
                                                                                            1)),
                                                                              type => m.ChannelProperties =
                                                                                  ChannelPropertiesFactory
                                                                                     .ChannelPropertiesFactoryManager
                                                                                     .CreateChannelProperties(type)) { Title = Localization.Clients.Configurators.Wizard.NewProcessing.ProcessingBlockType_Title }),
                                                                     null,
                                                                     TryByPassChannelTypeSelection);

    #endregion

    #region Signal Input Choice Descriptor

    /// <summary>
    /// Signal-input page shown only in the single-channel branch. It leads to the machine location
    /// step and passes no condition or bypass.
    /// </summary>
    private static WizardStepDescriptor<XmxNewChannelInformation> ChannelSignalInputDescriptor =>
        new StaticPageWizardStepDescriptor<XmxNewChannelInformation>([MachineLocationChoiceDescriptor],
                                                                     new(
                                                                         (c,
                                                                          wvm) =>
                                                                         {
                                                                             // The view model gets a lambda rather than the
                                                                             // properties themselves, so the cast to
                                                                             // SingleChannelProperties runs whenever the view
                                                                             // model calls it. A direct cast throws
                                                                             // InvalidCastException for any other properties
                                                                             // type. This page is listed only under the step
                                                                             // whose condition requires ChannelType.Single.
                                                                             return
                                                                                 new ChannelSignalInputViewModel
                                                                                     <XmxNewChannelInformation>(wvm,
                                                                                                                model 
                                                                                                                    => (
                                                                                                                    SingleChannelProperties
                                                                                                                )
                                                                                                                model
                                                                                                                    .ChannelProperties);
                                                                         }));

    #endregion

    #region Processing Selection Descriptors

    /// <summary>
    /// Dual-channel processing pages are produced at run time by the dual factory manager's shared
    /// instance, not by a fixed view model. When they finish, the flow continues to the machine
    /// location step.
    /// </summary>
    private static WizardStepDescriptor<XmxNewChannelInformation> DualChannelProcessingDescriptor =>
        new DynamicPageWizardStepDescriptor<XmxNewChannelInformation>
            ([MachineLocationChoiceDescriptor],
             XmxDualChannelProcessingWizardPagesFactoryManager.Instance);

    /// <summary>
    /// Quad counterpart of the dual step: pages come from the quad factory manager's instance,
    /// followed by the same machine location step.
    /// </summary>
    private static WizardStepDescriptor<XmxNewChannelInformation> QuadChannelProcessingDescriptor =>
        new DynamicPageWizardStepDescriptor<XmxNewChannelInformation>
            ([MachineLocationChoiceDescriptor],
             XmxQuadChannelProcessingWizardPagesFactoryManager.Instance);

    #endregion

    #region Machine Component Location Selection Descriptor

    /// <summary>
    /// Last step of every branch, since it lists no next steps. Choices come from
    /// GetPossibleMachineComponentPointLocation; a null result becomes an empty array through the
    /// null-conditional and coalescing operators, so the page then shows no choices instead of
    /// failing. Each choice shows the location's Name and Image. Picking one stores it in
    /// SelectedMachinePointLocation.
    /// </summary>
    private static StaticPageWizardStepDescriptor<XmxNewChannelInformation> MachineLocationChoiceDescriptor =>
        new StaticPageWizardStepDescriptor<XmxNewChannelInformation>
            (null, new(
                       (m,
                        wvm) => new WizardChoiceViewModel
                            <XmxNewChannelInformation,
                                MachineComponentPointLocationDescriptor
                            >(
                              wvm,
                              m.GetPossibleMachineComponentPointLocation()
                               ?.Select(e => new
                                            WizardOneChoice
                                            <MachineComponentPointLocationDescriptor
                                            >(
                                             e
                                                .Name,
                                             e
                                                .Image,
                                             e,
                                             1)) ??
                              Array.Empty<WizardOneChoice<MachineComponentPointLocationDescriptor>>(),
                              locationDescriptor => m.SelectedMachinePointLocation =
                                  locationDescriptor) { Title = Localization.Clients.Configurators.Connect.SelectLocation }),
             null, TryByPassMachineComponentLocation);

    #endregion

    #region Private Static Methods

    /// <summary>
    /// Bypass for the channel type step. It applies the only available type the same way the page's
    /// choice callback would, and reports whether it did.
    /// </summary>
    private static bool TryByPassChannelTypeSelection(IWizardSession<XmxNewChannelInformation> session)
    {
        // The result is enumerated twice below, once by Count and once by Single.
        var channelTypes = session.ModelToFill.GetAvailableChannelTypes();
        // Exactly one type is the only case handled here. Zero or several types fall through to
        // false, leaving ChannelProperties untouched.
        if (channelTypes.Count() == 1)
        {
            // Uses the same factory call as the choice callback, so a bypassed selection ends with
            // the same kind of properties object a user click would give. Example: if only Single
            // is available, the model gets single-channel properties and the Single branch's
            // condition becomes true.
            session.ModelToFill.ChannelProperties =
                ChannelPropertiesFactory.ChannelPropertiesFactoryManager
                                        .CreateChannelProperties(channelTypes.Single());

            // True means the properties are set and the step needs no input from the user.
            return true;
        }
        // With zero or several types, the model is unchanged and the choice is left to the page.
        return false;
    }

    /// <summary>
    /// Bypass for the location step. It returns true either when there is nothing to connect to or
    /// when only one location is possible.
    /// </summary>
    private static bool TryByPassMachineComponentLocation(IWizardSession<XmxNewChannelInformation> session)
    {
        // With no machine component to connect, the method returns true without touching
        // SelectedMachinePointLocation. Whatever value the model already held stays in place.
        if (session.ModelToFill.MachineComponentToConnect is null)
        {
            // Early exit: the location list is not read at all in this case.
            return true;
        }
        // Unlike the page, this path has no null fallback on the returned sequence. The result is
        // enumerated up to twice, by Count and then by Single.
        var availableLocation = session.ModelToFill.GetPossibleMachineComponentPointLocation();
        // Example: a component that offers exactly one point location gets it assigned here. Two
        // or more locations, or none, leave the selection to the page.
        if (availableLocation.Count() == 1)
        {
            // Same assignment the page's choice callback makes, so the model ends up as if the
            // user had picked the single option.
            session.ModelToFill.SelectedMachinePointLocation = availableLocation.Single();
            return true;
        }
        // Several possible locations, or none, leave SelectedMachinePointLocation unchanged and
        // return false.
        return false;
    }

    #endregion
}
