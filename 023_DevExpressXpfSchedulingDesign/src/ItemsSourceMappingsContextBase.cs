/*
 * Shared state and texts for the mappings wizard: the model of chosen mappings, the mappings
 * already on the target (null when there are none), page titles and error messages. Each concrete
 * context ties the base to one scheduler data source (appointments, labels, statuses or resources)
 * by building the matching metadata provider from its own custom binding properties builder.
 */
using DevExpress.DataAccess.Web;
using DevExpress.Xpf.Scheduling;
using DevExpress.Xpf.Theming;
using System.Windows;
using DevExpress.Xpf.Scheduling.Design;

namespace DevExpress.Xpf.Scheduling.Design {
    abstract class ItemsSourceMappingsContextBase {
        internal ItemsSourceMappingsModel Model { get; set; }
        /// <summary>
        /// Null means the target has no mappings yet; ItemsSourceMappingActionCommand then creates
        /// them instead of changing and clearing existing ones.
        /// </summary>
        internal ExistingMappingsCollection ExistingMappings { get; set; }

        internal bool HasExistingMappings { get { return ExistingMappings != null; } }

        string WizardsTitleCore { get { return "Appointment Mappings Configuration Wizard"; } }

        internal string StandartPageTitle { get { return "Standard Mappings"; } }
        internal string CustomPageTitle { get { return "Custom Mappings"; } }

        /// <summary>
        /// Example: "Custom Mappings" gives "Appointment Mappings Configuration Wizard (Custom
        /// Mappings)", and a null or empty title gives the bare wizard title.
        /// </summary>
        internal string GetWizardsPageTitle(string pageTitle) {
            if (string.IsNullOrEmpty(pageTitle))
                return WizardsTitleCore;
            return WizardsTitleCore + " (" + pageTitle + ")";
        }
        internal string DataMemberProperty { get { return "DataSource"; } }
        /// <summary>
        /// Flags are checked in a fixed order, so when both are set only the incorrect-name message
        /// is returned; when neither is set the result is empty.
        /// </summary>
        internal string GetMappingErrorDecription(MappingErrorType error) {
            if (HasErrorValue(error, MappingErrorType.IncorrectFieldName)) {
                return "Standard fields name is incorrect.";
            }
            if(HasErrorValue(error, MappingErrorType.EmptyRequaredField)) {
                return "Standard requared fields name is empty.";
            }
            return string.Empty;
        }
        internal abstract object CreateModelMappings();
        internal abstract ItemsSourceMetadataProvider CreateMetadataProvider();

        bool HasErrorValue(MappingErrorType error, MappingErrorType value) {
            // True only if every bit of value is present in error.
            return (error & value) == value;
        }
    }
    partial class AppointmentLabelMappingsContext : ItemsSourceMappingsContextBase {
        /// <summary>
        /// builder.Create() is called again on each CreateMetadataProvider call, and its result
        /// becomes the provider's custom binding properties.
        /// </summary>
        readonly ICustomBindingPropertiesBuilder builder = new AppointmentLabelCustomBindingPropertiesBuilder();
        internal override ItemsSourceMetadataProvider CreateMetadataProvider() {
            return new AppointmentLabelsSourceMetadataProvider(builder.Create());
        }
    }
    partial class AppointmentMappingsContext : ItemsSourceMappingsContextBase {
        readonly ICustomBindingPropertiesBuilder builder = new AppointmentCustomBindingPropertiesBuilder();

        internal override ItemsSourceMetadataProvider CreateMetadataProvider() {
            return new AppointmentsSourceMetadataProvider(builder.Create());
        }
    }
    partial class AppointmentStatusMappingsContext : ItemsSourceMappingsContextBase {
        readonly ICustomBindingPropertiesBuilder builder = new AppointmentStatusCustomBindingPropertiesBuilder();
        internal override ItemsSourceMetadataProvider CreateMetadataProvider() {
            return new AppointmentStatusesSourceMetadataProvider(builder.Create());
        }
    }
    partial class ResourceMappingsContext : ItemsSourceMappingsContextBase {
        readonly ICustomBindingPropertiesBuilder builder = new ResourceCustomBindingPropertiesBuilder();
        internal override ItemsSourceMetadataProvider CreateMetadataProvider() {
            return new ResourcesSourceMetadataProvider(builder.Create());
        }
    }
}
