using ch.AlraBex.Lantaria.DataManagement.Common;

namespace ch.AlraBex.Lantaria.DataManagement;

/// <summary>
/// This interface represent a process launched by the <see cref="IDataManagementJob"/>.
/// </summary>
public interface IDataManagementBackupJobExecution : IDataManagementJobExecution
{
    #region Properties

    /// <summary>
    /// The data management job associated with this execution.
    /// </summary>
    public IDataManagementBackupJob DataManagementJob { get; }

    #endregion
}
