using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    /// <summary>
    /// Creates export data info for data entities. When several factories report IsApplicable for
    /// the same entity, only the one with the highest Priority is used.
    /// </summary>
    public interface IExportDataInfoFactory
    {
        /// <summary>
        /// Gets the priority of a data ingo factory.
        /// </summary>
        /// <remarks>The priority is only used to determine which of multiple created factories will be used.
        /// The one with the highest priority available will be used.</remarks>
        int Priority { get; }

        /// <summary>
        /// Indicates, if the factory is applicable to handle the specified data entity source.
        /// </summary>
        /// <param name="dataEntity">Data entity instance.</param>
        /// <returns>Returns <c>True</c>, if applicable, otherwise <c>False</c>.</returns>
        bool IsApplicable(IDataEntity dataEntity);

        /// <summary>
        /// Creates a new export data info object according to the passed arguments.
        /// </summary>
        /// <param name="dataEntity">Data entity instance.</param>
        /// <param name="fullName">Default file name.</param>
        /// <returns>Returns a new export data info instance.</returns>
        ExportDataInfo CreateExportDataInfo(IDataEntity dataEntity, string fullName);
    }
}
