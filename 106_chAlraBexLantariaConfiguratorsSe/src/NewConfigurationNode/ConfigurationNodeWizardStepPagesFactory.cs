namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.NewConfigurationNode;

using System.Collections.Generic;

using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;

/// <summary>
/// Base class for configuration node wizard step pages factory.
/// </summary>
public abstract class ConfigurationNodeWizardStepPagesFactory : ConfigurationNodeFactory, IWizardStepPagesFactory<ConfigurationNodeInformation>
{
	/// <summary>
	/// Gets the wizard step pages.
	/// </summary>
	/// <returns>The wizard step pages.</returns>
	public abstract IEnumerable<WizardPageDescriptor<ConfigurationNodeInformation>> GetWizardStepPages();

	/// <summary>
	/// Gets the priority of the wizard step pages access.
	/// </summary>
	public int Priority { get; } = 1;

	/// <summary>
	/// Initializes a new instance of the <see cref="ConfigurationNodeWizardStepPagesFactory" /> class.
	/// </summary>
	/// <param name="descriptor">The descriptor.</param>
	protected ConfigurationNodeWizardStepPagesFactory(ConfigurationNodeTypeDescriptor descriptor)
		: base(descriptor)
	{
	}

	/// <summary>
	/// Determines whether this instance is applicable for the specified wizard session.
	/// </summary>
	/// <param name="wizardSession">The wizard session.</param>
	/// <returns>True if applicable, false otherwise.</returns>
	public bool IsApplicable(IWizardSession<ConfigurationNodeInformation> wizardSession)
	{
		// Matches on the node type already chosen in the session, so each subclass adds its pages
		// only for its own descriptor's type. The null-forgiving operator skips any check: if the
		// session has no type yet, calling Equals on null throws instead of returning false.
		return wizardSession.ModelToFill.ConfigurationNodeType!.Equals(Descriptor.ConfigurationNodeType);
	}

	/// <summary>
	/// Setups the wizard session.
	/// </summary>
	/// <param name="wizardSession">The wizard session.</param>
	public void SetupWizardSession(IWizardSession<ConfigurationNodeInformation> wizardSession)
	{
	}
}
