/*
 * Wraps an exception for callers: RaisedException keeps it, while ErrorMessage starts as its
 * message and can be replaced afterwards.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository
{
  public class DataRepositoryIdentifierErrorInfos
  {
    public DataRepositoryIdentifierErrorInfos(Exception ex)
    {
      this.RaisedException = ex;
      this.ErrorMessage = ex.Message;

    }

    public Exception RaisedException { get; private set; }

    public string ErrorMessage { get; set; }
  }
}
