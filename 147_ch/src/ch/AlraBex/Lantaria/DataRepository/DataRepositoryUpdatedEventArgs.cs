/*
 * Event data for one repository update: the repository, the versions before and after, a success
 * flag and optional error details. The constructor assigns every property; success defaults to
 * true and ErrorDetails to null, so a failure shows only when false is passed.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository
{
  public class DataRepositoryUpdatedEventArgs : EventArgs
  {
    public DataRepositoryUpdatedEventArgs(IDataRepository dataRepository, Version fromVersion, Version toVersion,
      bool updatedSuccessfully = true, String errorDetails=null)
    {
      this.DataRepository = dataRepository;
      this.FromVersion = fromVersion;
      this.ToVersion = toVersion;
      this.UpdatedSuccessfully = updatedSuccessfully;
      this.ErrorDetails = errorDetails;
    }

    public IDataRepository DataRepository { get; private set; }

    public Version FromVersion { get; private set; }

    public Version ToVersion { get; private set; }

    public bool UpdatedSuccessfully { get; private set; }

    public string ErrorDetails { get; private set; }

  }
}
