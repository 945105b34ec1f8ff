using ch.AlraBex.Services;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Core.Services.Project
{
    /// <summary>
    /// Provides the services required by rich clients (configurators...) to manage configurations.
    /// </summary>
    public interface IProject : IBindable
    {
        /// <summary>
        /// Gets or sets the document currently used if any.
        /// </summary>
        LantariaConfiguration Configuration { get; set; }

        /// <summary>
        /// Get or set selected node.
        /// </summary>
        IConfigurationNode SelectedNode { get; set; }

        /// <summary>
        /// Null when no source has been opened or after Close.
        /// </summary>
        IProjectConfigurationSource ConfigurationSource { get; }

        /// <summary>
        /// Closes the  project.
        /// </summary>
        void Close();

        /// <summary>
        /// True when there is no source, so a new project can be saved.
        /// </summary>
        bool CanSave();
    }
}
