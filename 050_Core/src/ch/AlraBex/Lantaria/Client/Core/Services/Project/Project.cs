using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Core.Services.Project
{
    /// <summary>
    /// Provides the services required by rich clients (configurators...) to manage configurations.
    /// Is comparable to documents concept of MFC / WinForms.
    /// </summary>
    public abstract class Project
        : Bindable, IProject
    {
        #region Properties
        /// <summary>
        /// Get or set selected node.
        /// </summary>
        public IConfigurationNode SelectedNode
        {
            get { return this.GetValue<IConfigurationNode>(nameof(SelectedNode)); }
            set { this.SetValue(value, nameof(SelectedNode)); }
        }

        /// <summary>
        /// Gets/Sets the <see cref="LantariaConfiguration"/> held by the project.
        /// </summary>
        public LantariaConfiguration Configuration
        {
            get { return this.GetValue<LantariaConfiguration>(nameof(Configuration)); }
            set
            {
                this.SetValue(value, nameof(Configuration));
                // Runs after the new value is stored and after the tracking hooks, so overrides
                // see the new configuration with tracking already re-enabled.
                this.HandleNewConfiguration();
            }
        }

        /// <summary>
        /// Only subclasses may assign the source; Close resets it to null.
        /// </summary>
        public IProjectConfigurationSource ConfigurationSource
        {
            get => GetValue<IProjectConfigurationSource>(nameof(ConfigurationSource));
            protected set => SetValue(value, nameof(ConfigurationSource));
        }
        #endregion

        #region Methods
        /// <summary>
        /// Closes the project.
        /// </summary>
        public void Close()
        {
            // Cleared before the source is closed so the configuration is detached and the
            // configuration hook runs while the source is still assigned.
            this.Configuration = null;
            this.ConfigurationSource?.Close();
            this.ConfigurationSource = null;
        }

        public bool CanSave()
        {
            // A project with no source counts as saveable; otherwise the source decides.
            return this.ConfigurationSource == null || this.ConfigurationSource.CanSave();
        }
        #endregion

        /// <summary>
        /// Performs subclass-specific tasks as the current value of the specified property falls.
        /// </summary>        
        protected override void HandleBeforeNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleBeforeNewValueSet(propertyName, previousValue, newValue);

            // Pause tracking while new configuration is being set
            if (propertyName == nameof(Configuration))
            {
                // At this point Configuration still returns the outgoing value, so tracking is
                // paused on the old configuration before it is replaced.
                this.Configuration?.DisableTracking();
            }
        }

        /// <summary>
        /// Performs subclass-specific tasks when a new configuration is set.
        /// </summary>        
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(Configuration))
            {
                // Now Configuration returns the incoming value; setting null skips this, so a
                // closed project tracks nothing.
                this.Configuration?.EnableTracking();
            }
        }

        /// <summary>
        /// Performs subclass-specific tasks when a new configuration is set.
        /// </summary>        
        protected virtual void HandleNewConfiguration()
        {
        }
    }
}
