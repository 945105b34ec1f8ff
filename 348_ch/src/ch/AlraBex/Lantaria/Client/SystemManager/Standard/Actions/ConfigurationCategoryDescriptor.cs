/*
 * Provides a shared category descriptor for configuration actions, created lazily through
 * Instance. The base class receives a string fetched from EmbeddedStrings by a fixed number, while
 * Text and Icon return resource entries.
 */
using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions {
    using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

    /// <summary>
    /// Category descriptor for configuration items.
    /// </summary>
    public class ConfigurationCategoryDescriptor : BaseCategoryDescriptor {

        /// <summary>
        /// Stays null until Instance is first read, and later reads return the object stored here.
        /// </summary>
        private static ConfigurationCategoryDescriptor m_instance;

        /// <summary>
        /// Initializes a new instance of the ConfigurationCategoryDescriptor class.
        /// </summary>
        private ConfigurationCategoryDescriptor ()
            : base(EmbeddedStrings.Get(12219))
        {
        }

        /// <inheritdoc />
        public override string Text {
            get {
                return Resources.ActionCategoryConfiguration;
            }
        }

        /// <inheritdoc />
        public override Image Icon {
            get {
                // Uses the general standard category icon, not an icon specific to configuration.
                return Resources.StandardCategoryIcon;
            }
        }

        /// <summary>
        /// Gets the configuration category descriptor instance.
        /// </summary>
        public static ConfigurationCategoryDescriptor Instance {
            get {
                // The constructor is private, so outside code can get a
                // ConfigurationCategoryDescriptor only through this getter, which creates it on
                // first use.
                if (m_instance == null) {
                    m_instance = new ConfigurationCategoryDescriptor();
                }
                return m_instance;
            }
        }
    }
}
