using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;

namespace ch.AlraBex.Lantaria.DataManagement.Common;

/// <summary>
/// The data management job responsible for copying data to another location, with the option to convert the data into a different format.
/// It generates an operation summary file that details the copied content.
/// The format of this operation summary file depends on the <see cref="DataOutputFormatDefinition"/> selected.
/// </summary>
public interface IDataManagementCopyJob : IDataManagementJob
{
    #region Properties

    /// <summary>
    /// The file formats and options related to the copying of data.
    /// </summary>
    CopyDataManagementJobOptions DataCopyOptions { get; }

    /// <summary>
    /// Gets the number of files created in case of splitting output data files.
    /// </summary>
    int NumberOfCreatedExecution { get; }

    /// <summary>
    /// The time range specified in copy options, including both the start and end times.
    /// </summary>
    TimeRange CopyTimeRange { get; }

    #endregion
}
