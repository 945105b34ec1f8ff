/*
 * Defines the single-page wizard that lets the user pick a machinery component from a categorized
 * tree. The public WizardDescriptor wraps the private selection step with a fixed window size and
 * a localized title. The page gets a NewMachineComponentInformation model, shows its Categories in
 * a tree view model, and writes the picked item back into the model's SelectedComponent.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using ch.AlraBex.Lantaria.Wpf.Wizard.Shared.TreeCategorizedSelection;
using ch.AlraBex.Lantaria.Model;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.Machinery.ComponentWizard
{
    /// <summary>
    /// Represents a wizard descriptor for a machinery component
    /// </summary>
    public static class MachineTrainComponentSelectionWizardDescriptor
    {
        /// <summary>
        /// Fixed window size in pixels (1150 wide by 844 high), handed to the WizardOption below.
        /// </summary>
        private const int WINDOW_HEIGHT = 844;
        private const int WINDOW_WIDTH = 1150;

        /// <summary>
        /// Creates wizard descriptor.
        /// </summary>
        /// <value>
        /// Wizard descriptor.
        /// </value>
        public static WizardDescriptor<NewMachineComponentInformation> WizardDescriptor
        {
            get
            {
                // Each read of the property builds a new descriptor and a new step, so callers do
                // not share wizard state.
                return new WizardDescriptor<NewMachineComponentInformation>(MachineTrainComponentSelectionDescriptor, new WizardOption()
                    {
                        Title = ch.AlraBex.Lantaria.Localization.Clients.Configurators.Machinery.MachineryComponents,
                        WindowHeight = WINDOW_HEIGHT,
                        WindowWidth = WINDOW_WIDTH
                    });
            }
        }

        private static WizardStepDescriptor<NewMachineComponentInformation> MachineTrainComponentSelectionDescriptor
        {
            get
            {
                // Null is passed where NewConfigurationNodeWizardDescriptors passes its array of
                // further step descriptors.
                return
                    new StaticPageWizardStepDescriptor<NewMachineComponentInformation>(null,
                        new WizardPageDescriptor<NewMachineComponentInformation>((model, viewModel) =>
                        {
                            // The third argument is a callback that stores the chosen descriptor
                            // in model.SelectedComponent, which is how the selection leaves the
                            // page.
                            return new TreeCategorizedSelectionViewModel<NewMachineComponentInformation>(viewModel, model.Categories, v => model.SelectedComponent = v)
                            {
                                Title = ch.AlraBex.Lantaria.Localization.Clients.Configurators.Machinery.MachineryComponents,
                            }; ;
                        }));
            }
        }
    }

    /// <summary>
    /// Carries data into and out of the wizard: Categories is fixed at construction,
    /// SelectedComponent is filled in by the selection page.
    /// </summary>
    public class NewMachineComponentInformation
    {
        /// <summary>
        /// Gets the categories.
        /// </summary>
        /// <value>
        /// The categories.
        /// </value>
        public IEnumerable<IBrowsableCategoryDescriptor> Categories { get; }

        /// <summary>
        /// Gets or sets the selected component.
        /// </summary>
        /// <value>
        /// The selected component.
        /// </value>
        public IElementDescriptor SelectedComponent { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NewMachineComponentInformation"/> class.
        /// </summary>
        /// <param name="categories">The categories.</param>
        public NewMachineComponentInformation(IEnumerable<IBrowsableCategoryDescriptor> categories)
        {
            Categories = categories;
        }
    }
}
