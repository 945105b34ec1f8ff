/*
 * Provides a shared category descriptor for diagnostics actions, created lazily through Instance.
 * Its base class receives a string fetched from EmbeddedStrings by a fixed number, while the label
 * and icon come from the project's resources.
 */
using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
    using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

    /// <summary>
    /// Category descriptor for diagnostics items.
    /// </summary>
    public class DiagnosticsCategoryDescriptor : BaseCategoryDescriptor
    {

        /// <summary>
        /// Stays null until Instance is first read, and every later read returns this same stored
        /// object.
        /// </summary>
        private static DiagnosticsCategoryDescriptor m_instance;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticsCategoryDescriptor" /> class.
        /// </summary>
        private DiagnosticsCategoryDescriptor ()
            : base (EmbeddedStrings.Get(12120))
        {
        }

        /// <inheritdoc />
        public override string Text
        {
            get
            {
                return Resources.ActionCategoryDiagnostics;
            }
        }

        /// <inheritdoc />
        public override Image Icon
        {
            get
            {
                // Unlike the configuration category, which uses the general category icon, this
                // category has its own diagnostics icon.
                return Resources.DiagnosticsCategoryIcon;
            }
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static DiagnosticsCategoryDescriptor Instance
        {
            get
            {
                // The constructor is private, so this check is where the single shared descriptor
                // gets created on first access.
                if (m_instance == null)
                {
                    m_instance = new DiagnosticsCategoryDescriptor ();
                }
                return m_instance;
            }
        }
    }
}
