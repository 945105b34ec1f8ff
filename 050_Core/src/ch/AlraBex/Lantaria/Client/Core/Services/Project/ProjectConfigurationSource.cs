/*
 * Abstract base that fixes the members shared by every configuration source: a display name,
 * saving, a save-capability query and closing. Each subclass shown declares its own Open with its
 * own out parameters.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Core.Services.Project
{
    /// <summary>
    /// Base class for <see cref="IProjectConfigurationSource"/> implementations.
    /// </summary>
    public abstract class ProjectConfigurationSource
        : IProjectConfigurationSource
    {
        #region Properties
        /// <summary>
        /// Subclasses return either the file name or the data interface's name.
        /// </summary>
        public abstract string Name { get; }
        #endregion

        #region Methods
        /// <inheritdoc />
        public abstract void Save(IConfigurationRootNode configuration);

        /// <inheritdoc />
        public abstract bool CanSave();

        /// <inheritdoc />
        public abstract void Close();
        #endregion
    }
}
