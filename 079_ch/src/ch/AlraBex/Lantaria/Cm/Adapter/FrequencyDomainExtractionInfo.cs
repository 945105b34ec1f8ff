namespace ch.AlraBex.Lantaria.Cm.Adapter;

using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using Configuration.Cm;

/// <summary>
/// Provides information about a certain band type that is used to extract a band peak or
/// statistic frequency band peak from a spectrum data entity.
/// </summary>
public class FrequencyDomainExtractionInfo
{
    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>The name.</value>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the id.
    /// </summary>
    /// <value>The id.</value>
    public System.Guid Id { get; set; }

    /// <summary>
    /// Gets or sets the revision.
    /// </summary>
    /// <value>The revision.</value>
    public int Revision { get; set; }

    /// <summary>
    /// Gets or sets the start frequency.
    /// This range is defined by a fixed start and stop frequency.
    /// </summary>
    /// <value>The start.</value>
    public PhysicalValue StartFrequency { get; set; }

    /// <summary>
    /// Gets or sets the stop frequency.
    /// This range is defined by a fixed start and stop frequency.
    /// </summary>
    /// <value>The stop.</value>
    public PhysicalValue StopFrequency { get; set; }

    /// <summary>
    /// Gets or sets the aggregation strategy for this range.
    /// For a fixed range this is the rectifier strategy, which is used for the extraction of the band peak.
    /// </summary>
    /// <value>The rectifier.</value>
    public Rectifier Rectifier { get; set; }

    /// <summary>
    /// Gets or sets the entities needed to perform the extraction.
    /// </summary>
    /// <value>The entities.</value>
    public IEnumerable<EntityInfo> Entities { get; set; }

    /// <summary>
    /// A structure containing the id for a spectrum and the output data type of this spectrum, used for the band peak extraction process.
    /// </summary>
    public class EntityInfo
    {
        /// <summary>
        /// The data output types for data coming from a spectrum data entity
        /// </summary>
        public enum EntityOutputDataType
        {
            /// <summary>
            /// Defines an undefined data type
            /// </summary>
            Undefined = 0,

            /// <summary>
            /// The entity provides magnitude only
            /// </summary>
            Magnitude,

            /// <summary>
            /// The entity provides phase only
            /// </summary>
            Phase,

            Integer = 3,

            Number = 4,
        }

        /// <summary>
        /// Gets or sets the entity.
        /// </summary>
        /// <value>The entity.</value>
        public DataEntity Entity { get; set; }

        /// <summary>
        /// Gets or sets the entity output data type.
        /// </summary>
        /// <value>The type of the corresponding output data.</value>
        public EntityOutputDataType OutputDataType { get; set; }
    }
}
