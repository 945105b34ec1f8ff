using System;

namespace ch.AlraBex.Lantaria.Client.DataHandling.PerformanceLoad
{
  /// <summary>
  /// Describes arguments of an exception fired by the performance load data provider.
  /// </summary>
  public class PerformanceLoadExceptionEventArgs : EventArgs
  {
    /// <summary>
    /// Indicates whether the host data provider should enter into 
    /// unsupported mode or not.
    /// </summary>
    public bool MustEnterInUnsupportedMode { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="PerformanceLoadExceptionEventArgs"/> class.
    /// </summary>
    public PerformanceLoadExceptionEventArgs()
    {
      // By default any performance load exception asks the host to enter unsupported mode; a
      // handler must clear this flag to prevent it.
      MustEnterInUnsupportedMode = true;
    }
  }
}
