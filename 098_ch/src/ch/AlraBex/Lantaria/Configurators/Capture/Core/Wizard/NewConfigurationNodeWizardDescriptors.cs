/*
 * Builds a wizard for creating a configuration node. Its first page offers one choice per allowed
 * node type, ordered by factory display priority. Choosing a type calls the model's
 * CreateProperties and leads into a dynamic step driven by a NewConfigurationNodeFactoryManager.
 * When only one type is allowed, the choice page can be bypassed and that type is applied
 * directly. The dynamic step is held in a static field shared by every call.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Wpf.Wizard.Shared;
using ch.AlraBex.Lantaria.Wpf.Wizard.Shared.OneChoice;
using ch.AlraBex.Lantaria.Wpf.Services;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Wizard
{
    public static class NewConfigurationNodeWizardDescriptors
    {
        #region Members

        /// <summary>
        /// Static cache of the dynamic second step, shared across all wizards this class creates.
        /// </summary>
        private static WizardStepDescriptor<ConfigurationNodeInformation> _newConfigurationNodeTypeDescriptor;

        private static WizardStepDescriptor<ConfigurationNodeInformation> NewConfigurationNodeTypeDescriptor
        {
            get
            {
                return _newConfigurationNodeTypeDescriptor;
            }
            set
            {
                _newConfigurationNodeTypeDescriptor = value;
            }
        }

        #endregion Members

        #region Public methods

        public static WizardDescriptor<ConfigurationNodeInformation> CreateWizardDescriptor(IConfigurationNodeFactoryService configurationNodeFactoryService, ConfigurationNodeType[] configurationNodeTypes, string wizardTitle, int windowWidth, int windowHeight)
        {
            // The dynamic step is created on the first call only, so it keeps the factory service
            // given then; later calls reuse it whatever service they pass.
            if (NewConfigurationNodeTypeDescriptor == null)
            {
                NewConfigurationNodeTypeDescriptor = new DynamicPageWizardStepDescriptor<ConfigurationNodeInformation>(null,
                        new NewConfigurationNodeFactoryManager(configurationNodeFactoryService),
                        null,
                        null);
            } // if

            return new WizardDescriptor<ConfigurationNodeInformation>(
				    new StaticPageWizardStepDescriptor<ConfigurationNodeInformation>(new WizardStepDescriptor<ConfigurationNodeInformation>[]
					    {
						    NewConfigurationNodeTypeDescriptor
					    },
					    new WizardPageDescriptor<ConfigurationNodeInformation>((model, viewModel) =>
					    {
						    // Each descriptor returned for the allowed types becomes one choice
						    // with its name, image, type and display priority;
						    // model.CreateProperties is passed as the handler for the chosen type.
						    WizardChoiceViewModel<ConfigurationNodeInformation, ConfigurationNodeType> choiceViewModel = new WizardChoiceViewModel<ConfigurationNodeInformation, ConfigurationNodeType>(viewModel,
																					    model.GetDescriptors(configurationNodeTypes).Select(c => new WizardOneChoice<ConfigurationNodeType>(c.Name, c.Image, c.ConfigurationNodeType, GetFactoryDisplayPriority(configurationNodeFactoryService, c.ConfigurationNodeType))),
																					    model.CreateProperties);
                        choiceViewModel.Title = wizardTitle;
						    return choiceViewModel;
						    }),
							null,
							i => NewConfigurationNodeWizardDescriptors.TryByPassConfigurationNodeTypeSelection(configurationNodeTypes, i)), new WizardOption()
							{
                                Title = wizardTitle, WindowWidth = windowWidth, WindowHeight = windowHeight
							});
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// With exactly one allowed type, its properties are created at once and true is returned;
        /// for example an array holding only one type yields CreateProperties of that type. An
        /// empty array or two or more types return false, and the length check keeps Single from
        /// throwing.
        /// </summary>
        private static bool TryByPassConfigurationNodeTypeSelection(ConfigurationNodeType[] configurationNodeTypes, IWizardSession<ConfigurationNodeInformation> i)
        {
            if (configurationNodeTypes.Length == 1)
            {
                i.ModelToFill.CreateProperties(configurationNodeTypes.Single());
                return true;
            }
            else
            {
                return false;
            } // end else
        } // TryByPassConfigurationNodeTypeSelection()

        /// <summary>
        /// Looks up the factory for a type to rank it; types without a factory get priority 1.
        /// </summary>
        private static Int32 GetFactoryDisplayPriority(IConfigurationNodeFactoryService configurationNodeFactoryService, ConfigurationNodeType configurationNodeType)
        {
            // The boolean result is ignored; only whether factory came back null decides the
            // outcome.
            configurationNodeFactoryService.TryGetFactory(configurationNodeType, out IConfigurationNodeFactory factory);

            if (factory is null)
            {
                return 1;
            } // if

            return factory.DisplayPriority;
        } // GetFactoryDisplatPriority()

        #endregion Private methods
    }
}
