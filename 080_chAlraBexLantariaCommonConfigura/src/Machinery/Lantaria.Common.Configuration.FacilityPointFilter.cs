using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery;

    /// <summary>
    /// Defines filters to select hardware device by their <see cref="MachineryConfigurationNode"/>
    /// </summary>
    [Flags]
    public enum FacilityPointFilter : byte
    {
        /// <summary>
        /// Filters nothing
        /// </summary>
        None = 0,

        /// <summary>
        /// Select devices directly attached to a machinery point
        /// </summary>
        Local = 1,

        /// <summary>
        /// Select device attached to upper nodes (eg: node's parents, the node's parents parents, ect...)
        /// </summary>
        Up = 2,

        /// <summary>
        /// Select devices attached to lower nodes (eg: node's children, the node's children's children, ect...)
        /// /!\ Only for <see cref="MultiPoint"/> type nodes due to the former <see cref="MachineryConfigurationNode"/> to <see cref="IPoint"/> relation.
        /// </summary>
        Down = 4,

        /// <summary>
        /// Shortcut to <see cref="Local"/> | <see cref="Up"/> | <see cref="Down"/>
        /// </summary>
        All = Local | Up | Down
    }
