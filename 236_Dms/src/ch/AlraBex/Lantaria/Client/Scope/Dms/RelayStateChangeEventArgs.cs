namespace ch.AlraBex.Lantaria.Client.Scope.Dms
{
  using System;
  using ch.AlraBex.Lantaria.Configuration.Dms;
  using DocumentsControllers;

  /// <summary>
  /// Event args that convey information about a <see cref="DmsRelay"/>.
  /// </summary>
  public class RelayStateChangeEventArgs : EventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="RelayStateChangeEventArgs"/> class.
    /// </summary>
    /// <param name="relay">The relay for wihch the state has changed.</param>
    /// <param name="relayStatus">The new relay status.</param>
    public RelayStateChangeEventArgs(DmsRelay relay, RelayStatus relayStatus)
    {
      // The relay is stored without a null check, so handlers cannot assume Relay is set.
      this.Relay = relay;
      // Only the new status is carried; the previous status is not available to handlers.
      this.RelayStatus = relayStatus;
    }

    /// <summary>
    /// Gets the relay for wihch the state has changed.
    /// </summary>
    public DmsRelay Relay { get; private set; }

    /// <summary>
    /// Gets the new relay status.
    /// </summary>
    /// <value>
    /// The relay status.
    /// </value>
    public RelayStatus RelayStatus { get; private set; }
  }
}
