namespace ch.AlraBex.Lantaria.Client.Scope.Dms
{
  using System;
  using ch.AlraBex.Lantaria.Configuration.Dms;

  /// <summary>
  /// Event args that convey information about a <see cref="DmsLogicalFunction"/>.
  /// </summary>
  public class LogicalFunctionStateChangeEventArgs : EventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="LogicalFunctionStateChangeEventArgs"/> class.
    /// </summary>
    /// <param name="logicalFunction">The logical function for wihch the state has changed.</param>
    /// <param name="active">if set to <see langword="true"/> [active].</param>
    public LogicalFunctionStateChangeEventArgs(DmsLogicalFunction logicalFunction, bool active)
    {
      // The function is stored without a null check, so handlers cannot assume LogicalFunction is
      // set.
      this.LogicalFunction = logicalFunction;
      // Active reports the state after the change, not the previous one.
      this.Active = active;
    }

    /// <summary>
    /// Gets a value indicating whether the function is activated or not.
    /// </summary>
    /// <value>
    ///   <c>true</c> if activated; otherwise, <c>false</c>.
    /// </value>
    public bool Active { get; private set; }

    /// <summary>
    /// Gets the logical function for wihch the state has changed.
    /// </summary>
    public DmsLogicalFunction LogicalFunction { get; private set; }
  }
}
