using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
    /// <summary>
    /// Domain-specific settings of a data entity; rectifier and physical quantity can be changed,
    /// while the domain and integration count are read-only.
    /// </summary>
    public interface IDomainParameters : IDefinedObject, IConfigurationNodeChild
    {
        Rectifier Rectifier { get; set; }
        PhysicalQuantity PhysicalQuantity { get; set; }
        int IntegrationCount { get; }
        DataEntityDomain DataEntityDomain { get; }
        /// <summary>
        /// Gets the default min full display value.
        /// </summary>
        /// <returns>null if not supported by sw version or not applicable</returns>
        PhysicalValue GetDefaultMinFullDisplayValue(ScalarComponentDimension scalarComponentDimension);
        /// <summary>
        /// Gets the default max full display value.
        /// </summary>
        /// <returns>null if not supported by sw version or not applicable</returns>
        PhysicalValue GetDefaultMaxFullDisplayValue(ScalarComponentDimension scalarComponentDimension);
    }
}
