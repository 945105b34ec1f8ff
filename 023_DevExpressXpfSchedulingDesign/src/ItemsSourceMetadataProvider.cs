/*
 * Tells the data-binding designers which properties of a scheduler control a data source uses: the
 * property that takes the items source, the property that holds its field mappings, and a fixed
 * data member name, along with the custom binding properties offered for it. The four subclasses
 * differ only in the pair of property names they pass: appointments, labels, statuses or
 * resources. The commands reach the owner item's mappings through GetItemsSourceMappingProperty,
 * and the wizard receives the provider itself.
 */
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.Utils.Design.DataAccess;
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design.Model;
using System.Collections.Generic;
using DevExpress.DataAccess.UI.Wizard;
using DevExpress.DataAccess.Web;
using Microsoft.Windows.Design.PropertyEditing;
using DevExpress.Data.Design;
using System.Windows;
using DevExpress.DataAccess.UI.Designers;
using Microsoft.Windows.Design.Interaction;
using DevExpress.DataAccess.UI.Native;
using DevExpress.DataAccess.UI.Editors;
using DevExpress.DataAccess.Native.Native.Web;
using DevExpress.DataAccess.Native;
using DevExpress.DataAccess.Native.Editors;
using DevExpress.DataAccess.UI;
using DevExpress.DataAccess.ConnectionParameters;

namespace DevExpress.Xpf.Scheduling.Design {
    abstract class ItemsSourceMetadataProvider : IBindingPropertiesProvider, ICustomBindingPropertiesProvider {
        readonly string dataSourceProperty;
        readonly string dataMappingProperty;
        readonly string dataMemberProperty;
        /// <summary>
        /// Stored as passed in; the public property and the interface method both return this same
        /// list.
        /// </summary>
        readonly IList<ICustomBindingProperty> customBindingProperties;

        protected ItemsSourceMetadataProvider(string dataSourceProperty, string dataMappingProperty, IList<ICustomBindingProperty> customBindingProperties) {
            // Empty names are rejected here, so the property lookups below use a non-empty name.
            Guard.ArgumentIsNotNullOrEmpty(dataSourceProperty, "dataSourceProperty");
            Guard.ArgumentIsNotNullOrEmpty(dataMappingProperty, "dataMappingProperty");
            Guard.ArgumentNotNull(customBindingProperties, "customBindingProperties");

            this.dataSourceProperty = dataSourceProperty;
            this.dataMappingProperty = dataMappingProperty;
            // The data member name is "DataSource" for every subclass, the same value as
            // DataMemberProperty on the mappings context.
            this.dataMemberProperty = "DataSource";
            this.customBindingProperties = customBindingProperties;
        }

        public string DataSourceProperty { get { return dataSourceProperty; } }
        public string DataMappingProperty { get { return dataMappingProperty; } }
        public string DataMemberProperty { get { return dataMemberProperty; } }

        public IList<ICustomBindingProperty> CustomBindingProperties { get { return customBindingProperties; } }

        /// <summary>
        /// The explicit implementation returns the list as an enumerable to callers that hold the
        /// provider as ICustomBindingPropertiesProvider.
        /// </summary>
        IEnumerable<ICustomBindingProperty> ICustomBindingPropertiesProvider.GetCustomBindingProperties() {
            return customBindingProperties;
        }

        public ModelProperty GetItemsSourceProperty(ModelItem ownerDataSourceItem) {
            return ownerDataSourceItem.Properties[dataSourceProperty];
        }
        /// <summary>
        /// ItemsSourceMappingActionCommand and ItemsSourceWizardActionCommand check this result for
        /// null and skip their edits in that case.
        /// </summary>
        public ModelProperty GetItemsSourceMappingProperty(ModelItem ownerDataSourceItem) {
            return ownerDataSourceItem.Properties[dataMappingProperty];
        }
    }
    /// <summary>
    /// Each subclass fixes one source and mappings name pair and takes its custom binding
    /// properties from the matching mappings context's builder.
    /// </summary>
    class AppointmentLabelsSourceMetadataProvider : ItemsSourceMetadataProvider {
        public AppointmentLabelsSourceMetadataProvider(IList<ICustomBindingProperty> properties)
            : base("AppointmentLabelsSource", "AppointmentLabelMappings", properties) { }
    }
    class AppointmentsSourceMetadataProvider : ItemsSourceMetadataProvider {
        public AppointmentsSourceMetadataProvider(IList<ICustomBindingProperty> properties)
            : base("AppointmentsSource", "AppointmentMappings", properties) { }
    }
    class AppointmentStatusesSourceMetadataProvider : ItemsSourceMetadataProvider {
        public AppointmentStatusesSourceMetadataProvider(IList<ICustomBindingProperty> properties)
            : base("AppointmentStatusesSource", "AppointmentStatusMappings", properties) { }
    }
    class ResourcesSourceMetadataProvider : ItemsSourceMetadataProvider {
        public ResourcesSourceMetadataProvider(IList<ICustomBindingProperty> properties)
            : base("ResourcesSource", "ResourceMappings", properties) { }
    }
}
